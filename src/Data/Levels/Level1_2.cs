/*
 * Scripts a guided tutorial battle between a ship base at X 0 and a shell base at X 80. The script
 * reads as a chain of If conditions, each followed by the Do actions it triggers. Initialize sets
 * up the field and then registers three parts. Part1 pauses the game to teach opening the build
 * menu, adding a second Barracks room and building units. Part2 starts two slug spawners once the
 * player pushes to 65, and raises StartPart3 once enemies push back to 60. Part3 teaches rooms
 * three and four and bomb units, then wins when the enemy base falls. The named states and spawner
 * fields link the parts.
 */
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.ScreenScripting;

using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using LevelActions = NewBaron.Actions.LevelActions;

namespace NewBaron.Data.Levels
{
    class Level1_2 : GameScreenScriptEngine
    {
        /// <summary>
        /// Read by Part2 while the script is being built, not while it runs. When true, it also
        /// registers an at-start block that starts SlugSpawner1 and shows the build button. Part1
        /// is registered either way.
        /// </summary>
        bool SkipToPart2 = false;
        /// <summary>
        /// Tag given to the enemy base when Initialize creates it, and checked again by Part3's win
        /// condition, so both uses must stay the same string.
        /// </summary>
        string EnemyBase = "enemyBase";
        string SlugTagTeam1 = "SlugTagTeam1";
        string SlugTagTeam2 = "SlugTagTeam2";
        string SlugTagTeamDead = "slugTagTeamDead";

        /// <summary>
        /// Held as fields so that Part2 can configure and start these exact instances and Part3 can
        /// remove them when the level is won.
        /// </summary>
        LevelActions.ContinuousSpawnPeriod SlugSpawner1 = new LevelActions.ContinuousSpawnPeriod();
        LevelActions.ContinuousSpawnPeriod SlugSpawner2 = new LevelActions.ContinuousSpawnPeriod();

        /// <summary>
        /// State name that links Part2, which enables it once enemies push back, to Part3, whose
        /// first condition waits for it.
        /// </summary>
        string StartPart3 = "StartPart3";


        public override void Initialize()
        {
            // Runs at time zero. The camera bounds of 0 to 80 match the player base placed at X 0
            // and the enemy base at X 80.
            If.AtTime(0);
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);
            Do.Camera.MoveTo(13);
            Do.Camera.SetBounds(0, 80);
            Do.AwardMoney(60);
            Do.HideFogOfWar();
            
            // Gold earning stays off until Part1's first dialog is dismissed, so early money comes
            // only from the 60 above and the tutorial grants.
            Do.StopGoldEarning();

            // Each start X is set just before its Create call, and each Finish call follows at
            // once, so both bases begin the level complete.
            Do.GameScreen.PlayerBuildingStartX = 0;
            Do.CreatePlayerBuilding("ShipBase");
            Do.FinishPlayerBuildingConstruction("ShipBase");

            Do.GameScreen.EnemyBuildingStartX = 80;
            Do.CreateEnemyBuilding("ShellBase", EnemyBase);
            Do.FinishEnemyBuildingConstruction("ShellBase");

            // Each call registers that part's conditions. When a block fires depends on its own
            // condition, such as Part2's position check or Part3's wait on StartPart3.
            Part1();
            Part2();
            Part3();
        }

        void Part1()
        {
            // The camera, build menu and HUD are locked while the two slugs at 63 are shown, and
            // unit building stays off until the build-menu tutorial is done.
            If.AtTime(0);
            Do.Camera.DisableCameraScroll();
            Do.BuildMenu.HideBuildMenuButton();
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);
            Do.BuildMenu.DisableBuildMenuClosing();
            Do.Hud.HideEnergyHud();
            Do.Hud.HideMoneyHud();
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyGreen");
            Do.Hud.SetCanBuildUnits(false);
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);

            Do.SpawnEnemyCreep("SlugGreen", "slug1", 63);
            Do.SpawnEnemyCreep("SlugGreen", "slug2", 63);

            If.AtTime(1);
            // Pans to the leftmost slug over 0.3; the game pauses at 2.3 for the outnumbered
            // dialog, and camera scroll returns while that dialog waits.
            Do.Camera.MoveToFurthestLeftEnemy(.3f);
            If.AtTime(2.3);
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("outNumbered", "T_1-2_1");
            Do.Camera.EnableCameraScroll();
            If.DismissedDialog("outNumbered");
            Do.Camera.MoveTo(13, .5f);
            Do.Hud.ShowMoneyHud();
            Do.StartGoldEarning();

            //part 2 money
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop("T_1-2_2");
            Do.BuildMenu.ShowBuildMenuButton();
            Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);
            // Grants exactly the Barracks expansion cost rounded to a whole number, so the upgrade
            // taught next is affordable; for example, a cost of 149.6 gives 150.
            Do.AwardMoney(MathFunctions.RoundToInt((float)GlobalContent.BuildingInfo["Barracks"].ExpansionCost));
            Do.EnableTutorial(LevelActions.TutorialType.BringUpBuildMenu);

            // Once the menu is open, it is held open and non-farm building stays off until the
            // delay below expires. The arrow moves to the next control.
            If.IsTutorialFinished(LevelActions.TutorialType.BringUpBuildMenu);
            Do.Hud.SetCanBuildUnits(true);
            Do.BuildMenu.DisableBuildMenuClosing();
            Do.BuildMenu.DisableBuildingNonFarms();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.TutorialArrow.ShowTutorialArrow(1, 102, 100);
            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);

            //part 3 upgrade
            Do.DialogBox.ShowDialogBottom("discussRooms", "T_1-2_3", "T_1-2_4", "T_1-2_5");
            If.DismissedDialog("discussRooms");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogBottom("T_1-2_6");
            string clickDelay = "clickDelay";
            // The game is still paused from the outnumbered dialog here; this step uses RawDelay,
            // while the unpaused timers later use Delay. Non-farm building turns on only after the
            // 0.75 delay ends.
            Do.Time.RawDelay(clickDelay, .75);
            Do.TutorialArrow.ShowTutorialArrow(1, 290, 90);
            If.Time.RawDelayExpired(clickDelay);
            Do.BuildMenu.EnableBuildingNonFarms();
            // Starting room two ends the prompt. The game stays paused until the construction
            // dialog is dismissed, and HasBuilding then waits for the room to finish.
            If.IsUpgradingBuilding("Barracks", 2);
            Do.Camera.MoveTo(13, .5f);
            Do.DialogBox.DismissPersistentDialog();
            Do.BuildMenu.EnableBuildMenuClosing();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);

            //part 4 in game
            Do.DialogBox.ShowDialogTop("discussConstruction", "T_1-2_7");
            If.DismissedDialog("discussConstruction");
            Do.UnpauseGame();
            If.HasBuilding("Barracks", 2);

            // Pays for one WoodenGuyRed plus one WoodenGuyBlue; for example, base costs of 20 and
            // 30 award 50.
            int moneyForCompletedBarracks = GlobalContent.EnemyInfo["WoodenGuyRed"].BaseCost + GlobalContent.EnemyInfo["WoodenGuyBlue"].BaseCost;
            Do.AwardMoney(moneyForCompletedBarracks);

            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("constructionComplete", "T_1-2_8");
            Do.TutorialArrow.ShowTutorialArrow(1, -160, -50);
            Do.Camera.MoveTo(13, .3f);
            Do.Camera.DisableCameraScroll();
            If.DismissedDialog("constructionComplete");
            Do.DialogBox.ShowDialogBottom("BlueRobuckets", "T_1-2_9", "T_1-2_10");
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.TutorialArrow.ShowTutorialArrow(1, 45, 180);
            If.DismissedDialog("BlueRobuckets");

            // Two arrows, at -45 and 45, mark both unit buttons while this dialog is up, and
            // cooldowns are removed before the game resumes.
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogBottom("BuildRedAndBlue", "T_1-2_11");
            Do.TutorialArrow.ShowTutorialArrow(2, 45, 180);
            Do.TutorialArrow.ShowTutorialArrow(1, -45, 180);
            Do.EliminateCooldowns();
            If.DismissedDialog("BuildRedAndBlue");
            Do.UnpauseGame();
            // Both arrows are hidden three seconds after the game unpauses, and one slug is
            // spawned in the meantime.
            string hideArrowsDelay = "hideArrowsDelay";
            Do.Time.Delay(hideArrowsDelay, 3);
            Do.Camera.EnableCameraScroll();
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.SpawnEnemyCreep("SlugGreen");
            If.Time.DelayExpired(hideArrowsDelay);
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.TutorialArrow.HideTutorialArrow(2);
        }

        /// <summary>
        /// Sets up the spawners and registers the two blocks that push the battle forward by
        /// position.
        /// </summary>
        void Part2()
        {
            string part2 = "part2";
            string beginToPushPlayerBack = "beginToPushPlayerBack";


            // No If comes before this in Part2, so it joins the last condition opened in Part1,
            // the hideArrowsDelay expiry.
            Do.EnableState(part2);

            // These plain assignments run while the script is built, so both spawners are
            // configured before any block that adds them can fire.
            SlugSpawner1.Name = "SlugSpawner1";
            SlugSpawner1.AddCreepType("SlugGreen", 1);
            SlugSpawner1.SpawnFrequency = 33;
            SlugSpawner1.NumberToSpawn = 20;

            SlugSpawner2.Name = "SlugSpawner2";
            SlugSpawner2.AddCreepType("SlugGreen", 1);
            SlugSpawner2.SpawnFrequency = 28;
            SlugSpawner2.NumberToSpawn = 10;

            if (SkipToPart2)
            {
                If.AtTime(0);
                Do.AddContinuousSpawnPeriod(SlugSpawner1);
                Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
                Do.BuildMenu.AddUnitToBuilding("WoodenGuyGreen");
                Do.SpawnEnemyCreep("SlugGreen");
                Do.EnableState(part2);
                Do.BuildMenu.ShowBuildMenuButton();
            }

            // When the player reaches 65, four slugs spawn at once and both spawners start;
            // beginToPushPlayerBack records that this wave has begun.
            If.Player.HasReachedPosition(65);
            Do.SpawnEnemyCreep("SlugGreen");
            Do.SpawnEnemyCreep("SlugGreen");
            Do.SpawnEnemyCreep("SlugGreen");
            Do.SpawnEnemyCreep("SlugGreen");
            Do.AddContinuousSpawnPeriod(SlugSpawner1);
            Do.AddContinuousSpawnPeriod(SlugSpawner2);

            Do.EnableState(beginToPushPlayerBack);

            // That state is set only by the position-65 block, so this group cannot fire before
            // that wave, however early an enemy reaches 60.
            If.AndGroup();
            If.Enemy.HasReachedPosition(60);
            If.IsStateEnabled(beginToPushPlayerBack);
            If.EndGroup();

            Do.EnableState(StartPart3);
        }

        void Part3()
        {
            // Pans to the leftmost enemy and shows the dialog, and pauses only after a 1.5 raw
            // delay, so the enemies keep moving for that long.
            If.IsStateEnabled(StartPart3);
            Do.Camera.MoveToFurthestLeftEnemy(.3f, 0);
            Do.DialogBox.ShowDialogTop("SlugsStillComing", "T_1-2_12");
            Do.Time.RawDelay("aRawDelay", 1.5f);
            If.Time.RawDelayExpired("aRawDelay");
            Do.PauseGame();
            If.DismissedDialog("SlugsStillComing");

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop("T_1-2_13");
            Do.EnableTutorial(LevelActions.TutorialType.BringUpBuildMenu);

            // BombGuyRed joins the Barracks units, and another expansion cost is granted for the
            // third room.
            Do.BuildMenu.AddUnitToBuilding("BombGuyRed");
            Do.AwardMoney(MathFunctions.RoundToInt((float)GlobalContent.BuildingInfo["Barracks"].ExpansionCost));
            Do.BuildMenu.ShowBuildMenuButton();
            Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);

            // This tutorial type was already finished once in Part1, so requiring StartPart3 keeps
            // this group from firing before Part3 has begun.
            If.AndGroup();
            If.IsTutorialFinished(LevelActions.TutorialType.BringUpBuildMenu);
            If.IsStateEnabled(StartPart3);
            If.EndGroup();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.BuildMenu.DisableBuildingNonFarms();
            Do.DialogBox.DismissPersistentDialog();
            Do.TutorialArrow.HideTutorialArrow(1);

            Do.BuildMenu.DisableBuildMenuClosing();
            Do.TutorialArrow.ShowTutorialArrow(1, 185, 90);
            Do.DialogBox.ShowDialogBottom("bombsContinued", "T_1-2_14", "T_1-2_15");
            If.DismissedDialog("bombsContinued");



            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogBottom("T_1-2_16");
            Do.TutorialArrow.ShowTutorialArrow(1, 290, 90);
            Do.BuildMenu.EnableBuildingNonFarms();
            // Starting room three unpauses the game so it can build, and the build button stays
            // hidden until HasBuilding sees the room done.
            If.IsUpgradingBuilding("Barracks", 3);
            Do.UnpauseGame();
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.BuildMenu.EnableBuildMenuClosing();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.DismissPersistentDialog();
            Do.Camera.MoveTo(13, .0f);
            Do.BuildMenu.HideBuildMenuButton();
            // thirdRoomDone gates the room-four tutorial group below the same way StartPart3 gates
            // the room-three one.
            If.HasBuilding("Barracks", 3);

            string thirdRoomDone = "thirdRoomDone";
            Do.EnableState(thirdRoomDone);
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("Room3Done", "T_1-2_17", "T_1-2_18");

            If.DismissedDialog("Room3Done");

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop("T_1-2_19");
            Do.EnableTutorial(LevelActions.TutorialType.BringUpBuildMenu);
            Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);
            Do.BuildMenu.ShowBuildMenuButton();
            Do.AwardMoney(MathFunctions.RoundToInt((float)GlobalContent.BuildingInfo["Barracks"].ExpansionCost));
            Do.BuildMenu.ShowBuildMenuButton();

            If.AndGroup();
            If.IsTutorialFinished(LevelActions.TutorialType.BringUpBuildMenu);
            If.IsStateEnabled(thirdRoomDone);
            If.EndGroup();

            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.BuildMenu.DisableBuildMenuClosing();
            Do.TutorialArrow.HideTutorialArrow(1);

            Do.TutorialArrow.ShowTutorialArrow(1, 290, 90);
            // Starting room four grants four BombGuyRed base costs, and finishing it grants four
            // more; for example, a cost of 25 gives 100 each time.
            If.IsUpgradingBuilding("Barracks", 4);
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.BuildMenu.EnableBuildMenuClosing();
            Do.UnpauseGame();
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost * 4);

            If.HasBuilding("Barracks", 4);
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("Room4Done", "T_1-2_20", "T_1-2_21");
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost * 4);
            If.DismissedDialog("Room4Done");
            Do.UnpauseGame();
            Do.TutorialArrow.ShowTutorialArrow(1, 88, 180);
            string bombArrowDelay = "bombArrowDelay";
            Do.Time.Delay(bombArrowDelay, 3);
            // The bomb arrow hides after 3 seconds or as soon as one BombGuyRed is owned,
            // whichever comes first. playerOwnsBombs is then set even if no bomb was bought.
            If.OrGroup();
                If.Time.DelayExpired(bombArrowDelay);
                If.OwnsAtLeastNumberOfUnits(1, "BombGuyRed");
            If.EndGroup();
            Do.TutorialArrow.HideTutorialArrow(1);

            string playerOwnsBombs = "playerOwnsBombs";
            Do.EnableState(playerOwnsBombs);

            Do.AwardMoney(300);

            // This delay starts together with playerOwnsBombs, so the research dialog waits at
            // least 5 seconds after the arrow hides.
            string delayAfterSpawningFirstBomb = "delayAfterSpawningFirstBomb";
            Do.Time.Delay(delayAfterSpawningFirstBomb, 5);

            Do.SpawnEnemyCreep("SlugGreen");

            If.AndGroup();
            If.Player.HasReachedPosition(70);
            If.IsStateEnabled(playerOwnsBombs);
            If.Time.DelayExpired(delayAfterSpawningFirstBomb);
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("researchTease", "T_1-2_22", "T_1-2_23");
            If.DismissedDialog("researchTease");
            Do.UnpauseGame();
            Do.SpawnEnemyCreep("SlugGreen");
            Do.SpawnEnemyCreep("SlugGreen");
            // When the base tagged EnemyBase dies, both spawners are removed and remaining creeps
            // killed. Two units are then unlocked in the profile and the level ends as a win.
            If.EnemyBuildingIsDead(EnemyBase);

            Do.RemoveContinuousSpawnPeriod(SlugSpawner2);
            Do.RemoveContinuousSpawnPeriod(SlugSpawner1);
            Do.KillAllEnemyCreeps();

            Do.Profile.UnlockUnit(GlobalContent.EnemyInfo["WoodenGuyGreen"]);
            Do.Profile.UnlockUnit(GlobalContent.EnemyInfo["BombGuyRed"]);

            Do.EndLevelWin();
        }
    }
}
