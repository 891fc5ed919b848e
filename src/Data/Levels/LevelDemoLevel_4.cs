/*
 * Scripts a demo tutorial level that sets the build menu's units and abilities at time 0.01. With
 * paused dialogs and tutorial arrows it walks the player through opening and closing the build
 * menu and the skull meter. It then reminds them about Barracks and Armory at 45 and 70 unless
 * they are already upgrading those buildings. AndGroup and EndGroup wrap conditions that must all
 * hold together, and named states link steps so later groups wait for earlier ones. Destroying the
 * first enemy building in BuildingOrder marks BeatDemoLevel4 in the profile and unlocks
 * MilitarySchool.
 */
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities.GeneralGui;
using FlatRedBall;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Actions;
using LevelActions = NewBaron.Actions.LevelActions;

namespace NewBaron.Data.Levels
{
	class LevelDemoLevel_4 : GameScreenScriptEngine
	{
		
		#region XML Starter Code
		
		public override void Initialize()
		{
			base.Initialize();
			
			#endregion
			
			// Scripting code starts here
			
			SetTimedSpawnsFromCsv();
			
			// On a profile that already has BeatDemoLevel4, both intro states are enabled up
			// front. The groups below that need them disabled then cannot fire, so the build-menu
			// and skull intros are skipped.
			If.Profile.IsStateEnabled("BeatDemoLevel4");
			
			Do.EnableState("hatcheryIntroShown");
			Do.EnableState("skullIntroShown");
			
			If.AtTime(0.01f);
			
			// Cleared first, then refilled with four units and two abilities.
			Do.BuildMenu.ClearAllBuildings();
			
			Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
			Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
			Do.BuildMenu.AddUnitToBuilding("BombGuyRed");

			Do.BuildMenu.AddUnitToBuilding("SlugBlue");
			Do.BuildMenu.AddAbilityToBuilding("Catapult");
			Do.BuildMenu.AddUnitToBuilding("CrocBlue");
			
			Do.Profile.EnableState("UnlockedMagicShovel");
			
			Do.BuildMenu.DisableBuildingFrameInstance(2);
			
			Do.BuildMenu.SetUpgradingPast4RoomsAllowed(true);
			
			// Fires at 0.6 only while BeatDemoLevel4 reports as new in the profile. The game stays
			// paused through the build-menu steps until UnpauseGame after the hatchery dialog.
			If.AndGroup();
			If.AtTime(0.6f);
			If.Profile.StateIsNew("BeatDemoLevel4");
			If.EndGroup();
			
			Do.PauseGame();
			Do.DialogBox.ShowDialogBottom("intro1", "T_DemoUpgrade_1", "T_DemoUpgrade_2", "T_DemoUpgrade_3");
			Do.TutorialArrow.ShowTutorialArrow( 1, -338, 200 );
			
			If.DismissedDialog("intro1");
			Do.DialogBox.ShowPersistentDialogTop("T_2ndBuildingTutorial_5");
			Do.EnableTutorial( LevelActions.TutorialType.BringUpBuildMenu );
			
			Do.BuildMenu.ShowBuildMenuButton();
			Do.DialogBox.SetTextColor( TextAlphaBeta.ColorCategory.Emphasize );
			Do.TutorialArrow.ShowTutorialArrow( 1, -340, -190 );
			
			// Needs hatcheryIntroShown still disabled; the EnableState below then sets it, so this
			// group can only fire once.
			If.AndGroup();
			If.IsStateDisabled("hatcheryIntroShown");
			If.IsTutorialFinished( LevelActions.TutorialType.BringUpBuildMenu );
			If.EndGroup();
			
			Do.DialogBox.DismissPersistentDialog();
			// Arrow 1 is hidden and shown again at new coordinates to move it onto the build menu.
			Do.TutorialArrow.HideTutorialArrow(1);
			Do.TutorialArrow.ShowTutorialArrow( 1, -25, 20 );
			Do.DialogBox.SetTextColor( TextAlphaBeta.ColorCategory.Normal );
			Do.DialogBox.ShowDialog( Entities.GeneralGui.DialogBox.ScreenPosition.FarBottom, "hatcheryText", "T_2ndBuildingTutorial_6" );
			Do.EnableState("hatcheryIntroShown");
			
			Do.EnableTutorial( LevelActions.TutorialType.CloseBuildMenu );
			
			If.DismissedDialog("hatcheryText");
			
			Do.TutorialArrow.HideTutorialArrow(1);
			
			// Waits for the build menu to be closed, then the camera moves to 30 and the game
			// resumes.
			If.AndGroup();
			If.IsStateDisabled("skullIntroShown");
			If.IsTutorialFinished( LevelActions.TutorialType.CloseBuildMenu );
			If.EndGroup();
			
			Do.Camera.MoveTo(30,0);
			Do.UnpauseGame();
			
			// Starts a delay of 1 named "short"; the skull dialog waits for it and then pauses the
			// game again.
			Do.Time.Delay( "short", 1 );
			If.Time.DelayExpired( "short" );
			
			Do.DialogBox.ShowDialogBottom("skull", "T_DemoSkullMeter_4");
			Do.TutorialArrow.ShowTutorialArrow( 1, 290, 37 );
			Do.PauseGame();
			
			If.DismissedDialog("skull");
			Do.TutorialArrow.HideTutorialArrow(1);
			// The text colour is set to Angry for skull1 and back to Normal for skull2, so the
			// colour is chosen before each dialog.
			Do.DialogBox.SetTextColor( TextAlphaBeta.ColorCategory.Angry );
			Do.DialogBox.ShowDialogBottom("skull1", "T_DemoSkullMeter_5");
			If.DismissedDialog("skull1");
			Do.TutorialArrow.ShowTutorialArrow( 1, 290, 37 );
			
			Do.DialogBox.SetTextColor( TextAlphaBeta.ColorCategory.Normal );
			Do.DialogBox.ShowDialogBottom("skull2", "T_DemoSkullMeter_2", "T_DemoSkullMeter_3");
			If.DismissedDialog("skull2");
			
			Do.TutorialArrow.HideTutorialArrow(1);
			
			Do.EnableState("skullIntroShown");
			Do.UnpauseGame();
			
			// Starting a Barracks upgrade with argument 4 sets SkipBarracksReminder, which keeps
			// the reminder group at time 45 from firing.
			If.IsUpgradingBuilding( "Barracks", 4 );
			Do.EnableState("SkipBarracksReminder");
			
			If.AndGroup();
			If.AtTime(45);
			If.DoesntHaveBuilding( "Barracks", 4 );
			If.IsStateDisabled("SkipBarracksReminder");
			If.EndGroup();
			
			// BarracksReminder is enabled only here, so the later group that waits for the build
			// menu cannot be met before this reminder has shown.
			Do.EnableState("BarracksReminder");
			Do.DialogBox.ShowPersistentDialogTop( "T_DemoLevel4_13" );
			
			// Construction is finished, and the money awarded matches the Barracks ExpansionCost
			// from GlobalContent.BuildingInfo.
			Do.FinishPlayerBuildingConstruction( "Barracks" );
			
			Do.EnableTutorial( LevelActions.TutorialType.BringUpBuildMenu );
			Do.BuildMenu.ShowBuildMenuButton();
			
			// Arrow 2 is used for the reminders, separate from arrow 1 of the intro steps.
			Do.TutorialArrow.ShowTutorialArrow( 2, -340, -190 );
			Do.AwardMoney( GlobalContent.BuildingInfo["Barracks"].ExpansionCost );
			Do.PauseGame();
			
			If.AndGroup();
			If.IsTutorialFinished( LevelActions.TutorialType.BringUpBuildMenu );
			If.IsStateEnabled("BarracksReminder");
			If.EndGroup();
			
			Do.DialogBox.DismissPersistentDialog();
			Do.TutorialArrow.HideTutorialArrow(2);
			Do.TutorialArrow.ShowTutorialArrow( 2, 290, 90 );
			
			Do.EnableTutorial( LevelActions.TutorialType.CloseBuildMenu );
			
			If.IsTutorialFinished( LevelActions.TutorialType.CloseBuildMenu );
			Do.UnpauseGame();
			Do.TutorialArrow.HideTutorialArrow(2);
			
			// Same pattern as the Barracks reminder, keyed to Armory, time 70 and its own Skip and
			// Reminder states, and it reuses text key T_DemoLevel4_13.
			If.IsUpgradingBuilding( "Armory", 4 );
			Do.EnableState("SkipArmoryReminder");
			
			If.AndGroup();
			If.AtTime(70);
			If.DoesntHaveBuilding( "Armory", 4 );
			If.IsStateDisabled("SkipArmoryReminder");
			If.EndGroup();
			
			Do.EnableState("ArmoryReminder");
			Do.DialogBox.ShowPersistentDialogTop( "T_DemoLevel4_13" );
			
			Do.FinishPlayerBuildingConstruction( "Armory" );
			
			Do.EnableTutorial( LevelActions.TutorialType.BringUpBuildMenu );
			Do.BuildMenu.ShowBuildMenuButton();
			
			Do.TutorialArrow.ShowTutorialArrow( 2, -340, -190 );
			Do.AwardMoney( GlobalContent.BuildingInfo["Armory"].ExpansionCost );
			Do.PauseGame();
			
			If.AndGroup();
			If.IsTutorialFinished( LevelActions.TutorialType.BringUpBuildMenu );
			If.IsStateEnabled("ArmoryReminder");
			If.EndGroup();
			
			Do.TutorialArrow.HideTutorialArrow(2);
			Do.TutorialArrow.ShowTutorialArrow( 2, 290, 5 );
			Do.DialogBox.DismissPersistentDialog();
			
			Do.EnableTutorial( LevelActions.TutorialType.CloseBuildMenu );
			
			If.IsTutorialFinished( LevelActions.TutorialType.CloseBuildMenu );
			Do.UnpauseGame();
			Do.TutorialArrow.HideTutorialArrow(2);
			
			// At time 120, if the player has not upgraded to level 3, the UpgradeShovelToLevel3
			// tutorial is enabled and a paused dialog is shown. The HUD-layer arrow stays until
			// that tutorial finishes.
			If.AndGroup();
			If.AtTime(120);
			If.Player.HasNotUpgradedToLevel( 3 );
			If.EndGroup();
			
			Do.EnableTutorial( LevelActions.TutorialType.UpgradeShovelToLevel3 );
			
			Do.PauseGame();
			Do.DialogBox.ShowDialogBottom( "upgradeSHOVEL", "T_DemoLevel4_11", "T_DemoLevel4_12" );
			Do.TutorialArrow.ShowHudLayerTutorialArrow( -338, 200 );
			
			If.DismissedDialog("upgradeSHOVEL");
			Do.UnpauseGame();
			
			If.IsTutorialFinished( LevelActions.TutorialType.UpgradeShovelToLevel3 );
			Do.TutorialArrow.HideHudLayerTutorialArrow();
			
			// Marks BeatDemoLevel4 in the profile, which on a later play triggers the intro skip
			// at the top of this script.
			If.EnemyBuildingIsDead( BuildingInfo.BuildingOrder[0] );
			
			Do.Profile.EnableState("BeatDemoLevel4");
			Do.Profile.UnlockBuilding( GlobalContent.BuildingInfo["MilitarySchool"] );
			
		}
		
	}
}
