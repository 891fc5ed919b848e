/*
 * Scripts the level's armory tutorial as a chain of If conditions, each followed by the Do actions
 * registered under it. Upgrading the Armory to level 2 enables SkipArmoryReminder. Otherwise, at
 * time 45 the reminder path enables ArmoryReminder, grants money, pauses the game and walks the
 * player through opening and then closing the build menu. The later steps test ArmoryReminder, so
 * they fire only after the reminder has run.
 */
using NewBaron.Actions;
using LevelActions = NewBaron.Actions.LevelActions;

namespace NewBaron.Data.Levels
{
    class Level2_1 : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            
            SetTimedSpawnsFromCsv();
            
            If.AtTime(0);
            Do.SetNextLevelSelectionScript("After2_1");
            Do.Camera.SetSwaying();
			If.True();
            Do.BuildMenu.DisableBuildingFrameInstance(2);
            
            If.IsUpgradingBuilding("Armory", 2);
            Do.EnableState("SkipArmoryReminder");
            
            // All four conditions between AndGroup and EndGroup must hold together. The skip state
            // keeps the reminder from firing once the player has already started the level 2
            // upgrade.
            If.AndGroup();
            If.AtTime(45);
            If.DoesntHaveBuilding("Armory", 2);
            If.IsStateDisabled("SkipArmoryReminder");
            If.EndGroup();
            
            Do.EnableState("ArmoryReminder");
            Do.DialogBox.ShowPersistentDialogTop("T_2-1_1");
            Do.EnableTutorial(LevelActions.TutorialType.BringUpBuildMenu);
            Do.BuildMenu.ShowBuildMenuButton();
            Do.TutorialArrow.ShowTutorialArrow(2, -340, -190);

            // The amount granted is exactly the Armory's ExpansionCost from BuildingInfo.
            Do.AwardMoney(GlobalContent.BuildingInfo["Armory"].ExpansionCost);
            Do.PauseGame();
            
            // This group finishes an Armory build at once, but only while the reminder path is
            // active.
            If.AndGroup();
            If.IsStateEnabled("ArmoryReminder");
            If.IsBuildingUnderConstruction("Armory");
            If.EndGroup();
            
            Do.FinishPlayerBuildingConstruction("Armory");
            If.AndGroup();
            If.IsTutorialFinished(LevelActions.TutorialType.BringUpBuildMenu);
            If.IsStateEnabled("ArmoryReminder");
            If.EndGroup();
            
            // The arrow is hidden and shown again at a new offset, moving it from the build menu
            // button to the close control for the next tutorial.
            Do.TutorialArrow.HideTutorialArrow(2);
            Do.TutorialArrow.ShowTutorialArrow(2, 290, 5);
            
            Do.DialogBox.DismissPersistentDialog();
            Do.EnableTutorial(LevelActions.TutorialType.CloseBuildMenu);
            
            // Finishing the close-menu tutorial undoes the pause and hides the arrow that the
            // reminder path set up.
            If.IsTutorialFinished(LevelActions.TutorialType.CloseBuildMenu);
            
            Do.UnpauseGame();
            Do.TutorialArrow.HideTutorialArrow(2);
        }
    }
}
