/*
 * Scripts a tutorial level as a sequence of If conditions, each followed by the Do actions that
 * belong to it. Initialize sets up the camera, the starting money and both bases, then calls
 * Part1, Part2 and Part3 to register their steps in that order. Part1 pauses the game and leads
 * the player through the build menu, a Barracks upgrade to two rooms and the first two unit types.
 * Part2 sets up two slug spawners and starts them once the player reaches position 65. Part3 waits
 * for the StartPart3 state that Part2 enables, then teaches the three- and four-room upgrades and
 * BombGuyRed, and ends in a win when the enemy base dies. Each dialog id passed to a Show call has
 * to match the id its DismissedDialog wait uses.
 */
using System;

using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Localization;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;

namespace NewBaron.Data.Levels
{
    class DemoLevel_2 : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        #region String Constants

        /// <summary>
        /// Name given to the enemy base when it is created; Part3's EnemyBuildingIsDead looks the
        /// base up by this same string.
        /// </summary>
        string EnemyBase = "enemyBase";
        string SlugTagTeam1 = "SlugTagTeam1";
        string SlugTagTeam2 = "SlugTagTeam2";
        string SlugTagTeamDead = "slugTagTeamDead";
        /// <summary>
        /// State name shared across parts: Part2 enables it and Part3 waits on it, so both must use
        /// this one string.
        /// </summary>
        string StartPart3 = "StartPart3";

        #endregion

        #region Fields
        /// <summary>
        /// Held as fields so that Part2 can configure and add these spawn periods and Part3 can
        /// remove the same instances when the level ends.
        /// </summary>
        NewBaron.Actions.LevelActions.ContinuousSpawnPeriod SlugSpawner1 = 
            new NewBaron.Actions.LevelActions.ContinuousSpawnPeriod();
        NewBaron.Actions.LevelActions.ContinuousSpawnPeriod SlugSpawner2 =
            new NewBaron.Actions.LevelActions.ContinuousSpawnPeriod();
        #endregion

        /// <summary>
        /// When true, Part2 registers a time-zero setup that hands out the units and the spawner
        /// Part1 would otherwise lead up to; Part1 is still called.
        /// </summary>
        bool SkipToPart2;
        public override void Initialize()
        {
            // Play with camera
            If.AtTime(0);
            // The camera starts at 13, and the bounds 0 to 80 match the player base at x 0 and the
            // enemy base at x 80 set below.
            Do.Camera.MoveTo(13, 0);
            Do.Camera.SetBounds(0, 80);

            // Starting money is 60, and gold earning stays off until the first dialog is dismissed
            // in Part1.
            Do.AwardMoney(60);
            Do.HideFogOfWar();
            Do.StopGoldEarning();

            // set up player building stuff
            Do.GameScreen.PlayerBuildingStartX = 0;
            // Creating the base and finishing its construction in the same step means the level
            // opens with a complete base rather than a construction site.
            Do.CreatePlayerBuilding(NewBaron.DataTypes.BuildingInfo.BuildingKeys.ShipBase);
            Do.FinishPlayerBuildingConstruction(NewBaron.DataTypes.BuildingInfo.BuildingKeys.ShipBase);
            Do.GameScreen.EnemyBuildingStartX = 80;
            // The EnemyBase name is passed here so the final win check can find this building.
            Do.CreateEnemyBuilding(NewBaron.DataTypes.BuildingInfo.BuildingKeys.ShellBase, EnemyBase);
            Do.FinishEnemyBuildingConstruction(NewBaron.DataTypes.BuildingInfo.BuildingKeys.ShellBase);

            // Each call only registers steps, so the order here is the order in which the parts'
            // steps are queued.
            Part1();
            Part2();
            Part3();
        }

        private void Part1()
        {
            // PART 1
            If.AtTime(0);

            // set up camera
            Do.Camera.DisableCameraScroll();

            // set up some HUD visibilities
            Do.BuildMenu.HideBuildMenuButton();
            // Building frames 1 and 2 are disabled, menu closing is blocked and unit building is
            // turned off below, so the player's only option is the guided path.
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);
            Do.BuildMenu.DisableBuildMenuClosing();
            Do.Hud.HideEnergyHud();
            Do.Hud.HideMoneyHud();

            // setup building menu
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");

            // set up a few ai handcuffs
            Do.Hud.SetCanBuildUnits(false);
            // Caps Barracks upgrades at four rooms, which is the highest room count this script
            // walks the player through.
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);

            // BEGIN PART 1
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen, "slug1", 63);
            // Both slugs spawn at x 63, and the camera is moved to the furthest-left enemy one
            // second later so the player sees them arrive.
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen, "slug2", 63);

            If.AtTime(1.0);
            Do.Camera.MoveToFurthestLeftEnemy(.3f, 0);

            // INTRODUCE THE CHAPTER
            If.AtTime(2.3);
            // The game stays paused through the build-menu and room lessons and is only unpaused
            // after the construction dialog is dismissed.
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("outNumbered", new string[] { "T_Level2_OutNumbered2" });

            // Camera scrolling was disabled at the start of Part1 and is turned back on here.
            Do.Camera.EnableCameraScroll();
            
            If.DismissedDialog("outNumbered");
            // Gold earning starts once the opening dialog is dismissed, together with the money
            // HUD becoming visible.
            Do.Camera.MoveTo(13, .5f);
            Do.Hud.ShowMoneyHud();
            Do.StartGoldEarning();

            // The emphasized color marks a persistent prompt the player must act on; it is set
            // back to Normal once the action is done.
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop(
                new string[] {
                "T_Level2_RoomTutorial2"
            });

            Do.BuildMenu.ShowBuildMenuButton();
            // The arrow at (-340, -190) points the player at the build menu button; the same arrow
            // 1 is moved or hidden at each later step.
            Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);
            // Gives exactly the Barracks ExpansionCost, converted to float and rounded to a whole
            // amount, so the player can afford the upgrade; for example, 149.6 becomes 150.
            Do.AwardMoney(FlatRedBall.Math.MathFunctions.RoundToInt((float)GlobalContent.BuildingInfo[NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks].ExpansionCost));
            Do.EnableTutorial(NewBaron.Actions.LevelActions.TutorialType.BringUpBuildMenu);

            // Waits for the player to finish the BringUpBuildMenu tutorial enabled just above.
            If.IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType.BringUpBuildMenu);

            // Enable the creation of units
            Do.Hud.SetCanBuildUnits(true);
            Do.BuildMenu.DisableBuildMenuClosing();
            // Buildings other than farms stay disabled until the short click delay below has
            // expired, so the upgrade cannot be started before the prompt is shown.
            Do.BuildMenu.DisableBuildingNonFarms();
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyGreen");
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.TutorialArrow.ShowTutorialArrow(1, 102, 100);
            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);

            // The dialog shows two text keys in order under one id, so a single DismissedDialog
            // wait covers both.
            Do.DialogBox.ShowDialogBottom("discussRooms", new string[] { "T_Level2_RoomTutorial7", "T_Level2_RoomTutorial8" });

            If.DismissedDialog("discussRooms");

            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogBottom(
                new string[] {
                "T_Level2_RoomTutorial11"
            });

            const string clickDelay = "clickDelay";
            // The 0.75 delay runs while the game is paused, and non-farm building is re-enabled
            // only after it expires.
            Do.Time.RawDelay(clickDelay, .75);
            Do.TutorialArrow.ShowTutorialArrow(1, 290, 90);

            // wait for the player to start the upgrade
            If.Time.RawDelayExpired(clickDelay);
            Do.BuildMenu.EnableBuildingNonFarms();
            // Fires when the upgrade to two rooms starts; the later HasBuilding check waits for
            // that upgrade to finish.
            If.IsUpgradingBuilding(NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks, 2);

            // player start the construction
            Do.Camera.MoveTo(13, .5f);
            Do.DialogBox.DismissPersistentDialog();
            Do.BuildMenu.EnableBuildMenuClosing();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);

            Do.DialogBox.ShowDialogTop("discussConstruction", new string[] { 
                "T_Level2_RoomTutorial12"
            });

            If.DismissedDialog("discussConstruction");
            // Unpausing here lets the construction progress that the HasBuilding wait below
            // depends on.
            Do.UnpauseGame();

            // Player gets road bonus
            If.HasBuilding(NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks, 2);
            // Award covers one WoodenGuyRed plus one WoodenGuyGreen, so the player can afford the
            // two units the next dialogs ask for.
            var payout = GlobalContent.EnemyInfo["WoodenGuyRed"].BaseCost
                + GlobalContent.EnemyInfo["WoodenGuyGreen"].BaseCost;
            // Paid after the second room is finished, before the dialogs that ask for the two
            // units.
            Do.AwardMoney(payout);

            // construction complete 1
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("constructionComplete", new string [] {
                "T_Level2_ConstructionComplete1"
            });
            Do.TutorialArrow.ShowTutorialArrow(1, -160, -50);
            Do.Camera.MoveTo(13, .3f);
            Do.Camera.DisableCameraScroll();

            If.DismissedDialog("constructionComplete");
            Do.DialogBox.ShowDialogBottom("BlueRobuckets", new string[] {
                "T_Level2_ConstructionComplete2",
                }

            );
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.TutorialArrow.ShowTutorialArrow(1, 45, 180);

            If.DismissedDialog("BlueRobuckets");
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogBottom("BuildRedAndBlue", new string[] {
                "T_Level2_ConstructionComplete6"
            });
            // Two arrows are shown at once, one for each of the two units the dialog asks the
            // player to build.
            Do.TutorialArrow.ShowTutorialArrow(2, 45, 180);
            Do.TutorialArrow.ShowTutorialArrow(1, -45, 180);

            // Cooldowns are cleared right before the player is told to build both units.
            Do.EliminateCooldowns();

            If.DismissedDialog("BuildRedAndBlue");
            Do.UnpauseGame();
            const string hideArrowsDelay = "hideArrowsDelay";
            // Starts a 3-second delay after unpausing; both arrows are hidden once it expires.
            Do.Time.Delay(hideArrowsDelay, 3);

            Do.Camera.EnableCameraScroll();

            // spawn some enemies to keep the castle safe
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            // A single unnamed slug is spawned at the default position.
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);

            If.Time.DelayExpired(hideArrowsDelay);
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.TutorialArrow.HideTutorialArrow(2);
        }
        private void Part2()
        {
            // PART 2
            const string part2 = "part2";
            const string beginToPushPlayerBack = "beginToPushPlayerBack";
            Do.EnableState(part2);

            // Both spawners use SlugGreen with weight 1 as their only creep type; they differ only
            // in SpawnFrequency (33 vs 28) and NumberToSpawn (20 vs 10).
            SlugSpawner1.Name = "SlugSpawner1";
            SlugSpawner1.AddCreepType(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen, 1);
            SlugSpawner1.SpawnFrequency = 33;
            SlugSpawner1.NumberToSpawn = 20;

            SlugSpawner2.Name = "SlugSpawner2";
            SlugSpawner2.AddCreepType(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen, 1);
            SlugSpawner2.SpawnFrequency = 28;
            SlugSpawner2.NumberToSpawn = 10;
            // Setup for starting directly at Part2: the first spawner, both unit types, one slug
            // and the build button.
            if (SkipToPart2)
            {
                If.AtTime(0);

                Do.AddContinuousSpawnPeriod(SlugSpawner1);
                Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
                Do.BuildMenu.AddUnitToBuilding("WoodenGuyGreen");

                Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);

                Do.EnableState(part2);
                Do.BuildMenu.ShowBuildMenuButton();
            }

            // ENSURE THAT SLUGS GET A REASONABLE DISTANCE
            If.Player.HasReachedPosition(65);
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);

            Do.AddContinuousSpawnPeriod(SlugSpawner1);
            Do.AddContinuousSpawnPeriod(SlugSpawner2);
            // Enabled in the same step that starts the spawners, so the group below cannot pass
            // before the spawners are running.
            Do.EnableState(beginToPushPlayerBack);

            // END PART 2: DEFENSIVE
            If.AndGroup();
            // Both conditions must hold together: an enemy at or past x 60 and the state set
            // above. Once they do, StartPart3 is enabled.
            If.Enemy.HasReachedPosition(60);
            If.IsStateEnabled(beginToPushPlayerBack);
            If.EndGroup();

            // END PART 2: MORE ATTACKING THAN DEFENDING
            Do.EnableState(StartPart3);
        }
        
        private void Part3()
        {
            // Nothing in Part3 runs until Part2 enables this state.
            If.IsStateEnabled(StartPart3);

            // More strength giving
            Do.Camera.MoveToFurthestLeftEnemy(.3f, 0);

            // Show the "too strong" discussion
            Do.DialogBox.ShowDialogTop("SlugsStillComing", new string[] {
                "T_Level2_TooStrong5"
            });

            const string aRawDelay = "aRawDelay";
            // The pause happens 1.5 after the dialog appears rather than at once.
            Do.Time.RawDelay(aRawDelay, 1.5);
            If.Time.RawDelayExpired(aRawDelay);
            Do.PauseGame();

            If.DismissedDialog("SlugsStillComing");

            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop(new string[] {
                "T_Level2_Upgrade0"
            });
            // The same tutorial type was used in Part1, so it is enabled again here before it can
            // be waited on.
            Do.EnableTutorial(NewBaron.Actions.LevelActions.TutorialType.BringUpBuildMenu);
            // Pays the Barracks ExpansionCost again, rounded the same way as in Part1, for the
            // third room.
            Do.AwardMoney(FlatRedBall.Math.MathFunctions.RoundToInt((float)GlobalContent.BuildingInfo[NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks].ExpansionCost));

            Do.BuildMenu.ShowBuildMenuButton();
            Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);
            
            If.AndGroup();
            If.IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType.BringUpBuildMenu);
            // The state check ties this wait to Part3, since this tutorial type is also finished
            // during Part1.
            If.IsStateEnabled(StartPart3);
            If.EndGroup();

            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            Do.BuildMenu.DisableBuildingNonFarms();
            Do.DialogBox.DismissPersistentDialog();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.BuildMenu.DisableBuildMenuClosing();

            // BombGuyRed becomes available before the player is guided to the third room.
            Do.BuildMenu.AddUnitToBuilding("BombGuyRed");

            Do.TutorialArrow.ShowTutorialArrow(1, 185, 90);
            Do.DialogBox.ShowDialogBottom("bombsContinued", new string[] {
                "T_Level2_Upgrade4",
                "T_Level2_Upgrade5"
            });

            If.DismissedDialog("bombsContinued");
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);

            Do.DialogBox.ShowPersistentDialogBottom(new string[] {
                "T_Level2_Upgrade7" });

            Do.TutorialArrow.ShowTutorialArrow(1, 290, 90);
            
            Do.BuildMenu.EnableBuildingNonFarms();
            // Fires when the upgrade to three rooms starts; the game is unpaused at that moment.
            If.IsUpgradingBuilding(NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks, 3);
            Do.UnpauseGame();

            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            Do.BuildMenu.EnableBuildMenuClosing();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.DismissPersistentDialog();

            // AFTER UPGRADING:
            Do.Camera.MoveTo(13, 0);

            // Waits until the third room is actually built before showing the Room3Done dialogs.
            If.HasBuilding(NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks, 3);


            const string thirdRoomDone = "thirdRoomDone";
            // Enabled so that the next tutorial wait can require it, which ties that wait to this
            // step.
            Do.EnableState(thirdRoomDone);

            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("Room3Done", new string[] {
                "T_Level2_Upgrade9", "T_Level2_Upgrade10", "T_Level2_Upgrade11"
            });

            // Show our 4th!
            If.DismissedDialog("Room3Done");
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop(new string[] {
                "T_Level2_Upgrade12" });
            Do.EnableTutorial(NewBaron.Actions.LevelActions.TutorialType.BringUpBuildMenu);

            Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);
            Do.BuildMenu.ShowBuildMenuButton();
            // Third ExpansionCost payout, this time for the fourth room.
            Do.AwardMoney(FlatRedBall.Math.MathFunctions.RoundToInt((float)GlobalContent.BuildingInfo[NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks].ExpansionCost));

            If.AndGroup();
            If.IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType.BringUpBuildMenu);
            If.IsStateEnabled(thirdRoomDone);
            If.EndGroup();

            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            Do.BuildMenu.DisableBuildMenuClosing();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.TutorialArrow.ShowTutorialArrow(1, 290, 90);

            // Fires when the fourth-room upgrade starts; menu closing is allowed again and the
            // game is unpaused.
            If.IsUpgradingBuilding(NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks, 4);
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.BuildMenu.EnableBuildMenuClosing();
            Do.UnpauseGame();
            
            // Pays four times BombGuyRed's BaseCost; the same amount is paid again when the room
            // finishes, so with a BaseCost of 50 the player gets 200 twice, 400 in total.
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost * 4);
            
            If.HasBuilding(NewBaron.DataTypes.BuildingInfo.BuildingKeys.Barracks, 4);
            Do.PauseGame();

            Do.DialogBox.ShowDialogTop("Room4Done", new string[] {
                "T_Level2_Upgrade17"
            });

            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost * 4);
            
            If.DismissedDialog("Room4Done");
            Do.UnpauseGame();
            Do.TutorialArrow.ShowTutorialArrow(1, 88, 180);
            const string bombArrowDelay = "bombArrowDelay";
            Do.Time.Delay(bombArrowDelay, 3);

            // Either condition is enough: the 3-second delay runs out, or the player owns at least
            // one BombGuyRed. Then the arrow is hidden.
            If.OrGroup();
            If.Time.DelayExpired(bombArrowDelay);
            If.OwnsAtLeastNumberOfUnits(1, "BombGuyRed");
            If.EndGroup();

            Do.TutorialArrow.HideTutorialArrow(1);

            const string playerOwnsBombs = "playerOwnsBombs";
            // Enabled as soon as the group above passes, which can be by the delay alone, so it
            // does not prove a bomb unit exists.
            Do.EnableState(playerOwnsBombs);

            Do.AwardMoney(300);

            const string delayAfterSpawningFirstBomb = "delayAfterSpawningFirstBomb";
            // The 5-second delay and a slug spawn start in the same step as a 300 money award.
            Do.Time.Delay(delayAfterSpawningFirstBomb, 5);
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);

            // Needs the player at x 70, the playerOwnsBombs state and the 5-second delay all at
            // once before the research dialogs are shown.
            If.AndGroup();
            If.Player.HasReachedPosition(70);
            If.IsStateEnabled(playerOwnsBombs);
            If.Time.DelayExpired(delayAfterSpawningFirstBomb);

            Do.PauseGame();

            Do.DialogBox.ShowDialogTop("researchTease", new string[] {
                "T_Level2_Learn1", "T_Level2_Learn2" });

            If.DismissedDialog("researchTease");
            Do.UnpauseGame();

            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);
            Do.SpawnEnemyCreep(NewBaron.DataTypes.EnemyInfo.WaveOne.SlugGreen);

            // The level ends on the death of the building created under the EnemyBase name in
            // Initialize.
            If.EnemyBuildingIsDead(EnemyBase);
            // Both spawn periods are removed before KillAllEnemyCreeps, so no new slugs from them
            // follow the sweep.
            Do.RemoveContinuousSpawnPeriod(SlugSpawner2);
            Do.RemoveContinuousSpawnPeriod(SlugSpawner1);
            Do.KillAllEnemyCreeps();

            // Unlocks the two unit types taught in this level before the win is declared.
            Do.Profile.UnlockUnit(GlobalContent.EnemyInfo["WoodenGuyGreen"]);
            Do.Profile.UnlockUnit(GlobalContent.EnemyInfo["BombGuyRed"]);
            Do.EndLevelWin();
        }

    }
}
