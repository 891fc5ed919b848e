/*
 * Builds the first playable level as a tutorial chain. It hides income and most of the HUD,
 * teaches camera scrolling, makes the player wait for enough gold to summon one WoodenGuyRed,
 * spawns slugs, and ends in a win once the building named base is dead. Each If call gates the Do
 * calls written after it, so steps run in written order and block on time, dialogs, gold or creep
 * events. Initialize builds only DoDemoLevel1; TestFinishConstruction instead creates a TentBase
 * and finishes its construction at 0, 4, 8 and 12 seconds.
 */
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using ColorCategory = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory;
using TutorialType = NewBaron.Actions.LevelActions.TutorialType;

namespace NewBaron.Data.Levels
{
    /// <summary>
    /// A Script for a Level 
    /// </summary>
    class DemoLevel_1 : GameScreenScriptEngine
    {
        public void TestFinishConstruction()
        {
            If.AtTime(0);
            Do.GameScreen.EnemyBuildingStartX = 60;
            Do.GameScreen.PlayerBuildingStartX = 0;

            Do.BuildMenu.ClearAllBuildings();

            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
            Do.BuildMenu.AddUnitToBuilding("BombGuyRed");
            Do.CreatePlayerBuilding("TentBase");
            Do.FinishPlayerBuildingConstruction("TentBase");


            If.AtTime(4);
            Do.FinishPlayerBuildingConstruction("TentBase");

            If.AtTime(8);
            Do.FinishPlayerBuildingConstruction("TentBase");

            If.AtTime(12);
            Do.FinishPlayerBuildingConstruction("TentBase");
        }

        public void DoDemoLevel1()
        {
            // Read once while the script is built, so the award, the HasGold threshold and the
            // translated prompt share one cost. Example: with a cost of 50, the player gets 40 at
            // time zero and the gold wait below ends at 50, after 10 is earned.
            var woodGuyCost = GlobalContent.EnemyInfo["WoodenGuyRed"].BaseCost;
            // Reset the difficulty of things
            If.AtTime(0);
            Do.BuildMenu.ClearAllBuildings();

            Do.HideFogOfWar();

            Do.GameScreen.EnemyBuildingStartX = 60;
            Do.GameScreen.PlayerBuildingStartX = 0;
            Do.CreatePlayerBuilding("TentBase");
            Do.FinishPlayerBuildingConstruction("TentBase");
            
            // Hide what we don't want to show
            Do.StopScriptingTimer();
            Do.StopEnergyEarning();
            Do.StopGoldEarning();
            Do.Hud.HideEnergyHud();
            Do.Hud.HideMoneyHud();
            Do.BuildMenu.HideBuildMenuButton();

            // Give a little less gold than a unit costs, because we spend some later
            Do.AwardMoney(woodGuyCost - 10);
            // Bounds of 0 to 60 match the player and enemy base start positions set just above.
            Do.Camera.SetBounds(0, 60);

            Do.Camera.MoveTo(12); // Where the archers base is
            Do.Camera.SetSwaying();

            Do.Camera.DisableCameraScroll();
            Do.CreateEnemyBuilding("LowHPBase", "base");
            Do.FinishEnemyBuildingConstruction("LowHPBase");

            // ------ Initial tutorials

            // Camera abilities
            Do.DialogBox.ShowPersistentDialogTop("T_Level1_CameraTut3");

            // Scrolling was disabled earlier in this same time-zero step, so the player first
            // gains it here, together with the camera tutorial that the next If waits to finish.
            Do.Camera.EnableCameraScroll();
            Do.DialogBox.ShowAllText();
            Do.DialogBox.SetTextColor(ColorCategory.Emphasize);
            Do.EnableTutorial(TutorialType.MoveCamera);
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
            If.IsTutorialFinished(TutorialType.MoveCamera);
          
            
           
            // Spawning tutorial
            // wait 2 seconds before continuing
            Do.StartScriptingTimer();
            If.AtTime(2);
            
            // Stopped right after the 2-second wait; it stays stopped through the summon dialogs
            // and the gold wait until the follow-up section restarts it.
            Do.StopScriptingTimer();

            
            Do.Camera.MoveTo(67, .3f);

            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.SetTextColor(ColorCategory.Normal);

            Do.DialogBox.ShowDialogTop("Talk about summon1", "T_Level1_SpawnTut1", "T_Level1_SpawnTut2");
            // Waits on the id given as the first argument of the ShowDialogTop call above, so the
            // two strings must match exactly.
            If.DismissedDialog("Talk about summon1");

            
           
            // The build menu was cleared at time zero, so WoodenGuyRed becomes available to summon
            // only from here.
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
            Do.TutorialArrow.ShowTutorialArrow(1, 0, 182);

            Do.DialogBox.ShowDialogBottom("Talk about summon2", "T_Level1_SpawnTut4",
                 "T_Level1_SpawnTut5");
            If.DismissedDialog("Talk about summon2");

            Do.DialogBox.ShowDialogBottom("Talk about summon3",
                "T_Level1_SpawnTut7");
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 120);


            Do.Hud.ShowMoneyHud();
            Do.Camera.MoveTo(12, .3f);

            If.DismissedDialog("Talk about summon3");

            // ------------------------------------------- Player Tutorial: Spawning Creatures

            Do.StartGoldEarning();

            // With the award 10 short of the cost, this waits for 10 earned gold; earning stops
            // right after, so the player holds about the unit's cost when the summon prompt
            // appears.
            If.HasGold(woodGuyCost);

            Do.StopGoldEarning();

            Do.DialogBox.DismissCurrentDialog();
          
            // Translate runs immediately while the script is built, not when this step runs, and
            // is passed the cost so the prompt can show it.
            var text =
                FlatRedBall.Localization.LocalizationManager.Translate("T_Level1_SpawnTut8", woodGuyCost); 

            Do.DialogBox.SetTextColor(ColorCategory.Emphasize);
            // Language index 1 is the speaker column, which names the portrait for that text.
            var speaker = FlatRedBall.Localization.LocalizationManager.TranslateForLanguage("T_Level1_SpawnTut8", 1);
            // The text and speaker arrays pair by index, with one entry each here.
            Do.DialogBox.ShowPreTranslatedPersistentDialogBottom(new[] { text }, new[] { speaker });

            Do.TutorialArrow.ShowTutorialArrow(1, 0, 182);
            If.HasSpawnedCreature("WoodenGuyRed");
            
            Do.Camera.MoveTo(12, .3f);
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.DismissPersistentDialog();

            // ------------------------------------------- Follow up
            Do.DialogBox.SetTextColor(ColorCategory.Normal);
            Do.DialogBox.ShowPersistentDialogTop("T_Level1_SpawnTut9");
            Do.StartScriptingTimer();
            Do.StartGoldEarning();
            If.AtTime(6);

            Do.DialogBox.DismissCurrentDialog();
            Do.DialogBox.ShowPersistentDialogTop("T_Level1_SpawnTut10");

            If.AtTime(10);
            Do.DialogBox.DismissPersistentDialog();

            // -------------------------------------------  Player Tutorial: First enemy attack
            If.Player.HasReachedPosition(5);
            
            // The name firstSlug is what EnemyCreepIsDead waits on below before Slug2 is spawned.
            Do.SpawnEnemyCreep("SlugGreen", "firstSlug");

            If.IsAnyPlayerCreepAttacking(); // This just checks if not playing idle animation
            
            Do.Camera.MoveToFurthestLeftEnemy(.30f, -5);

            // Do.Time.Delay starts a named delay and If.Time.DelayExpired waits on that name; the
            // const keeps both calls on the same string, and the next two delays follow the same
            // pattern.
            const string DelayAfterAttackingFirstEnemy = "DelayAfterAttackingFirstEnemy";
            Do.Time.Delay(DelayAfterAttackingFirstEnemy, 2.5);
            If.Time.DelayExpired(DelayAfterAttackingFirstEnemy);

            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.ShowPersistentDialogTop("T_Level1_Combat2");

            const string anotherDelay = "anotherDelay";
            Do.Time.Delay(anotherDelay, 1);
            
            If.Time.DelayExpired(anotherDelay);
            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.SetTextColor(ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop("T_Level1_Combat4");


            const string aFifthDelay = "aFifthDelay";
            Do.Time.Delay(aFifthDelay, 3);

            If.Time.DelayExpired(aFifthDelay);
            Do.DialogBox.DismissPersistentDialog();

            If.EnemyCreepIsDead("firstSlug");
            Do.SpawnEnemyCreep("SlugGreen", "Slug2");

            If.EnemyBuildingIsDead("ShellBase", "base");
           
            Do.DialogBox.DismissCurrentDialog();
            Do.Camera.MoveTo(60, .25f);
            // Clears any enemy creeps still alive, such as Slug2, in the same step that unlocks
            // the unit and ends the level.
            Do.KillAllEnemyCreeps();

            Do.Profile.UnlockUnit("WoodenGuyRed");

            Do.EndLevelWin();
        }

        public override void Initialize()
        {
            DoDemoLevel1();
        }// End of Initialize
    }
}
