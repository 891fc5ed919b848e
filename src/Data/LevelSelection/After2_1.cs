/*
 * Runs a one-time tutorial on the level-selection screen, gated by the profile state
 * ViewedSilverTutorial. When that state has never been enabled, it queues steps that each wait,
 * through an If call, on time, a dialog dismissal or a button press. The steps show an intro
 * dialog, an arrow to the World1 button, an arrow to the Silver difficulty button, and finally an
 * upgrade dialog. The state is enabled in that last step, so later visits skip the whole chain.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.LevelSelection
{
    class After2_1 : LevelSelectionScriptEngine
    {
        public override void Initialize()
        {
            var hasBeenSeen =
                GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled
                    ("ViewedSilverTutorial");
            if (!hasBeenSeen)
            {
                // -----------------------------------------------
                // Help Instuctions
                If.AtTime(.5);
                Do.DialogBox.ShowDialogTop("1", "T_After2-1_1");
                If.DismissedDialog("1");

                // Point at world 1 and say it's there
                Do.TutorialArrow.ShowRotatedTutorialArrow(
                    offsetX: -290, rotation: 90, numberOfArrows: 1);
                // The Emphasized style covers both persistent prompts and is reset to Normal after
                // the Silver press.
                Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                Do.DialogBox.ShowPersistentDialogBottom("T_After2-1_2");
                If.DidPressWorldButton("World1");

                // Point at silver
                Do.TutorialArrow.ShowRotatedTutorialArrow(offsetX: 270, rotation: 10, numberOfArrows: 1);
                Do.DialogBox.DismissCurrentDialog();
                Do.DialogBox.ShowPersistentDialogBottom("T_After2-1_3");
                If.DidPressDifficultyButton("Silver");
                Do.TutorialArrow.HideTutorialArrow(1);
                Do.DialogBox.SetTextStyle(TextStyle.Normal);
                Do.DialogBox.DismissCurrentDialog();

                // Talk about upgrading
                Do.DialogBox.ShowDialogBottom("4", "T_After2-1_4", "T_After2-1_5");

                Do.Profile.EnableState("ViewedSilverTutorial");
            }

        }
    }
}
