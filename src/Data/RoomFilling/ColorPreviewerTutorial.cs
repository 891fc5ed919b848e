/*
 * Runs the color previewer tutorial on the room-filling screen. At time 0 it disables and clears
 * build menu frames 1 and 2. If the profile has ever had ViewedColorPreviewerTutorial, the skip
 * popup is shown and Tutorial is passed to the screen as TutorialMethod instead of its steps being
 * added; otherwise the steps are added at once. Those steps show dialogs and arrows, wait for the
 * color-strength popup tutorial, mark the profile state and then pass InstructionScript to the
 * screen as its required-abilities action.
 */
using System;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.TileGraphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using FlatRedBall.Math;


namespace NewBaron.Data.RoomFilling
{
    class ColorPreviewerTutorial : NewBaron.ScreenScripting.RoomFillingScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            
            Do.DisableRoomFillFrameInstance(2);
            Do.DisableRoomFillFrameInstance(1);

            Do.ClearRoomFillFrameInstance(2);
            Do.ClearRoomFillFrameInstance(1);

            // This check runs while Initialize runs, not when the time-0 condition fires, so it
            // reflects the profile as it is when the script is built.
            bool hasViewed = GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled(PlayerSave.ViewedColorPreviewerTutorial);

            if (hasViewed)
            {
                RoomFillingScreen screen = (RoomFillingScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;

                screen.SkipTutorialPopUp.Visible = true;
                Action skipMethod = Tutorial;
                screen.TutorialMethod = skipMethod;

    
            }
            else
            {
                Tutorial();
            }

        }

        private void Tutorial()
        {
            If.AtTime(.5);
            Do.ColorPreview.SetVisible(true);
            Do.TutorialArrow.ShowTutorialArrow(1, 260, 85);
            Do.DialogBox.ShowDialogBottom("Welcome", "T_1-6RoomFilling_1", "T_1-6RoomFilling_2");
            If.DismissedDialog("Welcome");
            Do.TutorialArrow.HideTutorialArrow(1);

            Do.DialogBox.ShowDialogBottom("CheckIt2", "T_1-6RoomFilling_3", "T_1-6RoomFilling_4");
            If.DismissedDialog("CheckIt2");

            Do.DialogBox.ShowPersistentDialogBottom("T_1-6RoomFilling_5");
            Do.EnableTutorial(NewBaron.Actions.LevelActions.TutorialType.BringUpColorStrengthPopup);
            Do.TutorialArrow.ShowTutorialArrow(1, 320, 85);
            If.IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType.BringUpColorStrengthPopup);

            // The delay is matched by name, so both calls must use the same string.
            Do.Time.RawDelay("rawDelay", 1.5);
            If.Time.RawDelayExpired("rawDelay");
            Do.Profile.EnableState(PlayerSave.ViewedColorPreviewerTutorial);

            Do.DialogBox.DismissPersistentDialog();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.ShowDialogBottom("ExplainColorStrengthPopup", "T_1-6RoomFilling_6", "T_1-6RoomFilling_7");

            Do.RequireAbilitiesInlevel(InstructionScript);
            Profile.EnableState(PlayerSave.ViewedColorPreviewerTutorial);

        }
    }
}
