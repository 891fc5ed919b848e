/*
 * Scripts the level's gameplay triggers. Initialize loads timed spawns from CSV, disables build
 * frame instances 1 and 2 at start, places one MoaiGuyRed named moai at 18, and wins once the
 * first building in BuildingOrder falls. Part1 and Part2 script a tutorial flow linked through the
 * Part1Complete state. Part1 pauses play behind an intro dialog and sets that state when the
 * dialog is dismissed. Part2 waits on the state, then runs spawners, the approach dialogue and a
 * closing win dialog.
 */
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework;
using LevelActions = NewBaron.Actions.LevelActions;

namespace NewBaron.Data.Levels
{
	class Level1_8 : GameScreenScriptEngine
	{
		string EnemyBase = "EnemyBase";

        /// <summary>
        /// State name that Part1 enables at its end and Part2's If.IsStateEnabled waits on; both
        /// sides must use this same string.
        /// </summary>
        string Part1Complete = "Part1Complete";

        /// <summary>
        /// X position of the enemy base; Part2 starts its approach dialogue at EnemyBaseX - 15,
        /// which is 75.
        /// </summary>
        float EnemyBaseX = 90;
        
		public Level1_8() : base() { }

        /// <summary>
        /// When true, Part2 enables Part1Complete itself, so its wait on that state is met without
        /// Part1 having run.
        /// </summary>
        bool SkipPart1 = false;
        bool SkipPart2 = false;

        public override void Initialize()
        {
            base.Initialize();

			SetTimedSpawnsFromCsv();            
            
            // If.True gives a condition that holds at once, so the actions below it run at level
            // start.
            If.True();
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);

            // Adds one named MoaiGuyRed at position 18 on top of whatever the CSV spawns.
            Do.SpawnEnemyCreep("MoaiGuyRed", "moai", 18);

            // BuildingOrder[0] picks which enemy building's death wins the level.
            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            Do.EndLevelWin();

        }

        /// <summary>
        /// Loads spawns through SetSpawnsFromCsv rather than the timed loader, and at time 0 moves
        /// the camera to 10, 0, turns off upgrading past four rooms and disables frames 1 and 2.
        /// </summary>
        private void DoOldSpawns()
        {
            SetSpawnsFromCsv();
            
            If.AtTime(0.0);
            Do.Camera.MoveTo(10, 0);
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);
        }

        /// <summary>
        /// Pauses play and turns off the HUD, camera scroll, unit building and ability casting
        /// while the intro dialog shows. Fog of war is hidden and stays hidden.
        /// </summary>
        private void Part1()
        {
            Do.HideFogOfWar();
            HideAllHud();
            Do.Camera.DisableCameraScroll();
            Do.Hud.SetCanBuildUnits(false);
            Do.PauseGame();
            Do.Hud.SetCanCastAbilities(false);

            Do.DialogBox.ShowDialogTop("intro1", "T_1-8_Intro4", "T_1-8_Intro5", "T_1-8_Intro6", "T_1-8_Intro7", "T_1-8_Intro8");            

            // The actions below wait for intro1 to be dismissed, so the game stays paused and
            // locked until then; Part1Complete is set last.
            If.DismissedDialog("intro1");

            Do.UnpauseGame();
            ShowAllHud();

            Do.Camera.EnableCameraScroll();
            Do.Hud.SetCanBuildUnits(true);
            Do.Hud.SetCanCastAbilities(true);
        

            Do.EnableState(Part1Complete);
        }

        private void Part2()
        {
            
            if (SkipPart1)
            {
                Do.EnableState(Part1Complete);
            }

            If.IsStateEnabled(Part1Complete);

            string spawnerDelayName = "spawnerDelay";
            Do.Time.Delay(spawnerDelayName, 10);


            // Infinite Duration keeps this spawner running until RemoveContinuousSpawnPeriod drops
            // it after MoaiBase dies.
            LevelActions.ContinuousSpawnPeriod frequentSpawner = new LevelActions.ContinuousSpawnPeriod();
            frequentSpawner.Name = "part2FrequentSpawner";
            frequentSpawner.AddCreepType("MoaiGuyRed", 2);
            frequentSpawner.SpawnFrequency = 16;
            frequentSpawner.Duration = double.PositiveInfinity;
            Do.AddContinuousSpawnPeriod(frequentSpawner);

            LevelActions.ContinuousSpawnPeriod slowSpawner = new LevelActions.ContinuousSpawnPeriod();
            slowSpawner.Name = "part2SlowSpawner";
            slowSpawner.AddCreepType("MoaiGuyRed", 2);
            slowSpawner.AddCreepType("SlugRed", 1);
            slowSpawner.AddCreepType("BombGuyRed", 2);
            slowSpawner.SpawnFrequency = 23;
            slowSpawner.Duration = double.PositiveInfinity;
            
            // Fires when the player reaches 75 (90 minus 15): it shows the first line at once and
            // starts a 2-second delay that brings up the second line.
            If.Player.HasReachedPosition(EnemyBaseX - 15);
            Do.Time.Delay("textDelay1", 2);

            Do.DialogBox.ShowPersistentDialogTop(new string[] { "T_1-8_Ouch3" });
            
            If.Time.DelayExpired("textDelay1");

            Do.DialogBox.ShowPersistentDialogTop(new string[] { "T_1-8_Ouch4" });

            string delay2Name = "textDelay2";
            Do.Time.Delay(delay2Name, 3);


            // Three seconds after the second line, the persistent dialog closes and two BombGuyRed
            // spawn.
            If.Time.DelayExpired(delay2Name);
            Do.DialogBox.DismissPersistentDialog();

            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("BombGuyRed");

            // Once MoaiBase falls, both spawners are removed and all enemy creeps are killed
            // before the win dialog; the level ends only when that dialog is dismissed.
            If.EnemyBuildingIsDead("MoaiBase");
            Do.RemoveContinuousSpawnPeriod(frequentSpawner);
            Do.RemoveContinuousSpawnPeriod(slowSpawner);
            

            Do.KillAllEnemyCreeps();

            Do.DialogBox.ShowDialogTop("win", "T_1-8_End5", "T_1-8_End6", "T_1-8_End3", "T_1-8_End2", "T_1-8_End4", "T_1-8_End8", "T_1-8_End9", "T_1-8_End10");

            If.DismissedDialog("win");
            Do.EndLevelWin();
            
        }

	}
}
