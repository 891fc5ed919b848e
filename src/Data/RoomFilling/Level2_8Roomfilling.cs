/*
 * Enables frame 1, disables and clears frame 2, and on a save that has never had UnlockedLandmine
 * runs a one-time tutorial on the Armory's ability tab. There is no skip popup: once Tutorial has
 * enabled UnlockedLandmine, Initialize never calls it again for that save. Tutorial selects the
 * Armory at once. After an initial delay it shows a persistent top dialog, the SelectAbilityTab
 * step, a sound, and two keyed bottom dialogs.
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
	class Level2_8Roomfilling : RoomFillingScriptEngine
	{
        public override void Initialize()
        {
            If.AtTime(0);
            {
                Do.EnableRoomFillFrameInstance(1);
                
                Do.DisableRoomFillFrameInstance(2);
                Do.ClearRoomFillFrameInstance(2);
                
                if (!GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled("UnlockedLandmine"))
                {
                    Tutorial();
                }
            }
        }
        
        public void Tutorial()
        {
            RoomFillingScreen roomFillingScreen = ScreenManager.CurrentScreen as RoomFillingScreen;
            // This is a direct call made the moment Tutorial is called, unlike the If/Do steps
            // after it, so the Armory is selected before the initial delay starts.
            roomFillingScreen.SetCurrentBuilding("Armory");
            Do.Time.Delay("initialDelay", .5);
            {
                If.Time.DelayExpired("initialDelay");
                {
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                    Do.DialogBox.ShowPersistentDialogTop("T_2-8RoomFilling_1");
                    Do.EnableTutorial(LevelActions.TutorialType.SelectAbilityTab);
                    Do.TutorialArrow.ShowTutorialArrow(1, 200, 0);
                    If.IsTutorialFinished(LevelActions.TutorialType.SelectAbilityTab);
                    Do.TutorialArrow.HideTutorialArrow(1);
                    // Once the tab step is finished, arrow slot 1 is moved straight to a new spot
                    // with no condition between. It stays there until "mine2" is dismissed.
                    Do.TutorialArrow.ShowTutorialArrow(1, -250, 60);
                    
                    Do.Audio.PlaySound(RoomFillingScreen.exclamation);
                    // The Angry color goes with the exclamation sound for "mineInfo" only; Normal
                    // is restored before "mine2".
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Angry);
                    Do.DialogBox.ShowDialogBottom("mineInfo", "T_2-8RoomFilling_2");
                    If.DismissedDialog("mineInfo");
                    
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                    Do.DialogBox.ShowDialogBottom("mine2", "T_2-8RoomFilling_3", "T_2-8RoomFilling_4");
                    If.DismissedDialog("mine2");
                    
                    Do.TutorialArrow.HideTutorialArrow(1);
                    // Enabling this key is what stops Initialize from calling Tutorial on later
                    // visits.
                    Do.Profile.EnableState("UnlockedLandmine");
                }
            }
        }
    }
}
