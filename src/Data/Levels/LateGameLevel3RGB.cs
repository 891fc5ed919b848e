using System.Collections.Generic;

using NewBaron.Factories;
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;

using NewBaron.Actions.LevelActions;
using FlatRedBall.Scripting;

#if FRB_XNA || SILVERLIGHT
using Keys = Microsoft.Xna.Framework.Input.Keys;
#endif

namespace NewBaron.Data.Levels
{
	class LateGameLevel3RGB : GameScreenScriptEngine
	{

		public override void Initialize()
		{
			#region Note: This code is a model for level that can be done with the already written level setup actions. To customize the level,
			string weakTowerName = "enemyWeakTower";
			string mediumTowerName = "enemyMediumTower";
			string strongTowerName = "enemyStrongTower";
			double phase1Length = 60;  // One phase is one surge of three creep waves.
			double phase2Length = 60;
			#endregion
			#region Declare Variables used throughout the script
			string phase1TimerName = "phase1Timer";
			string phase2TimerName = "phase2Timer";
			List<IScriptDecision> temporaryAndOrConditionList = new List<IScriptDecision>();
			List<IScriptDecision> temporarySimultaneousConditionList = new List<IScriptDecision>(); // Used to group if statment statements together.
			#endregion
			#region Setup Level
			
			If.AtTime (0);
			// The first thing we will do is setup the level. Creating player's building, setting up the camera, giving the player some starring money, and setting the spawn rate periods to get us going.
			Do.GameScreen.PlayerBuildingStartX = 0f;
				Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
				Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
			Do.GameScreen.EnemyBuildingStartX = 80f;
				Do.CreateEnemyBuilding("ShellBase", weakTowerName);
				Do.FinishEnemyBuildingConstruction("ShellBase");
			Do.GameScreen.EnemyBuildingStartX = 190f;
				Do.CreateEnemyBuilding("MediumTower", mediumTowerName);
				Do.FinishEnemyBuildingConstruction("MediumTower");
			Do.GameScreen.EnemyBuildingStartX = 240f;
				Do.CreateEnemyBuilding("StrongTower", strongTowerName);
				Do.FinishEnemyBuildingConstruction("StrongTower");
			Do.Camera.MoveTo(0, 0);
			Do.Camera.SetBounds(-3, 241);
			Do.AwardMoney(150);
			Do.Time.Delay (phase1TimerName, phase1Length);
			ContinuousSpawnPeriod phase1FrequentSpawner = new ContinuousSpawnPeriod(); // This spawner will spawn frequently for a short period.
			phase1FrequentSpawner.Name = "phase1FrequentSpawner";
			phase1FrequentSpawner.AddCreepType("ClawstrichRed", 1);
			phase1FrequentSpawner.AddCreepType("BombGuyRed", 6);
			phase1FrequentSpawner.AddCreepType("WoodenGuyRed", 8);
			phase1FrequentSpawner.Duration = double.PositiveInfinity;
			phase1FrequentSpawner.SpawnFrequency = 22f;
				ContinuousSpawnPeriod phase1SlowSpawner = new ContinuousSpawnPeriod(); // And this spawner will provide a steady stream of creeps during this period
				phase1SlowSpawner.AddCreepType("MoaiGuyRed", 1);
				phase1SlowSpawner.Name = "phase1SlowSpawner";
				phase1SlowSpawner.Duration = double.PositiveInfinity;
				phase1SlowSpawner.SpawnFrequency = 35f;
				Do.AddContinuousSpawnPeriod(phase1SlowSpawner);
				// Waiting for this wave behind the small tower to be defeated
					If.AtTime(5);
					Do.SpawnEnemyCreep("MoaiGuyRed");
				// Gift the player with a couple extra creeps to start off.
					If.AtTime (15);
					Do.AddContinuousSpawnPeriod(phase1FrequentSpawner);
					Do.SpawnEnemyCreep("WoodenGuyRed");
			// Spawn some random creeps as time goes on.
				If.AtTime (70);
				Do.SpawnEnemyCreep("WoodenGuyRed");
				Do.SpawnEnemyCreep("SlugRed");
			#endregion
			#region Phase 2
			// Once the enemy's first tower is destroyed, add some creeps to the enemy's continuous spawn period.
			If.EnemyBuildingIsDead(weakTowerName);
				Do.SpawnEnemyCreep("ClawstrichGreen");
				Do.SpawnEnemyCreep("CrocGreen");
				Do.SpawnEnemyCreep("BombGuyGreen");
				Do.SpawnEnemyCreep("MoaiGuyGreen");
				Do.SpawnEnemyCreep("WoodenGuyGreen");


			string phase2CreepSurge1Timer = "phase2CreepSurge1";
			string phase2CreepSurge2Timer = "phase2CreepSurge2";

			// Second consequence:  
			// Remove the mid-game creep buildup spawners, add new ones.  Do it so that it happens on both time passed and tower destroyed.
			If.OrGroup();
			If.EnemyBuildingIsDead(weakTowerName);
			If.Time.DelayExpired(phase1TimerName);
			If.EndGroup();
				Do.RemoveContinuousSpawnPeriod(phase1FrequentSpawner);
				Do.RemoveContinuousSpawnPeriod(phase1SlowSpawner);
				// Some time after last surge, the next one start
				Do.Time.Delay(phase2CreepSurge1Timer, 30);
				Do.Time.Delay(phase2CreepSurge2Timer, 45);
				Do.Time.Delay(phase2TimerName, phase2Length);
			// Respawn creeps after defeating the next player tower, to prolong the fight.
			
			If.Time.DelayExpired(phase2CreepSurge1Timer);
				Do.SpawnEnemyCreep("BombGuyGreen");
				Do.SpawnEnemyCreep("MoaiGuyGreen");
				Do.SpawnEnemyCreep("WoodenGuyGreen");
				
			If.Time.DelayExpired(phase2CreepSurge2Timer);
			Do.SpawnEnemyCreep("BombGuyGreen");
			Do.SpawnEnemyCreep("BombGuyGreen");
			Do.SpawnEnemyCreep("BearGreen");

			If.OrGroup();
			If.EnemyBuildingIsDead(weakTowerName);
			If.Time.DelayExpired(phase1TimerName);
			If.EndGroup();

			ContinuousSpawnPeriod phase2FrequentSpawner = new ContinuousSpawnPeriod(); // This spawner will spawn frequently for a short period.
			phase2FrequentSpawner.Name = "phase2FrequentSpawner";
			phase2FrequentSpawner.AddCreepType("SlugGreen", 1);
			phase2FrequentSpawner.AddCreepType("ClawstrichGreen", 3);
			phase2FrequentSpawner.AddCreepType("WoodenGuyGreen", 3);
			phase2FrequentSpawner.Duration = double.PositiveInfinity;
			phase2FrequentSpawner.SpawnFrequency = 15f;

			Do.AddContinuousSpawnPeriod(phase2FrequentSpawner);

			ContinuousSpawnPeriod phase2SlowSpawner = new ContinuousSpawnPeriod(); // And this spawner will provide a steady stream of creeps during this period
				phase2SlowSpawner.Name = "phase2SlowSpawner";
				phase2SlowSpawner.AddCreepType("CrocGreen", 3);
				phase2SlowSpawner.AddCreepType("MoaiGuyGreen", 3);
				phase2SlowSpawner.Duration = double.PositiveInfinity;
				phase2SlowSpawner.SpawnFrequency = 25f;
				Do.AddContinuousSpawnPeriod(phase2SlowSpawner);
			// End Phase 2 code.
			#endregion
			#region Phase 3
			
			// Add creeps based on time passed and medium tower destroyed.
			// Need some quick if/else code.  Just do an if.  Actually need an or.
			
			If.EnemyBuildingIsDead(mediumTowerName);
				Do.SpawnEnemyCreep("BearBlue");
				Do.SpawnEnemyCreep("PorcupineBlue");
				Do.SpawnEnemyCreep("BombGuyBlue");
				Do.SpawnEnemyCreep("WoodenGuyBlue");
				Do.SpawnEnemyCreep("WoodenGuyBlue");
			
			string phase3CreepSurge1Timer = "phase3CreepSurge1";
			string phase3CreepSurge2Timer = "phase3CreepSurge2";

			// Second consequence:  
			// Remove the mid-game creep buildup spawners, add new ones.  Do it so that it happens on both time passed and tower destroyed.
			If.OrGroup();
			If.EnemyBuildingIsDead(mediumTowerName);
			If.Time.DelayExpired(phase2TimerName);
			If.EndGroup();
				Do.RemoveContinuousSpawnPeriod(phase2FrequentSpawner);
				Do.RemoveContinuousSpawnPeriod(phase2SlowSpawner);
				Do.Time.Delay(phase3CreepSurge1Timer, 30);
				Do.Time.Delay(phase3CreepSurge2Timer, 45);
				ContinuousSpawnPeriod phase3FrequentSpawner = new ContinuousSpawnPeriod(); // This spawner will spawn frequently for a short period.
					phase3FrequentSpawner.Name = "phase3FrequentSpawner";
					phase3FrequentSpawner.AddCreepType("PorcupineBlue", 1);
					phase3FrequentSpawner.AddCreepType("SlugBlue", 3);
					phase3FrequentSpawner.AddCreepType("WoodenGuyBlue", 3);
					phase3FrequentSpawner.Name = "phase2FrequentSpawner";
					phase3FrequentSpawner.Duration = double.PositiveInfinity;
					phase3FrequentSpawner.SpawnFrequency = 12f;
					Do.AddContinuousSpawnPeriod(phase3FrequentSpawner);
				ContinuousSpawnPeriod phase3SlowSpawner = new ContinuousSpawnPeriod(); // And this spawner will provide a steady stream of creeps during this period
					phase3SlowSpawner.Name = "phase3SlowSpawner";
					phase3SlowSpawner.AddCreepType("MoaiGuyBlue", 3);
					phase3SlowSpawner.AddCreepType("BearBlue", 2);
					phase3SlowSpawner.Duration = double.PositiveInfinity;
					phase3SlowSpawner.SpawnFrequency = 20f;
					Do.AddContinuousSpawnPeriod(phase3SlowSpawner);
				// Respawn creeps after defeating the next player tower, to prolong the fight.
				If.Time.DelayExpired(phase3CreepSurge1Timer);
					Do.SpawnEnemyCreep("BombGuyBlue");
					Do.SpawnEnemyCreep("WoodenGuyBlue");
					Do.SpawnEnemyCreep("BearBlue");
				If.Time.DelayExpired(phase3CreepSurge2Timer);
					Do.SpawnEnemyCreep("BombGuyBlue");
					Do.SpawnEnemyCreep("WoodenGuyBlue");
					Do.SpawnEnemyCreep("BearBlue");
				// After being given some free gold to get things going, spawn in a couple of level defining creeps
					If.AtTime(1400);
					ContinuousSpawnPeriod phase4SlowSpawner = new ContinuousSpawnPeriod(); // And this spawner will provide a steady stream of creeps during this period
						phase4SlowSpawner.AddCreepType("MoaiGuyRed", 1);
						phase4SlowSpawner.AddCreepType("WoodenGuyRed", 5);
						phase4SlowSpawner.AddCreepType("BombGuyRed", 5);
						phase4SlowSpawner.AddCreepType("CrocRed", 2);
						phase4SlowSpawner.Duration = double.PositiveInfinity;
						phase4SlowSpawner.SpawnFrequency = 5f;
						Do.AddContinuousSpawnPeriod(phase4SlowSpawner);
			// End Phase 3.
			#endregion

			// Setup win conditions
			If.EnemyBuildingIsDead ("StrongTower");
			Do.EndLevelWin ();
		}
	}
}
