/*
 * On a save that has never had UnlockedGrowthSerum, runs a one-time tutorial on the
 * MilitarySchool's ability tab. Initialize checks the key, and Tutorial enables it at the end, so
 * later visits skip it with no popup. Tutorial selects the building at once. After an initial
 * delay it plays sounds and shows a persistent top dialog, the SelectAbilityTab step, and three
 * keyed bottom dialogs. Text style switches between Emphasized and Normal.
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
	class Level3_10RoomFilling : RoomFillingScriptEngine
	{
        public override void Initialize()
        {
            If.AtTime(0);
            {
                if (!GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled("UnlockedGrowthSerum"))
                {
                    Tutorial();
                }
            }
        }
        
        public void Tutorial()
        {
            RoomFillingScreen roomFillingScreen = ScreenManager.CurrentScreen as RoomFillingScreen;
            // This is a direct call that runs the moment Tutorial is called, before the delayed
            // If/Do steps, so the building is selected first.
            roomFillingScreen.SetCurrentBuilding("MilitarySchool");
            Do.Time.Delay("initialDelay", .5);
            {
                If.Time.DelayExpired("initialDelay");
                {
                    // Each SetTextStyle call comes just before the dialog it is meant for; the
                    // styles alternate Emphasized, Normal, Emphasized, Normal over the four
                    // dialogs.
                    Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                    Do.Audio.PlaySound(GlobalContent.Ding);
                    Do.DialogBox.ShowPersistentDialogTop("T_3-10Roomfilling_1");
                    Do.EnableTutorial(LevelActions.TutorialType.SelectAbilityTab);
                    Do.TutorialArrow.ShowTutorialArrow(1, 200, 0);
                    If.IsTutorialFinished(LevelActions.TutorialType.SelectAbilityTab);
                    Do.TutorialArrow.HideTutorialArrow(1);
                    // Arrow slot 1 is moved to a second spot with no condition between, and it
                    // stays there through dialogs "2" to "4".
                    Do.TutorialArrow.ShowTutorialArrow(1, -250, 0);
                    
                    Do.DialogBox.SetTextStyle(TextStyle.Normal);
                    // The dialog keys are short strings "2", "3" and "4"; each DismissedDialog has
                    // to use the identical string.
                    Do.DialogBox.ShowDialogBottom("2", "T_3-10Roomfilling_2");
                    If.DismissedDialog("2");
                    
                    Do.Audio.PlaySound(GlobalContent.exclamation);
                    Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                    Do.DialogBox.ShowDialogBottom("3", "T_3-10Roomfilling_3");
                    If.DismissedDialog("3");
                    
                    Do.DialogBox.SetTextStyle(TextStyle.Normal);
                    Do.DialogBox.ShowDialogBottom("4", 
                        "T_3-10Roomfilling_4", 
                        "T_3-10Roomfilling_5",
                        "T_3-10Roomfilling_6");
                    If.DismissedDialog("4");
                    Do.TutorialArrow.HideTutorialArrow(1);
                    Do.Profile.EnableState("UnlockedGrowthSerum");
                }
            }
        }
    }
}
