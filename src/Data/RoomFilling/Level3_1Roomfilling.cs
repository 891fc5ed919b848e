/*
 * Runs a den tutorial in which frame 2 is revealed and frames 1 and 0 are disabled during a
 * SwitchCurrentBuilding step. Initialize disables frame 2 at AtTime(0). If the save holds
 * ViewedDenTutorial, it shows the skip popup and hands Tutorial to the screen as TutorialMethod;
 * otherwise it calls Tutorial. Tutorial shows a four-page intro and two Angry interruptions with
 * exclamation sounds, then the persistent SwitchCurrentBuilding prompt and an outro. Frames 0 and
 * 1 are re-enabled at the end. This file does not enable any profile key.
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
	class Level3_1Roomfilling : RoomFillingScriptEngine
	{
        public override void Initialize()
        {
            If.AtTime(0);
            { 
                Do.DisableRoomFillFrameInstance(2);
                
                // The C# if is evaluated when Initialize runs; the AtTime(0) braces around it are
                // a plain block.
                if (GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled("ViewedDenTutorial"))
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
            // Tutorial disables frame 2 itself, so it does the same whether it is called from
            // Initialize or later through TutorialMethod.
            Do.DisableRoomFillFrameInstance(2);
            Do.Time.Delay("initialDelay", .5);
            {
                If.Time.DelayExpired("initialDelay");
                {
                    Do.ClearRoomFillFrameInstance(2);
                    Do.DialogBox.ShowDialogTop("intro",
                        "T_3-1RoomFilling_1",
                        "T_3-1RoomFilling_2",
                        "T_3-1RoomFilling_3",
                        "T_3-1RoomFilling_4"
                    );
                    If.DismissedDialog("intro");
                    
                    // The interruptions "BaronInterrupts" and "NoraInterrupts" each set Angry and
                    // play ExclamationInstance before they are shown. One appears at the bottom
                    // and the other at the top.
                    Do.DialogBox.SetTextStyle(TextStyle.Angry);
                    Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
                    Do.DialogBox.ShowDialogBottom("BaronInterrupts",
                        "T_3-1RoomFilling_5"
                    );
                    If.DismissedDialog("BaronInterrupts");
                    
                    Do.DialogBox.SetTextStyle(TextStyle.Angry);
                    Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
                    Do.DialogBox.ShowDialogTop("NoraInterrupts",
                        "T_3-1RoomFilling_6"
                    );
                    If.DismissedDialog("NoraInterrupts");
                    
                    Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                    Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
                    Do.DialogBox.ShowPersistentDialogBottom("T_3-1RoomFilling_7");
                    Do.EnableTutorial(LevelActions.TutorialType.SwitchCurrentBuilding);
                    
                    // Frame 2 is enabled and frames 1 and 0 are disabled only while the
                    // SwitchCurrentBuilding step runs; 0 and 1 come back after "Outro".
                    Do.EnableRoomFillFrameInstance(2);
                    Do.DisableRoomFillFrameInstance(1);
                    Do.DisableRoomFillFrameInstance(0);
                    Do.TutorialArrow.ShowTutorialArrow(1, 300, 140);
                    
                    If.IsTutorialFinished(LevelActions.TutorialType.SwitchCurrentBuilding);
                    
                    Do.DialogBox.SetTextStyle(TextStyle.Normal);
                    Do.Audio.PlaySound(GlobalContent.DingInstance);
                    Do.DialogBox.ShowDialogBottom("Outro",
                        "T_3-1RoomFilling_8",
                        "T_3-1RoomFilling_9"
                    );
                    
                    // The arrow is hidden as soon as "Outro" is shown, before its dismissal,
                    // unlike the other dialogs, where the hide follows DismissedDialog.
                    Do.TutorialArrow.HideTutorialArrow(1);
                    
                    If.DismissedDialog("Outro");
                    Do.EnableRoomFillFrameInstance(0);
                    Do.EnableRoomFillFrameInstance(1);
                }
            }
        }
    }
}
