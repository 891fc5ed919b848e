/*
 * At time zero, shows one top dialog, id HELLO, given the eleven Post1-8 text keys in order.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.LevelSelection
{
    /// <summary>
    /// A Script for a Level 
    /// </summary>
    class Post1_8 : LevelSelectionScriptEngine
    {

        public override void Initialize()
        {
            If.AtTime(0);
            // No If in this script waits on the HELLO id, so nothing else follows this dialog.
            Do.DialogBox.ShowDialogTop("HELLO", 
                "T_Post1-8_1",
                "T_Post1-8_2",
                "T_Post1-8_3",
                "T_Post1-8_4",
                "T_Post1-8_5",
                "T_Post1-8_6",
                "T_Post1-8_7",
                "T_Post1-8_8",
                "T_Post1-8_9",
                "T_Post1-8_10",
                "T_Post1-8_11");
        }

    }
}
