/*
 * Level script that runs three timed reminder tutorials, one each for the Barracks at 80 s, the
 * Armory at 140 s and the MilitarySchool at 190 s. Each reminder fires only if the player has
 * neither a level-4 building of that type nor an upgrade in progress. When it fires, the script
 * finishes construction, pays the expansion cost, pauses the game and guides the player to open
 * and then close the build menu. At 240 s a player below level 7 is paused and shown the
 * shovel-upgrade dialog. For each building, a Skip state set on upgrade blocks the reminder, and a
 * Reminder state links the reminder to its follow-up.
 */
using FlatRedBall.Scripting;
using NewBaron.DataTypes;
using NewBaron.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Data.Levels
{
    class LevelDemoLevel_6 : GameScreenScriptEngine
    {
        public override void Initialize ()
        {
                                            base.Initialize();

// Timed spawns are loaded before any scripted decision is added.
SetTimedSpawnsFromCsv();
            // If #0
If.AtTime(0.009999999776482582);
Do.Profile.EnableState("UnlockedMagicShovel");
// At the first check after the start, the magic shovel state is enabled and building upgrades past
// 4 rooms are allowed; unlike LevelDemoLevel_5, the build menu is left as it is.
Do.BuildMenu.SetUpgradingPast4RoomsAllowed(true);
            // If #13
            // If #14
If.IsUpgradingBuilding("Barracks", 4);
            // Else #15
Do.EnableState("SkipBarracksReminder");
            // If #16
If.AndGroup();
// The reminder fires at 80 s only if there is no level-4 Barracks and SkipBarracksReminder was
// never set by an upgrade starting.
If.AtTime(80d);
If.DoesntHaveBuilding("Barracks", 4);
If.IsStateDisabled("SkipBarracksReminder");
If.EndGroup();
Do.EnableState("BarracksReminder");
Do.DialogBox.ShowPersistentDialogTop("T_DemoLevel4_13");
Do.FinishPlayerBuildingConstruction("Barracks");
Do.EnableTutorial(TutorialType.BringUpBuildMenu);
Do.BuildMenu.ShowBuildMenuButton();
Do.TutorialArrow.ShowTutorialArrow(2, -340f, -190f);
// The player receives exactly the Barracks expansion cost from GlobalContent before the game
// pauses.
Do.AwardMoney(GlobalContent.BuildingInfo["Barracks"].ExpansionCost);
Do.PauseGame();
            // StopIf #16
            // If #16
If.AndGroup();
If.IsTutorialFinished(TutorialType.BringUpBuildMenu);
// BarracksReminder ties this follow-up to the Barracks reminder, because all three reminders share
// the BringUpBuildMenu tutorial.
If.IsStateEnabled("BarracksReminder");
If.EndGroup();
Do.DialogBox.DismissPersistentDialog();
Do.TutorialArrow.HideTutorialArrow(2);
// The first arrow spot (-340, -190) is the same for every building; this second spot's y changes
// per building: 90 here, 5 for the Armory and -150 for the MilitarySchool.
Do.TutorialArrow.ShowTutorialArrow(2, 290f, 90f);
Do.EnableTutorial(TutorialType.CloseBuildMenu);
            // StopIf #16
If.IsTutorialFinished(TutorialType.CloseBuildMenu);
// The pause that began when the reminder fired ends only once CloseBuildMenu is finished.
Do.UnpauseGame();
Do.TutorialArrow.HideTutorialArrow(2);
            // StopIf #13
            // If #45
If.IsUpgradingBuilding("Armory", 4);
            // Else #46
Do.EnableState("SkipArmoryReminder");
            // If #47
If.AndGroup();
// The Armory reminder repeats the pattern at 140 s with its own Skip and Reminder states.
If.AtTime(140d);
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
            // StopIf #47
            // If #47
If.AndGroup();
If.IsTutorialFinished(TutorialType.BringUpBuildMenu);
If.IsStateEnabled("ArmoryReminder");
If.EndGroup();
Do.TutorialArrow.HideTutorialArrow(2);
Do.TutorialArrow.ShowTutorialArrow(2, 290f, 5f);
Do.DialogBox.DismissPersistentDialog();
Do.EnableTutorial(TutorialType.CloseBuildMenu);
            // StopIf #47
If.IsTutorialFinished(TutorialType.CloseBuildMenu);
Do.UnpauseGame();
Do.TutorialArrow.HideTutorialArrow(2);
            // StopIf #45
            // If #76
If.IsUpgradingBuilding("MilitarySchool", 4);
            // Else #77
Do.EnableState("SkipMilSchoolReminder");
            // If #78
If.AndGroup();
// The MilitarySchool reminder repeats the pattern at 190 s; its states use the shorter MilSchool
// names.
If.AtTime(190d);
If.DoesntHaveBuilding("MilitarySchool", 4);
If.IsStateDisabled("SkipMilSchoolReminder");
If.EndGroup();
Do.EnableState("MilSchoolReminder");
Do.DialogBox.ShowPersistentDialogTop("T_DemoLevel4_13");
Do.FinishPlayerBuildingConstruction("MilitarySchool");
Do.EnableTutorial(TutorialType.BringUpBuildMenu);
Do.BuildMenu.ShowBuildMenuButton();
Do.TutorialArrow.ShowTutorialArrow(2, -340f, -190f);
Do.AwardMoney(GlobalContent.BuildingInfo["MilitarySchool"].ExpansionCost);
Do.PauseGame();
            // StopIf #78
            // If #78
If.AndGroup();
If.IsTutorialFinished(TutorialType.BringUpBuildMenu);
If.IsStateEnabled("MilSchoolReminder");
If.EndGroup();
Do.TutorialArrow.HideTutorialArrow(2);
// A y of -150 places the second arrow lowest of the three buildings.
Do.TutorialArrow.ShowTutorialArrow(2, 290f, -150f);
Do.DialogBox.DismissPersistentDialog();
Do.EnableTutorial(TutorialType.CloseBuildMenu);
            // StopIf #78
If.IsTutorialFinished(TutorialType.CloseBuildMenu);
Do.UnpauseGame();
Do.TutorialArrow.HideTutorialArrow(2);
            // StopIf #76
            // If #107
If.AndGroup();
If.AtTime(240d);
// This fires at 240 s only while the player is below level 7.
If.Player.HasNotUpgradedToLevel(7);
If.EndGroup();
Do.EnableTutorial(TutorialType.UpgradeShovelToLevel7);
Do.PauseGame();
Do.DialogBox.ShowDialogBottom("upgradeSHOVEL", "T_DemoLevel4_11", "T_DemoLevel4_12");
Do.TutorialArrow.ShowHudLayerTutorialArrow(-338f, 200f);
            // If #110
If.DismissedDialog("upgradeSHOVEL");
// Dismissing the upgradeSHOVEL dialog unpauses the game.
Do.UnpauseGame();
            // StopIf #110
            // StopIf #107
If.IsTutorialFinished(TutorialType.UpgradeShovelToLevel7);
// The HUD arrow stays visible until the shovel tutorial is finished, which can be well after the
// unpause.
Do.TutorialArrow.HideHudLayerTutorialArrow();
        }
    }
}
