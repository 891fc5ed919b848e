/*
 * Scripts a timed survival fight. At time 0 the build menu is limited and money, energy and both
 * bases are set up; then Part2 and Part3 add their phases. Part2 turns on play, starts two enemy
 * spawners and an 80-long countdown, and when the enemy base is attacked or half the time passes
 * it removes its spawners and enables the "startpart3" state. Part3 waits on that state, adds its
 * own spawners and a late creep burst, and wins on the EndGameDelay timer that Part2 started. A
 * separate reminder guides the player to the Barracks if it is missing at time 30.
 */
using FlatRedBall.Graphics.Animation;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Screens;
using FlatRedBall.Input;
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Screens;
using FlatRedBall.Math;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level1_5 : GameScreenScriptEngine
    {
        private string IntroComplete = "IntroComplete";
        /// <summary>
        /// Neither flag is assigned in this class, so both stay false: Part2 always runs from
        /// Initialize, and the SkipPart1 and SkipPart2 branches are not taken.
        /// </summary>
        private bool SkipPart1;
        private bool SkipPart2;
        /// <summary>
        /// The state name that Part2 enables and Part3 waits on; both must read this same field for
        /// Part3 to start.
        /// </summary>
        private string StartPart3 = "startpart3";
        /// <summary>
        /// The names given to the two bases when they are created; the enemy name is reused by the
        /// attack and death checks in Part2 and Part3.
        /// </summary>
        private string PlayerBase = "PlayerBase";
        private string EnemyBase = "EnemyBase";
        /// <summary>
        /// Drives every phase length: the countdown shows 80, the half-way timers are 40, and
        /// EndGameDelay is 80.
        /// </summary>
        private float SurvivalTime = 80;
        /// <summary>
        /// The timer name shared by Part2, which starts it with the full SurvivalTime, and Part3,
        /// which waits on it for the final win.
        /// </summary>
        private const string EndGameDelay = "End Game Delay";

        public override void Initialize()
        {
            #region Kill build menu
            // At time 0, building frames 1 and 2 are disabled in the build menu, leaving only the
            // other frames usable.
            If.AtTime(0);
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);

            #endregion

            #region Setup

            Do.Camera.MoveTo(0, 0);
            // The upper bound of 80 matches EnemyBuildingStartX, which is set to 80 below.
            Do.Camera.SetBounds(0, 80);

            Do.AwardMoney(300);

            // Awards enough energy for four casts of DirectDamageSpell; for example, a cost of 25
            // would award 100.
            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost * 4);
            Do.HideFogOfWar();

            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);

            // Each start X is assigned just before its matching create call; keep that order so
            // the value is in place when the base is made.
            Do.GameScreen.PlayerBuildingStartX = -15;
            Do.CreatePlayerBuilding("SuperHPBase", PlayerBase);
            // Both bases are finished at once, so neither side begins with a base still under
            // construction.
            Do.FinishPlayerBuildingConstruction("SuperHPBase");
            Do.GameScreen.EnemyBuildingStartX = 80;
            Do.CreateEnemyBuilding("ShellBase", EnemyBase);
            Do.FinishEnemyBuildingConstruction("ShellBase");
            #endregion

            // A plain C# check, evaluated once while the script is built; with SkipPart2 false,
            // Part2's rules are added before Part3's.
            if (!SkipPart2)
            {
                Part2();
            }

            // Part3 is always added; its steps sit behind the StartPart3 state, so nothing in it
            // happens until Part2 enables that state.
            Part3();

            #region Give player barracks

            // Starting the Barracks upgrade (argument 4) marks the reminder as not needed.
            If.IsUpgradingBuilding("Barracks", 4);
            Do.EnableState("SkipBarracksReminder");
            // The reminder fires only when all three hold: time 30 is reached, the Barracks check
            // with argument 4 fails, and SkipBarracksReminder was not enabled above.
            If.AndGroup();
            If.AtTime(30);
            If.DoesntHaveBuilding("Barracks", 4);
            If.IsStateDisabled("SkipBarracksReminder");
            If.EndGroup();
            // BarracksReminder records that this path ran, and the follow-up group below requires
            // it, so finishing the build-menu tutorial some other way does not trigger the
            // dismissal.
            Do.EnableState("BarracksReminder");
            Do.DialogBox.ShowPersistentDialogTop(new string[] { "T_DemoLevel4_13" });
            Do.FinishPlayerBuildingConstruction("Barracks");

            Do.EnableTutorial(NewBaron.Actions.LevelActions.TutorialType.BringUpBuildMenu);

            Do.BuildMenu.ShowBuildMenuButton();
            Do.TutorialArrow.ShowTutorialArrow(2, -340, -190);
            // The player is given exactly the Barracks ExpansionCost, on top of whatever money
            // they already hold.
            Do.AwardMoney(GlobalContent.BuildingInfo["Barracks"].ExpansionCost);
            // The game stays paused through both tutorial steps and is unpaused only once
            // CloseBuildMenu is finished.
            Do.PauseGame();
            If.AndGroup();
            If.IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType.BringUpBuildMenu);
            If.IsStateEnabled("BarracksReminder");
            If.EndGroup();
            Do.DialogBox.DismissPersistentDialog();
            Do.TutorialArrow.HideTutorialArrow(2);
            // Arrow 2 is hidden and shown again at 290, 90 for the CloseBuildMenu step.
            Do.TutorialArrow.ShowTutorialArrow(2, 290, 90);
            Do.EnableTutorial(NewBaron.Actions.LevelActions.TutorialType.CloseBuildMenu);
            If.IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType.CloseBuildMenu);
            Do.UnpauseGame();
            Do.TutorialArrow.HideTutorialArrow(2);

            #endregion
        }

        /// <summary>
        /// Locks income, camera scroll, unit building, abilities and the build menu, and pauses the
        /// game. It then stages a red army and a black army with smoke and camera moves, lets them
        /// fight until the five named red creeps are dead, shows dialog, gives the player two red
        /// creeps and calls ShowAllHud.
        /// </summary>
        private void Part1_Intro()
        {
            // Disable all cursor stuff until the player finishes adjusting to time speed/battle
            Do.StopGoldEarning();
            Do.StopEnergyEarning();
            Do.HideFogOfWar();
            Do.Camera.DisableCameraScroll();
            Do.Hud.SetCanBuildUnits(false);
            Do.PauseGame();
            Do.Hud.SetCanCastAbilities(false);
            Do.BuildMenu.HideBuildMenuButton();

            string introRedGuySection = "introRedGuys";
            Do.DialogBox.ShowDialogTop(introRedGuySection, new string[] { "T_Level1_5Pre1", "T_Level1_5Pre2", "T_Level1_5Pre3", "T_Level1_5Pre4" });

            float firstSpawnPoint = 39;
            float lastSpawnPoint = 60;
            // The midpoint of 39 and 60 is 49.5, where the camera settles once both armies are
            // shown.
            float midSpawnPoint = (firstSpawnPoint + lastSpawnPoint) / 2;

            If.DismissedDialog(introRedGuySection);
            Do.Camera.MoveTo(firstSpawnPoint, 0.3f);
            string spawnDelay1 = "spawnDelay1";
            // The name passed to RawDelay must match the one checked by RawDelayExpired below, or
            // the spawn step never runs.
            Do.Time.RawDelay(spawnDelay1, 0.7f);

            // Smoke puffs at x 36 and 40 cover the spots where the red creeps appear, between 35
            // and 40.
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), firstSpawnPoint - 3, 1, 1, 1);
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), firstSpawnPoint + 1, 1, 1, 1);
            If.Time.RawDelayExpired(spawnDelay1);


            string redGuy2 = "red2", redGuy3 = "red3", redGuy4 = "red4", redGuy5 = "red5", redGuy6 = "red6";
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy2, startX: 40);
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy3, startX: 37);
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy4, startX: 35);
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy5, startX: 39);
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy6, startX: 39);

            // The game is paused again right after the red creeps spawn and stays paused until the
            // dialog after both armies is dismissed.
            Do.PauseGame();

            string rawDelayAfterRedArmy = "rawDelayAfterRedArmy";
            Do.Time.RawDelay(rawDelayAfterRedArmy, 0.75f);
            If.Time.RawDelayExpired(rawDelayAfterRedArmy);

            string introBlackGuys = "introBlackguys";
            Do.DialogBox.ShowDialogTop(introBlackGuys, new string[] { "T_Level1_5Pre5" });
            If.DismissedDialog(introBlackGuys);

            Do.Camera.MoveTo(lastSpawnPoint, 0.15f);
            string rawDelayBeforeBlackArmy = "rawDelayBeforeBlackArmy";
            Do.Time.RawDelay(rawDelayBeforeBlackArmy, 0.5f);
            // Smoke at x 60 and 65 frames the black creeps, which are spawned between 61 and 64.
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), lastSpawnPoint, 1, 1, 1);
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), lastSpawnPoint + 5, 1, 1, 1);

            If.Time.RawDelayExpired(rawDelayBeforeBlackArmy);

            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 63);
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 64);
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 62);
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 61);
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 61);

            string rawDelayAfterBlackArmy = "rawDelayAfterBlackArmy";
            Do.Time.RawDelay(rawDelayAfterBlackArmy, 0.75f);
            If.Time.RawDelayExpired(rawDelayAfterBlackArmy);

            string dialogAfterArmies = "dialogAfterArmies";
            Do.DialogBox.ShowDialogTop(dialogAfterArmies, new string[] { "T_Level1_5Pre6" });
            If.DismissedDialog(dialogAfterArmies);

            Do.Camera.MoveTo(midSpawnPoint, 0.15f);
            Do.UnpauseGame();

            // All five named creeps must be dead before the death delay of 2 starts.
            If.AndGroup();
            If.EnemyCreepIsDead(redGuy2);
            If.EnemyCreepIsDead(redGuy3);
            If.EnemyCreepIsDead(redGuy4);
            If.EnemyCreepIsDead(redGuy5);
            If.EnemyCreepIsDead(redGuy6);
            If.EndGroup();
            string deathAnimDelay1 = "deathAnimDelay1";
            Do.Time.Delay(deathAnimDelay1, 2);

            If.Time.DelayExpired(deathAnimDelay1);

            string postIntroDialog = "postIntroDialog";
            Do.PauseGame();
            // Seven dialog pages are shown while the game is paused; play resumes once they are
            // dismissed.
            Do.DialogBox.ShowDialogTop(postIntroDialog, new string[] { "T_Level1_5Pre7", "T_Level1_5Pre8", "T_Level1_5Pre9", "T_Level1_5Pre10", "T_Level1_5Pre11", "T_Level1_5Pre12", "T_Level1_5Pre13" });
            If.DismissedDialog(postIntroDialog);
            Do.UnpauseGame();

            Do.SpawnPlayerCreep("WoodenGuyRed");
            Do.SpawnPlayerCreep("WoodenGuyRed");

            ShowAllHud();
        }


        /// <summary>
        /// Turns on income, unit building, abilities and camera scroll, and starts two enemy
        /// spawners 10 apart. It then shows the countdown, starts the timers, and sets the rules
        /// that either win the level or hand over to Part3.
        /// </summary>
        private void Part2()
        {
            // With SkipPart1 set, two WoodenGuyBlack creeps are spawned straight away.
            if (SkipPart1)
            {
                Do.SpawnEnemyCreep("WoodenGuyBlack");
                Do.SpawnEnemyCreep("WoodenGuyBlack");

            }

            {
                ShowAllHud();


                #region Enable Gameplay

                Do.StartEnergyEarning();
                Do.StartGoldEarning();
                Hud.SetCanBuildUnits(true);
                Hud.SetCanCastAbilities(true);
                Camera.EnableCameraScroll();

                #endregion
            }

            #region Slug bug

            var slugSpawner = new NewBaron.Actions.LevelActions.ContinuousSpawnPeriod();
            slugSpawner.Name = "part2SlugSpawner";
            // Each AddCreepType pairs a creep type with a number: 1 for BombGuyBlack and 3 for
            // WoodenGuyBlack, the same in both Part2 spawners.
            slugSpawner.AddCreepType("BombGuyBlack", 1);
            slugSpawner.AddCreepType("WoodenGuyBlack", 3);
            slugSpawner.SpawnFrequency = 31;
            slugSpawner.NumberToSpawn = 25;
            // Only the first spawner is added now; the second is built here but added only when
            // part2SlowSpawnerStagger expires after 10.
            Do.AddContinuousSpawnPeriod(slugSpawner);

            var slowSpawner = new NewBaron.Actions.LevelActions.ContinuousSpawnPeriod();
            slowSpawner.Name = "part2SlowSpawner";
            slowSpawner.AddCreepType("BombGuyBlack", 1);
            slowSpawner.AddCreepType("WoodenGuyBlack", 3);
            slowSpawner.SpawnFrequency = 46;
            slowSpawner.NumberToSpawn = 30;

            string slowSpawnerDelay = "part2SlowSpawnerStagger";
            Do.Time.Delay(slowSpawnerDelay, 10);

            #endregion


            Do.TutorialArrow.ShowTutorialArrow(1, 280, 80);
            // Arrow 1 is hidden once this delay of 4 expires.
            Do.Time.Delay("Hide Time Hand", 4);

            // RoundToInt(80) puts 80 in the countdown.
            Do.ObjectiveText.ShowCountdown(MathFunctions.RoundToInt(SurvivalTime));

            string partTimerName = "part2TimeLimit";
            // part2TimeLimit is half of SurvivalTime (40) and can end Part2; EndGameDelay runs the
            // full 80 and is checked in Part3.
            Do.Time.Delay(partTimerName, SurvivalTime / 2);
            Do.Time.Delay(EndGameDelay, SurvivalTime);
            If.Time.DelayExpired("Hide Time Hand");
            Do.TutorialArrow.HideTutorialArrow(1);
            If.Time.DelayExpired(slowSpawnerDelay);
            Do.AddContinuousSpawnPeriod(slowSpawner);


            // Handle winning/surviving part 2
            If.BuildingIsBeingAttacked(EnemyBase);
            // While the enemy base is being attacked, two BombGuyBlack and one WoodenGuyBlack are
            // spawned.
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");
            // Destroying the enemy base during Part2 wins the level at once.
            If.EnemyBuildingIsDead("MoaiBase", EnemyBase);
            Do.EndLevelWin();
            // Part2 ends on either event, whichever comes first: the enemy base is attacked, or
            // the 40 part2TimeLimit expires. Both spawners are then removed and StartPart3 is
            // enabled.
            If.OrGroup();
            If.BuildingIsBeingAttacked(EnemyBase);
            If.Time.DelayExpired(partTimerName);
            If.EndGroup();
            Do.RemoveContinuousSpawnPeriod(slugSpawner);
            Do.RemoveContinuousSpawnPeriod(slowSpawner);


            Do.EnableState(StartPart3);
        }

        /// <summary>
        /// Waits for StartPart3, then adds two new spawners, spawns a burst of seven creeps when
        /// finalPush expires, and wins when EndGameDelay expires, unlocking HoTSpell and the
        /// UnlockedBandaid profile state.
        /// </summary>
        private void Part3()
        {
            #region Real part 3 begins!

            If.IsStateEnabled(StartPart3);



            string realPartTimer = "part3Timer";
            string finalPush = "finalPush";
            // part3Timer is SurvivalTime / 2, which is 40.
            Do.Time.Delay(realPartTimer, SurvivalTime / 2);
            // (80 + 20) - 80 works out to 20. For example, if Part2 ends when its 40 timer runs
            // out, Part3 starts at 40 and the burst comes at 60.
            Do.Time.Delay(finalPush, (SurvivalTime + 20) - SurvivalTime);

            // Up the ante a little
            var slugSpawner = new NewBaron.Actions.LevelActions.ContinuousSpawnPeriod();
            slugSpawner.Name = "part3SlugSpawner";
            slugSpawner.AddCreepType("BombGuyBlack", 1);
            slugSpawner.AddCreepType("WoodenGuyBlack", 3);
            slugSpawner.SpawnFrequency = 22;
            slugSpawner.NumberToSpawn = 20;
            Do.AddContinuousSpawnPeriod(slugSpawner);

            var slowSpawner = new NewBaron.Actions.LevelActions.ContinuousSpawnPeriod();
            slowSpawner.Name = "part3SlowSpawner";
            slowSpawner.AddCreepType("BombGuyBlack", 1);
            slowSpawner.AddCreepType("WoodenGuyBlack", 3);
            slowSpawner.SpawnFrequency = 28;
            slowSpawner.NumberToSpawn = 20;
            Do.AddContinuousSpawnPeriod(slowSpawner);

            // Only when SkipPart2 is set does Part3 add its own base-destroyed win; otherwise that
            // rule comes from Part2.
            if (SkipPart2)
            {
                If.EnemyBuildingIsDead("MoaiBase", EnemyBase);
                Do.KillAllEnemyCreeps();
                Do.EndLevelWin();
            }
            If.Time.DelayExpired(finalPush);

            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");

            // EndGameDelay was started in Part2 with the full SurvivalTime, so the win comes 80
            // after Part2 began, not after Part3 began.
            If.Time.DelayExpired(EndGameDelay);

            // Play is paused before the unlocks and the win are applied.
            Do.PauseGame();
            Do.Profile.UnlockAbility("HoTSpell");
            Do.Profile.EnableState("UnlockedBandaid");
            Do.EndLevelWin();

            #endregion
        }
    }
}
