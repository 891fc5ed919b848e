/*
 * Scripts level 1-7, which introduces the magic shovel and upgrading past four rooms. At start it
 * builds and completes an enemy MediumTower at TowerX, grants energy, blocks upgrades past 4 rooms
 * and spawns a MagicShovel enemy at ShovelX. After paused intro dialogs it spawns two enemies and
 * hands control to the player. Killing the shovel sets ShovelCollected and shows a decipher
 * dialog; a 5 s timer then lifts the 4-room limit, grants Barracks money and starts the shovel
 * upgrade tutorial. The Barracks reminder seen in Level1_6 and a 40 s level-7 reminder follow;
 * destroying the first enemy building unlocks UnlockedMagicShovel in the profile and wins the
 * level.
 */
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework;
using LevelActions = NewBaron.Actions.LevelActions;

namespace NewBaron.Data.Levels
{
	class Level1_7 : GameScreenScriptEngine
	{
		string EnemyBase = "EnemyBase";

        /// <summary>
        /// Creep name for the shovel, used both to spawn it and to detect its death.
        /// </summary>
        string Shovel = "Shovel";

        /// <summary>
        /// x used for the shovel's spawn and for camera moves near it: ShovelX - 10 = 40 and
        /// ShovelX + 5 = 55.
        /// </summary>
        float ShovelX = 50;

        float TowerX = 70;

        string IntroFinished = "introFinished";

        /// <summary>
        /// Gates the decipher dialog, the upgrade timer group and the 40 s shovel reminder.
        /// </summary>
        string ShovelCollected = "ShovelCollected";

		public Level1_7() : base() { }

		public override void Initialize()
		{
            base.Initialize();

            SetTimedSpawnsFromCsv();
            
            // Setup runs at 0.0 and the intro dialog at 0.1, so the tower, shovel and camera are
            // in place before the dialog shows.
            If.AtTime(0.0);
            Do.CreateEnemyBuilding("MediumTower", "tower", TowerX);

            Do.FinishEnemyBuildingConstruction("MediumTower");
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);

            Do.Camera.MoveTo(10, 0);

            Do.AwardEnergy(25);
            
            // Stays off until the timer after the decipher dialog expires.
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);

            Do.SpawnEnemyCreep("MagicShovel", Shovel, ShovelX);

            


            If.AtTime(0.1);

            Do.DialogBox.ShowDialogTop("intro1", "T_1-7_1");
            Do.PauseGame();

            If.DismissedDialog("intro1");
            Do.DialogBox.ShowDialogTop("intro2", "T_1-7_2", "T_1-7_3", "T_1-7_4");
            Do.Camera.MoveTo(ShovelX - 10, 0.5f);

            If.DismissedDialog("intro2");
            Do.Camera.MoveTo(0, 0.25f);

            Do.SpawnEnemyCreep("WoodenGuyWhite", "slk", 76);

            Do.SpawnEnemyCreep("WoodenGuyWhite", "slk", 40);
						            
            // Unit building and abilities open up only after both intro dialogs are dismissed.
            Do.Hud.SetCanBuildUnits(true);
            Do.Hud.SetCanCastAbilities(true);

            Do.UnpauseGame();
            ShowAllHud();
            
            Do.Camera.EnableCameraScroll();
            

            Do.EnableState(IntroFinished);

            // The shovel's death is the only trigger that sets ShovelCollected.
            If.EnemyCreepIsDead(Shovel);
            
            Do.PauseGame();

            Do.Camera.MoveTo(ShovelX + 5, 1);
            Do.EnableState(ShovelCollected);


            string  decipherBoxName = "decipher";
            // Gates on the state just set, so the decipher dialog follows the shovel's death.
            If.IsStateEnabled(ShovelCollected);
            Do.DialogBox.ShowDialogTop(decipherBoxName, "T_1-7_5", "T_1-7_6", "T_1-7_7", "T_1-7_8", "T_1-7_9", "T_1-7_10");
            double decipherDelay = 5;
            If.DismissedDialog(decipherBoxName);

            string timerName = "delayWhileDeciphering";
            // The 5 s timer starts only after the decipher dialog is dismissed, and the game
            // resumes while it runs.
            Do.Time.Delay(timerName, decipherDelay);
            

            Do.UnpauseGame();

           

            // With ShovelCollected already set, this passes 5 s after the decipher dialog is
            // dismissed.
            If.AndGroup();
            If.IsStateEnabled(ShovelCollected);
            If.Time.DelayExpired(timerName);
            If.EndGroup();


            // MORE AWESOME BARRACKS!
            Do.AwardMoney(GlobalContent.BuildingInfo["Barracks"].ExpansionCost);
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(true);
                        
            Do.EnableTutorial(LevelActions.TutorialType.UpgradeShovelToLevel7);
            Do.DialogBox.ShowDialogBottom("upgradeBuildingsTutorial", "T_1-7_11", "T_1-7_12", "T_1-7_13", "T_1-7_14", "T_1-7_15", "T_1-7_16", "T_1-7_17");
            // The HUD-layer arrow stays up until the level-7 upgrade tutorial is finished and is
            // hidden further down.
            Do.TutorialArrow.ShowHudLayerTutorialArrow(-330, 190);
            // The build menu button is hidden while this paused dialog is up and shown again after
            // it is dismissed.
            Do.BuildMenu.HideBuildMenuButton();
            Do.PauseGame();

            If.DismissedDialog("upgradeBuildingsTutorial");

            Do.UnpauseGame();

            Do.BuildMenu.ShowBuildMenuButton();

            // Starting the Barracks upgrade to 4 sets SkipBarracksReminder, which suppresses the
            // 30 s reminder below.
            If.IsUpgradingBuilding("Barracks", 4);
            Do.EnableState("SkipBarracksReminder");

            If.AndGroup();
            If.AtTime(30);
            If.DoesntHaveBuilding("Barracks", 4);
            If.IsStateDisabled("SkipBarracksReminder");
            If.EndGroup();
            
            // MORE AWESOME BARRACKS:
            
            Do.EnableState("BarracksReminder");

            Do.DialogBox.ShowPersistentDialogTop("T_DemoLevel4_13");
            Do.FinishPlayerBuildingConstruction("Barracks");

            Do.EnableTutorial(LevelActions.TutorialType.BringUpBuildMenu);
            Do.BuildMenu.ShowBuildMenuButton();

            Do.TutorialArrow.ShowTutorialArrow(2, -340, -190);

            Do.AwardMoney(GlobalContent.BuildingInfo["Barracks"].ExpansionCost);

            Do.PauseGame();

            If.AndGroup();
            If.IsTutorialFinished(LevelActions.TutorialType.BringUpBuildMenu);
            If.IsStateEnabled("BarracksReminder");
            If.EndGroup();

            Do.DialogBox.DismissPersistentDialog();
            Do.TutorialArrow.HideTutorialArrow(2);
            Do.TutorialArrow.ShowTutorialArrow(2, 290, 90);
            Do.EnableTutorial(LevelActions.TutorialType.CloseBuildMenu);

            If.IsTutorialFinished(LevelActions.TutorialType.CloseBuildMenu);
            Do.UnpauseGame();
                Do.TutorialArrow.HideTutorialArrow(2);

            If.IsStateEnabled(ShovelCollected);
            // The 40 s timer starts once the shovel is collected; the reminder shows only if the
            // player still hasn't reached level 7 when it runs out.
            Do.Time.Delay("shovelReminder", 40);
            
            If.AndGroup();
            If.Time.DelayExpired("shovelReminder");
            If.Player.HasNotUpgradedToLevel(7);
            If.EndGroup();

            Do.PauseGame();
            Do.DialogBox.ShowDialogBottom("upgradeSHOVEL", "T_1-7_18", "T_1-7_19");

            If.DismissedDialog("upgradeSHOVEL");
            Do.UnpauseGame();
            

            If.IsTutorialFinished(LevelActions.TutorialType.UpgradeShovelToLevel7);
            

            Do.TutorialArrow.HideHudLayerTutorialArrow();

            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            // The profile unlock is set just before the win and only once the first enemy building
            // is destroyed.
            Do.Profile.EnableState("UnlockedMagicShovel");
            Do.EndLevelWin();
        }
		
	}
}
