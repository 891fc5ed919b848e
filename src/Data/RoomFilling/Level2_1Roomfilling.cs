/*
 * Sets up a room-filling screen with frame 1 enabled and frame 2 disabled and cleared, then runs a
 * hatchery tutorial once per save. On the first visit Initialize calls Tutorial directly. Once
 * ViewedHatcheryTutorial is in the save, it shows the skip popup and hands Tutorial to the screen
 * as TutorialMethod instead. After an initial delay of .5, Tutorial shows keyed dialogs and steps
 * through the SwitchCurrentBuilding and AddUnitToBuilding tutorial types. It briefly clears or
 * disables frames 1 and 0, restores them, and finally enables ViewedHatcheryTutorial.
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
	class Level2_1Roomfilling : RoomFillingScriptEngine
	{
        public override void Initialize()
        {
            If.AtTime(0);
            {
                Do.EnableRoomFillFrameInstance(1);
                
                Do.DisableRoomFillFrameInstance(2);
                Do.ClearRoomFillFrameInstance(2);
                
                // This C# if sits inside the AtTime(0) braces, but braces defer nothing, so the
                // check runs as soon as Initialize runs.
                if (GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled("ViewedHatcheryTutorial"))
                {
                    RoomFillingScreen roomFillingScreen = (RoomFillingScreen)ScreenManager.CurrentScreen;
                    roomFillingScreen.SkipTutorialPopUp.Visible = true;
                    roomFillingScreen.TutorialMethod = Tutorial;
                }
                else
                {
                    Tutorial();
                }
            }
        }

        public void Tutorial()
        {
            Do.Time.Delay("initialDelay", .5);
            {
                If.Time.DelayExpired("initialDelay");
                {
                    // Frame 1 was enabled in Initialize; it is cleared before the intro and
                    // enabled again once the "intro" dialog has been dismissed.
                    Do.ClearRoomFillFrameInstance(1);
                    Do.DialogBox.ShowDialogTop("intro",
                        "T_2-1RoomFilling_1",
                        "T_2-1RoomFilling_2",
                        "T_2-1RoomFilling_3");
                    If.DismissedDialog("intro");
                    
                    Do.EnableRoomFillFrameInstance(1);
                    // The arrow on slot 1 stays shown through the next dialogs and the
                    // SwitchCurrentBuilding step, until it is hidden in the pauseForEffect block.
                    Do.TutorialArrow.ShowTutorialArrow(1, 0, 140);
                    
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                    Do.DialogBox.ShowDialogBottom("revealHatchery",
                        "T_2-1RoomFilling_4");
                    If.DismissedDialog("revealHatchery");
                    
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                    Do.DialogBox.ShowDialogBottom("procreate",
                        "T_2-1RoomFilling_5");
                    If.DismissedDialog("procreate");
                    
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                    // The two persistent dialogs are shown back to back; the second replaces the
                    // first only if the dialog box allows one persistent dialog at a time, which
                    // this code does not show.
                    Do.DialogBox.ShowPersistentDialogBottom("T_2-1RoomFilling_6");
                    Do.EnableTutorial(LevelActions.TutorialType.SwitchCurrentBuilding);
                    If.IsTutorialFinished(LevelActions.TutorialType.SwitchCurrentBuilding);

                    Do.DialogBox.ShowPersistentDialogBottom("T_2-1RoomFilling_7");
                    Do.EnableTutorial(LevelActions.TutorialType.AddUnitToBuilding);
                    // Frame 0 is disabled only for the AddUnitToBuilding step and is enabled again
                    // inside the pauseForEffect block.
                    Do.DisableRoomFillFrameInstance(0);
                    Do.TutorialArrow.ShowSlidingTutorialArrow(1, -200, 60, 0, 100);
                    If.IsTutorialFinished(LevelActions.TutorialType.AddUnitToBuilding);
                    Do.DialogBox.DismissPersistentDialog();
                    
                    Do.Time.Delay("pauseForEffect", .5);
                    {
                        Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                        Do.TutorialArrow.HideTutorialArrow(1);
                        Do.EnableRoomFillFrameInstance(0);

                        If.Time.DelayExpired("pauseForEffect");
                        {
                            Do.DialogBox.ShowDialogBottom("ending",
                                "T_2-1RoomFilling_8",
                                "T_2-1RoomFilling_9");
                        }
                    }
                    // This sits outside the pauseForEffect braces, which delay nothing, so the
                    // call is issued right after the "ending" dialog is shown; no
                    // DismissedDialog("ending") comes before it.
                    Do.Profile.EnableState("ViewedHatcheryTutorial");
                }
            }
        }
    }
}
