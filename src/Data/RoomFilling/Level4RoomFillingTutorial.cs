/*
 * Runs the level 4 room-filling tutorial. It covers the AddUnitToBuilding, SelectAbilityTab and
 * AddAbilityToBuilding steps with dialogs and arrow slot 1, then enables ViewedRoomFillingTutorial
 * and passes InstructionScript to RequireAbilitiesInlevel. Initialize either calls Tutorial or,
 * when that key is already set, shows the skip popup and hands Tutorial to the screen as
 * TutorialMethod. Frames 1 and 2 are disabled and cleared on both paths: at AtTime(0) on the skip
 * path, and at AtTime(0.75) inside Tutorial.
 */
using FlatRedBall.Screens;
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using NewBaron.Screens;
using NewBaron.Actions;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using FlatRedBall.Debugging;
using Microsoft.Xna.Framework;
using LevelActions = NewBaron.Actions.LevelActions;
namespace NewBaron.Data.RoomFilling
{
	class Level4RoomFillingTutorial : RoomFillingScriptEngine
	{
        public override void Initialize()
        {
            // No AtTime wraps this check, so it runs as soon as Initialize is called; the frame
            // setup inside this branch is what gets scheduled at AtTime(0).
            if(GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled("ViewedRoomFillingTutorial"))
            {
                RoomFillingScreen roomFillingScreen = (RoomFillingScreen)ScreenManager.CurrentScreen;
                roomFillingScreen.SkipTutorialPopUp.Visible = true;
                roomFillingScreen.TutorialMethod = Tutorial;
                
                // This duplicates the frame setup at the start of Tutorial, so the skip path
                // starts from the same frame state without calling Tutorial.
                If.AtTime(0);
                 {
                    Do.DisableRoomFillFrameInstance(2);
                    Do.DisableRoomFillFrameInstance(1);
                    Do.ClearRoomFillFrameInstance(2);
                    Do.ClearRoomFillFrameInstance(1);
                }
            }
            else
            {
                Tutorial();
            }
		}
		
		public void Tutorial()
		{
		    // The first step waits until 0.75, and the frame changes below share that step with
		    // the "Welcome" dialog; on a first visit frames 1 and 2 are left unchanged until then.
		    If.AtTime(0.75);
            {
                Do.DialogBox.ShowDialogTop("Welcome",
                    "T_1-4RoomFilling_1");
                Do.DisableRoomFillFrameInstance(2);
                Do.DisableRoomFillFrameInstance(1);
                Do.ClearRoomFillFrameInstance(2);
                Do.ClearRoomFillFrameInstance(1);
                // The dialog keys here must match their DismissedDialog calls, and each
                // EnableTutorial must match its IsTutorialFinished TutorialType, just as in
                // DemoRoomFillTutorial.
                If.DismissedDialog("Welcome");
                
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowPersistentDialogBottom(
                    "T_1-4RoomFilling_2");
                Do.EnableTutorial(LevelActions.TutorialType.AddUnitToBuilding);
                Do.TutorialArrow.ShowSlidingTutorialArrow(1, -200, 60, -195, 140);
                If.IsTutorialFinished(LevelActions.TutorialType.AddUnitToBuilding);
                
                Do.DialogBox.DismissPersistentDialog();
                
                Do.Time.Delay("pauseForEffect", .5);
                {
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                    Do.TutorialArrow.HideTutorialArrow(1);
                    
                    If.Time.DelayExpired("pauseForEffect");
                    {
                        
                        // The "strengths" dialog is a step this tutorial has and
                        // DemoRoomFillTutorial does not.
                        Do.DialogBox.ShowDialogTop("strengths",
                            "T_1-4RoomFilling_3");
                        If.DismissedDialog("strengths");
                        
                        Do.DialogBox.ShowDialogTop("encyclopedia",
                            "T_1-4RoomFilling_4");
                        Do.TutorialArrow.ShowTutorialArrow(1, -260, -160);
                        If.DismissedDialog("encyclopedia");
                        Do.TutorialArrow.HideTutorialArrow(1);
                        
                        Do.DialogBox.ShowDialogBottom("yeahyeah",
                            "T_1-4RoomFilling_5",
                            "T_1-4RoomFilling_6");
                        If.DismissedDialog("yeahyeah");
                        
                        Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                        Do.DialogBox.ShowPersistentDialogBottom(
                            "T_1-4RoomFilling_7");
                        Do.EnableTutorial(LevelActions.TutorialType.SelectAbilityTab);
                        Do.TutorialArrow.ShowTutorialArrow(1, 200, 0);
                        If.IsTutorialFinished(LevelActions.TutorialType.SelectAbilityTab);
                        Do.TutorialArrow.HideTutorialArrow(1);
                        
                        Do.DialogBox.ShowPersistentDialogBottom(
                            "T_1-4RoomFilling_8");
                        Do.EnableTutorial(LevelActions.TutorialType.AddAbilityToBuilding);
                        // Arrow slot 1 is hidden after each step finishes, so every show in this
                        // method is followed by a hide before the next show.
                        Do.TutorialArrow.ShowSlidingTutorialArrow(1, -200, 60, -150, 140);
                        If.IsTutorialFinished(LevelActions.TutorialType.AddAbilityToBuilding);
                        Do.TutorialArrow.HideTutorialArrow(1);
                        
                        Do.Time.Delay("pauseForEffect2", .5);
                        {
                            If.Time.DelayExpired("pauseForEffect2");
                            {
                                Do.DialogBox.ShowDialogTop("startButton", "T_1-4RoomFilling_9");
                                Do.TutorialArrow.ShowTutorialArrow(1, 320, -160);
                                If.DismissedDialog("startButton");
                                Do.TutorialArrow.HideTutorialArrow(1);
                                // DemoRoomFillTutorial sets and reads the same key, so finishing
                                // either tutorial marks both as viewed.
                                Profile.EnableState("ViewedRoomFillingTutorial"); 
                                // This is issued last, after the "startButton" dialog. Unlike the
                                // demo tutorial, frames 1 and 2 are not enabled again here.
                                Do.RequireAbilitiesInlevel(InstructionScript);
                            }
                        }
                    }
                }
            }
		}
    }
}
