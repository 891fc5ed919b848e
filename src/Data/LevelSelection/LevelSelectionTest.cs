/*
 * Test script for the level-selection screen: at time zero it shows one top dialog and a single
 * tutorial arrow.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.LevelSelection
{
    /// <summary>
    /// A Script for a Level 
    /// </summary>
    class LevelSelectionTest : LevelSelectionScriptEngine
    {

        public override void Initialize()
        {
            If.AtTime(0);
            Do.DialogBox.ShowDialogTop("HELLO", "Hello");
            Do.TutorialArrow.ShowTutorialArrow(1,-30, 20);
        }
    }
}
