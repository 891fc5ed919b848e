/*
 * At time zero, shows one top dialog, id HELLO, carrying the three T_Lvl4_Map text keys in order.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.LevelSelection
{
    class PostLevel3 : LevelSelectionScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            Do.DialogBox.ShowDialogTop("HELLO",
                "T_Lvl4_Map1",
                "T_Lvl4_Map2",
                "T_Lvl4_Map3");
        }
    }
}
