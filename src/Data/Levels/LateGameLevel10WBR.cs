using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Localization;
using FlatRedBall.Scripting;
#if FRB_MDX
#else
using Microsoft.Xna.Framework;
#endif
using NewBaron.Entities;
using NewBaron.Factories;
using NewBaron.DataTypes;
using NewBaron.Actions;
using LevelActions = NewBaron.Actions.LevelActions;

namespace NewBaron.Data.Levels
{
	internal class LateGameLevel10WBR : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
            const string enemyWeakTower = "enemyWeakTower";
            const string enemyMediumTower = "enemyMediumTower";
            const string enemyStrongTower = "enemyStrongTower";

            const double phase1Seconds = 60;
            const double phase2Seconds = 60;

            const string phase1Timer = "phase1Timer";
            const string phase2Timer = "phase2Timer";

            List<IScriptDecision> decisions = new List<IScriptDecision>();
            List<IScriptDecision> decisions2 = new List<IScriptDecision>();


            #region Base Central
            If.AtTime(0);
            Do.GameScreen.PlayerBuildingStartX = -60;
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            #endregion

            #region Enemy Weak Tower
            Do.GameScreen.EnemyBuildingStartX = 40;
            Do.CreateEnemyBuilding("WeakTower", enemyWeakTower);
            Do.FinishEnemyBuildingConstruction("WeakTower");

            #endregion
            
            #region Enemy medium tower
            Do.GameScreen.EnemyBuildingStartX = 80;
            Do.CreateEnemyBuilding("MoaiBase", enemyMediumTower);
            Do.FinishEnemyBuildingConstruction("MoaiBase");
            #endregion

            #region Enemy strong tower
            Do.GameScreen.EnemyBuildingStartX = 240;
            Do.CreateEnemyBuilding("StrongTower", enemyStrongTower);
            Do.FinishEnemyBuildingConstruction("StrongTower");
            #endregion

            Do.Camera.MoveTo(0,0);
            // The bounds reach the player's base at -60 and every tower.
            Do.Camera.SetBounds(-63, 241);
            Do.AwardMoney(150);
            
            Do.Time.Delay(phase1Timer, phase1Seconds);
            
            var frequentSpawner1 = new LevelActions.ContinuousSpawnPeriod();
            frequentSpawner1.Name = "phase1FrequentSpawner";
            frequentSpawner1.AddCreepType("ClawstrichWhite", 1);
            frequentSpawner1.AddCreepType("BombGuyWhite", 6);
            frequentSpawner1.AddCreepType("WoodenGuyWhite", 8);
            frequentSpawner1.Duration = double.PositiveInfinity;
            frequentSpawner1.SpawnFrequency = 22;

            var slowSpawner1 = new LevelActions.ContinuousSpawnPeriod();
            slowSpawner1.AddCreepType("MoaiGuyWhite", 1);
            slowSpawner1.Name = "phase1SlowSpawner";
            slowSpawner1.Duration = double.PositiveInfinity;
            slowSpawner1.SpawnFrequency = 35;

            Do.AddContinuousSpawnPeriod(slowSpawner1);

            If.AtTime(5);
            Do.SpawnEnemyCreep("MoaiGuyWhite");
            If.AtTime(15);
            Do.AddContinuousSpawnPeriod(frequentSpawner1);
            Do.SpawnEnemyCreep("WoodenGuyWhite");
            If.AtTime(70);
            Do.SpawnEnemyCreep("WoodenGuyWhite");
            Do.SpawnEnemyCreep("SlugWhite");
            If.EnemyBuildingIsDead(enemyWeakTower);

            Do.SpawnEnemyCreep("ClawstrichBlue");
            Do.SpawnEnemyCreep("CrocBlue");
            Do.SpawnEnemyCreep("BombGuyBlue");
            Do.SpawnEnemyCreep("MoaiGuyBlue");
            Do.SpawnEnemyCreep("WoodenGuyBlue");

            const string phase2CreepSurge1 = "phase2CreepSurge1";
            const string phase2CreepSurge2 = "phase2CreepSurge2";

            If.OrGroup();
            If.EnemyBuildingIsDead(enemyWeakTower);
            If.Time.DelayExpired(phase1Timer);
            If.EndGroup();

            Do.RemoveContinuousSpawnPeriod(frequentSpawner1);
            Do.RemoveContinuousSpawnPeriod(slowSpawner1);

            Do.Time.Delay(phase2CreepSurge1, 30);
            Do.Time.Delay(phase2CreepSurge2, 45);
            Do.Time.Delay(phase2Timer, phase2Seconds);

            If.Time.DelayExpired(phase2CreepSurge1);
            Do.SpawnEnemyCreep("BombGuyBlue");
            Do.SpawnEnemyCreep("MoaiGuyBlue");
            Do.SpawnEnemyCreep("WoodenGuyBlue");
            If.Time.DelayExpired(phase2CreepSurge2);
            Do.SpawnEnemyCreep("BombGuyBlue");
            Do.SpawnEnemyCreep("BombGuyBlue");
            Do.SpawnEnemyCreep("BearBlue");

            If.OrGroup();
            If.EnemyBuildingIsDead(enemyWeakTower);
            If.Time.DelayExpired(phase1Timer);
            If.EndGroup();

            var frequentSpawner2 = new LevelActions.ContinuousSpawnPeriod();
            frequentSpawner2.Name = "phase2FrequentSpawner";
            frequentSpawner2.AddCreepType("SlugBlue");
            frequentSpawner2.AddCreepType("ClawstrichBlue", 3);
            frequentSpawner2.AddCreepType("WoodenGuyBlue", 3);

            frequentSpawner2.Duration = double.PositiveInfinity;
            frequentSpawner2.SpawnFrequency = 15;
            Do.AddContinuousSpawnPeriod(frequentSpawner2);

            var slowSpawner2 = new LevelActions.ContinuousSpawnPeriod();
            slowSpawner2.Name = "phase2SlowSpawner";
            slowSpawner2.AddCreepType("CrocBlue", 3);
            slowSpawner2.AddCreepType("MoaiGuyBlue", 3);
            slowSpawner2.Duration = double.PositiveInfinity;
            slowSpawner2.SpawnFrequency = 25;
            Do.AddContinuousSpawnPeriod(slowSpawner2);

            #region Enemy medium tower destroyed
            If.EnemyBuildingIsDead(enemyMediumTower);
            // heavy creeps
            Do.SpawnEnemyCreep("BearRed");
            Do.SpawnEnemyCreep("PorcupineRed");
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            #endregion

            const string phase3CreepSurge1 = "phase3CreepSurge1";
            const string phase3CreepSurge2 = "phase3CreepSurge2";

            If.OrGroup();
            If.EnemyBuildingIsDead(enemyMediumTower);
            If.Time.DelayExpired(phase2Timer);
            If.EndGroup();

            Do.RemoveContinuousSpawnPeriod(frequentSpawner2);
            Do.RemoveContinuousSpawnPeriod(slowSpawner2);

            Do.Time.Delay(phase3CreepSurge1, 30);
            Do.Time.Delay(phase3CreepSurge2, 45);


            var frequentSpawner3 = new LevelActions.ContinuousSpawnPeriod();
            frequentSpawner3.Name = "phase3FrequentSpawner";
            frequentSpawner3.AddCreepType("PorcupineRed");
            frequentSpawner3.AddCreepType("SlugRed", 3);
            frequentSpawner3.AddCreepType("WoodenGuyRed", 3);

            frequentSpawner3.Name = "phase2FrequentSpawner";
            frequentSpawner3.Duration = double.PositiveInfinity;
            frequentSpawner3.SpawnFrequency = 12;
            Do.AddContinuousSpawnPeriod(frequentSpawner3);
            
            var slowSpawner3 = new LevelActions.ContinuousSpawnPeriod();
            slowSpawner3.Name = "phase3SlowSpawner";
            slowSpawner3.AddCreepType("MoaiGuyRed", 3);
            slowSpawner3.AddCreepType("BearRed", 2);
            slowSpawner3.Duration = double.PositiveInfinity;
            slowSpawner3.SpawnFrequency = 20;
            Do.AddContinuousSpawnPeriod(slowSpawner3);

            If.Time.DelayExpired(phase3CreepSurge1);
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("BearRed");
            
            If.Time.DelayExpired(phase3CreepSurge2);
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("BearRed");



            If.AtTime(1400);

            #region super nasty mix
            var frequentSpawner4 = new LevelActions.ContinuousSpawnPeriod();
            frequentSpawner4.AddCreepType("MoaiGuyRed");
            frequentSpawner4.AddCreepType("WoodenGuyRed", 5);
            frequentSpawner4.AddCreepType("BombGuyRed", 5);
            frequentSpawner4.AddCreepType("CrocRed", 2);
            frequentSpawner4.Duration = double.PositiveInfinity;
            frequentSpawner4.SpawnFrequency = 5;
            Do.AddContinuousSpawnPeriod(frequentSpawner4);
            #endregion

            If.EnemyBuildingIsDead("StrongTower");
            Do.EndLevelWin();
		}

        
	}
}
