/*
 * Level script that fills the build menu and then runs timed reminder tutorials. If the player has
 * not begun upgrading the Barracks by 65 s, or the Armory by 90 s, the script finishes that
 * building's construction, pays its expansion cost, pauses the game and walks the player through
 * opening and then closing the build menu. At 140 s a player below level 7 is paused and prompted
 * to upgrade the shovel. Destroying MoaiBase unlocks six entries in the profile. Skip and Reminder
 * states link each building's separate conditions together.
 */
using FlatRedBall.Scripting;
using NewBaron.DataTypes;
using NewBaron.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;
using System.Collections.Generic; using NewBaron.Screens;using Microsoft.Xna.Framework;using NewBaron.Entities.GeneralGui.Texts;
namespace NewBaron.Data.Levels
{
    class LevelDemoLevel_5 : GameScreenScriptEngine
    {
        public override void Initialize ()
        {
                                            base.Initialize();

// Timed spawns are loaded before the scripted decisions below are added.
SetTimedSpawnsFromCsv();



            // If #0
If.AtTime(0.009999999776482582);
// The menu is cleared first, so the entries added next make up the whole menu, in this order.
Do.BuildMenu.ClearAllBuildings();
Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
Do.BuildMenu.AddUnitToBuilding("BombGuyRed");
Do.BuildMenu.AddUnitToBuilding("SlugBlue");
Do.BuildMenu.AddAbilityToBuilding("Catapult");
Do.BuildMenu.AddUnitToBuilding("CrocBlue");
Do.BuildMenu.AddAbilityToBuilding("GrowthSerum");
Do.BuildMenu.AddUnitToBuilding("FurBallGreen");
Do.BuildMenu.AddUnitToBuilding("BearGreen");
Do.Profile.EnableState("UnlockedMagicShovel");
Do.BuildMenu.SetUpgradingPast4RoomsAllowed(true);
            // If #18
            // If #19
If.IsUpgradingBuilding("Barracks", 4);
            // Else #20
Do.EnableState("SkipBarracksReminder");
            // If #21
If.AndGroup();
// All three parts must hold: 65 s have passed, there is no level-4 Barracks, and
// SkipBarracksReminder is still off. That state is set as soon as the player starts the upgrade,
// so a player who is already upgrading never sees the reminder.
If.AtTime(65d);
If.DoesntHaveBuilding("Barracks", 4);
If.IsStateDisabled("SkipBarracksReminder");
If.EndGroup();
Do.EnableState("BarracksReminder");
Do.DialogBox.ShowPersistentDialogTop("T_DemoLevel4_13");
Do.FinishPlayerBuildingConstruction("Barracks");
Do.EnableTutorial(TutorialType.BringUpBuildMenu);
Do.BuildMenu.ShowBuildMenuButton();
Do.TutorialArrow.ShowTutorialArrow(2, -340f, -190f);
// The payment is the Barracks expansion cost read from GlobalContent, so the award matches
// whatever the data sets.
Do.AwardMoney(GlobalContent.BuildingInfo["Barracks"].ExpansionCost);
// The game stays paused until the CloseBuildMenu tutorial below is finished.
Do.PauseGame();
            // StopIf #21
            // If #21
If.AndGroup();
If.IsTutorialFinished(TutorialType.BringUpBuildMenu);
// Requiring BarracksReminder ties this follow-up to the Barracks reminder having fired, because
// the Armory reminder uses the same BringUpBuildMenu tutorial.
If.IsStateEnabled("BarracksReminder");
If.EndGroup();
Do.DialogBox.DismissPersistentDialog();
Do.TutorialArrow.HideTutorialArrow(2);
// Arrow 2 moves from the menu-button spot at (-340, -190) to a second spot whose y depends on the
// building: 90 here and 5 for the Armory.
Do.TutorialArrow.ShowTutorialArrow(2, 290f, 90f);
Do.EnableTutorial(TutorialType.CloseBuildMenu);
            // StopIf #21
If.IsTutorialFinished(TutorialType.CloseBuildMenu);
Do.UnpauseGame();
Do.TutorialArrow.HideTutorialArrow(2);
            // StopIf #18
            // If #50
If.IsUpgradingBuilding("Armory", 4);
            // Else #51
Do.EnableState("SkipArmoryReminder");
            // If #52
If.AndGroup();
// The Armory reminder is the same pattern as the Barracks one, 25 s later at 90 s and keyed on its
// own Skip and Reminder states.
If.AtTime(90d);
If.DoesntHaveBuilding("Armory", 4);
If.IsStateDisabled("SkipArmoryReminder");
If.EndGroup();
Do.EnableState("ArmoryReminder");
Do.DialogBox.ShowPersistentDialogTop("T_DemoLevel4_13");
Do.FinishPlayerBuildingConstruction("Armory");
Do.EnableTutorial(TutorialType.BringUpBuildMenu);
Do.BuildMenu.ShowBuildMenuButton();
Do.TutorialArrow.ShowTutorialArrow(2, -340f, -190f);
Do.AwardMoney(GlobalContent.BuildingInfo["Armory"].ExpansionCost);
Do.PauseGame();
            // StopIf #52
            // If #52
If.AndGroup();
If.IsTutorialFinished(TutorialType.BringUpBuildMenu);
If.IsStateEnabled("ArmoryReminder");
If.EndGroup();
Do.TutorialArrow.HideTutorialArrow(2);
Do.TutorialArrow.ShowTutorialArrow(2, 290f, 5f);
Do.DialogBox.DismissPersistentDialog();
Do.EnableTutorial(TutorialType.CloseBuildMenu);
            // StopIf #52
If.IsTutorialFinished(TutorialType.CloseBuildMenu);
Do.UnpauseGame();
Do.TutorialArrow.HideTutorialArrow(2);
            // StopIf #50
            // If #81
If.AndGroup();
If.AtTime(140d);
// This fires at 140 s only while the player is below level 7.
If.Player.HasNotUpgradedToLevel(7);
If.EndGroup();
Do.EnableTutorial(TutorialType.UpgradeShovelToLevel7);
Do.PauseGame();
Do.DialogBox.ShowDialogBottom("upgradeSHOVEL", "T_DemoLevel4_11", "T_DemoLevel4_12");
Do.TutorialArrow.ShowHudLayerTutorialArrow(-338f, 200f);
            // If #84
If.DismissedDialog("upgradeSHOVEL");
// Dismissing the dialog unpauses the game, while the HUD arrow stays up until the shovel tutorial
// is finished.
Do.UnpauseGame();
            // StopIf #84
            // StopIf #81
If.IsTutorialFinished(TutorialType.UpgradeShovelToLevel7);
Do.TutorialArrow.HideHudLayerTutorialArrow();
If.EnemyBuildingIsDead("MoaiBase");
// These six are the last six entries added to the build menu at the start; the first three added
// are not unlocked here.
Do.Profile.UnlockUnit("SlugBlue");
Do.Profile.UnlockUnit("CrocBlue");
Do.Profile.UnlockUnit("FurBallGreen");
Do.Profile.UnlockUnit("BearGreen");
Do.Profile.UnlockAbility("Catapult");
Do.Profile.UnlockAbility("GrowthSerum");
        }
    }
}
