/*
 * Drives a room-filling tutorial that steps through the AddUnitToBuilding, SelectAbilityTab,
 * AddAbilityToBuilding and BringUpColorStrengthPopup tutorial types with dialogs and a pointer
 * arrow, then records that it was viewed. Initialize either calls Tutorial at once or, when the
 * save already holds ViewedRoomFillingTutorial, shows the screen's skip popup and hands Tutorial
 * to the screen as TutorialMethod. Tutorial issues If conditions and Do actions as one sequence.
 * The braces after each call are plain C# blocks, so the nesting groups steps for reading but
 * never changes the order of calls.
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
	class DemoRoomFillTutorial : RoomFillingScriptEngine
	{
        public override void Initialize()
        {
            // Frames 2 and 1 are cleared directly, not under an If.AtTime call, so this happens on
            // both branches below, including when the tutorial is offered as skippable.
            Do.ClearRoomFillFrameInstance(2);
            Do.ClearRoomFillFrameInstance(1);
            
            // Tutorial enables this same key at its end, so the first visit runs the tutorial
            // straight away and every later visit shows the skip popup instead.
            if (GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled("ViewedRoomFillingTutorial"))
            {
                // A direct cast, so this throws InvalidCastException if the current screen is not
                // a RoomFillingScreen.
                RoomFillingScreen roomFillingScreen = (RoomFillingScreen)ScreenManager.CurrentScreen;
                roomFillingScreen.SkipTutorialPopUp.Visible = true;
                // Tutorial is not called here; the screen only holds the delegate, and whether and
                // when it runs is up to RoomFillingScreen.
                roomFillingScreen.TutorialMethod = Tutorial;
            }
            else
            {
                Tutorial();
            }

		}

        public void Tutorial()
        {
            If.AtTime(0);
            {
                Do.Profile.ClearAllBuildings();
                
                Do.DisableRoomFillFrameInstance(2);
                Do.DisableRoomFillFrameInstance(1);
                
                If.AtTime(.5);
                {
                	Do.DialogBox.ShowDialogTop("Welcome",
                        "T_Lvl4_RoomFill1");
                    // Each DismissedDialog key must match the key given to the Show call before
                    // it, here "Welcome"; renaming one side breaks the pairing.
                    If.DismissedDialog("Welcome");
                    
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                    // Persistent dialogs take no key; this one stays up through the
                    // AddUnitToBuilding step until DismissPersistentDialog is called.
                    Do.DialogBox.ShowPersistentDialogBottom(
                        "T_Lvl4_RoomFill2");
                    // Every EnableTutorial in this method is followed by IsTutorialFinished on the
                    // same TutorialType; keep the two in step when changing either.
                    Do.EnableTutorial(LevelActions.TutorialType.AddUnitToBuilding);
                    Do.TutorialArrow.ShowSlidingTutorialArrow(1, -200, 60, -195, 140);
                    If.IsTutorialFinished(LevelActions.TutorialType.AddUnitToBuilding);
                    
                    Do.DialogBox.DismissPersistentDialog();
                    
                    // Delay and DelayExpired are paired by the key "pauseForEffect"; the later
                    // delay uses "pauseForEffect2", so keys stay distinct within the method.
                    Do.Time.Delay("pauseForEffect", .5);
                    {
                        // Text color goes back to Normal and the arrow is hidden between starting
                        // the delay and checking that it expired.
                        Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                        Do.TutorialArrow.HideTutorialArrow(1);
                        
                        If.Time.DelayExpired("pauseForEffect");
                        {
                            Do.DialogBox.ShowDialogTop("encyclopedia",
                                "T_Lvl4_RoomFill5");
                            // Arrow slot 1 is the only one used; every show of it in this method
                            // is followed by a hide before the next show.
                            Do.TutorialArrow.ShowTutorialArrow(1, -260, -160);
                            If.DismissedDialog("encyclopedia");
                            Do.TutorialArrow.HideTutorialArrow(1);
                            
                            Do.DialogBox.ShowDialogBottom("yeahyeah",
                                
                                "T_Lvl4_RoomFill6",
                                "T_Lvl4_RoomFill7");
                            If.DismissedDialog("yeahyeah");
                            
                            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                            Do.DialogBox.ShowPersistentDialogBottom(
                                "T_Lvl4_RoomFill9");
                            Do.EnableTutorial(LevelActions.TutorialType.SelectAbilityTab);
                            Do.TutorialArrow.ShowTutorialArrow(1, 200, 0);
                            If.IsTutorialFinished(LevelActions.TutorialType.SelectAbilityTab);
                            Do.TutorialArrow.HideTutorialArrow(1);
                            
                            Do.DialogBox.ShowPersistentDialogBottom(
                                "T_Lvl4_RoomFill10");
                            Do.EnableTutorial(LevelActions.TutorialType.AddAbilityToBuilding);
                            Do.TutorialArrow.ShowSlidingTutorialArrow(1, -200, 60, -150, 140);
                            If.IsTutorialFinished(LevelActions.TutorialType.AddAbilityToBuilding);
                            Do.TutorialArrow.HideTutorialArrow(1);
                            
                            Do.Time.Delay("pauseForEffect2", .5);
                            {
                                If.Time.DelayExpired("pauseForEffect2");
                                {
                                    // The color preview is made visible here, after the ability
                                    // steps and just before the "CP1" dialog.
                                    Do.ColorPreview.SetVisible(true);
                                    
                                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                                    Do.DialogBox.ShowDialogBottom("CP1", "T_DemoRoomFill_1");
                                    Do.TutorialArrow.ShowTutorialArrow(1,260,85);
                                    If.DismissedDialog("CP1");
                                    
                                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                                    Do.DialogBox.ShowPersistentDialogBottom("T_DemoRoomFill_2");
                                    Do.TutorialArrow.HideTutorialArrow(1);
                                        // The deeper indentation is whitespace only; these calls
                                        // run in the same sequence as the lines around them.
                                        Do.EnableTutorial(LevelActions.TutorialType.BringUpColorStrengthPopup);
                                        Do.TutorialArrow.ShowTutorialArrow(1,320,85);
                                        If.IsTutorialFinished(LevelActions.TutorialType.BringUpColorStrengthPopup);
                                        
                                        // RawDelay and RawDelayExpired form their own pair, keyed
                                        // on "rawDelay" with a length of 3; the persistent dialog
                                        // and arrow are removed only after it expires.
                                        Do.Time.RawDelay("rawDelay", 3);
                                        If.Time.RawDelayExpired("rawDelay");
                                        Do.DialogBox.DismissPersistentDialog();
                                        Do.TutorialArrow.HideTutorialArrow(1);
                                    
                                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                                    Do.DialogBox.ShowDialogTop("startButton","T_Lvl4_RoomFill11");
                                    Do.TutorialArrow.ShowTutorialArrow(1,320, -160);
                                    If.DismissedDialog("startButton");
                                    Do.TutorialArrow.HideTutorialArrow(1);
                                    
                                    // Setting ViewedRoomFillingTutorial is what sends Initialize
                                    // to the skip-popup branch next time;
                                    // Level4RoomFillingTutorial reads and sets the same key, so
                                    // finishing either one marks both as viewed.
                                    Profile.EnableState("ViewedRoomFillingTutorial"); 
                                    Profile.EnableState("ViewedColorPreviewerTutorial"); 
                                    // Frames 1 and 2 are enabled again only here; Initialize
                                    // cleared them and the start of Tutorial disabled them.
                                    Do.EnableRoomFillFrameInstance(1);
                                    Do.EnableRoomFillFrameInstance(2);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
