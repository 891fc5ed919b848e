/*
 * At time zero, shows one top dialog, id HELLO, given the eight T_Post1-5 text keys in order; no
 * other step is queued.
 */
using NewBaron.Screens;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.LevelSelection
{
    class PostLevel5 : LevelSelectionScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            Do.DialogBox.ShowDialogTop("HELLO",
                "T_Post1-5_1",
                "T_Post1-5_2",
                "T_Post1-5_3",
                "T_Post1-5_4",
                "T_Post1-5_5",
                "T_Post1-5_6",
                "T_Post1-5_7",
                "T_Post1-5_8");
        }
    }
}
