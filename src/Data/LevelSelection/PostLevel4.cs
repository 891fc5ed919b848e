/*
 * At time zero, shows one top dialog, id HELLO, with the six T_Lvl5_Map text keys in order; no
 * later step follows.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.LevelSelection
{
    class PostLevel4 : LevelSelectionScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0); 
            Do.DialogBox.ShowDialogTop("HELLO",
                "T_Lvl5_Map1",
                "T_Lvl5_Map2",
                "T_Lvl5_Map3",
                "T_Lvl5_Map4",
                "T_Lvl5_Map5",
                "T_Lvl5_Map6");
        }
    }
}
