/*
 * At time zero, shows one top dialog, id HELLO, with the single T_Post1-7_1 key.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.LevelSelection
{
    class PostLevel7 : LevelSelectionScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            Do.DialogBox.ShowDialogTop("HELLO",
                "T_Post1-7_1");
        }
    }
}
