/*
 * Scripts a three-tower siege level by registering triggers in Initialize, with each If gating the
 * Do actions after it. Phase 1 spawns white creeps until the weak tower dies or 150 seconds pass.
 * It is then replaced by black phase 2 spawners, two surge timers and a second 150-second timer.
 * The medium tower's death or that timer starts red phase 3 spawners. Another red spawner joins at
 * 1400 seconds, and destroying the strong tower wins.
 */
using NewBaron.ScreenScripting;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall;
using FlatRedBall.Scripting;
using System.Collections.Generic;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
namespace NewBaron.Data.Levels
{
    internal class LateGameLevel8WKR : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        /// <summary>
        /// Each Do belongs to the closest If above it, so the order of these calls defines which
        /// trigger performs each action.
        /// </summary>
        public override void Initialize()
        {
            // endLevelString is the weak tower's id. Its death closes phase 1, while winning
            // depends on the strong tower.
            var endLevelString = "enemyWeakTower";
            var phase2String = "enemyMediumTower";
            var phase3String = "enemyStrongTower";
            // The phase 1 delay starts at time 0, so phase 2 starts by 150 s at the latest.
            var phase1TimerLength = 150.0;
            // The phase 2 delay is started only once phase 1 ends. Untouched towers give phase 3
            // at 150 + 150 = 300 s.
            var phase2TimerLength = 150.0;
            #region Local Variables
            // These string keys pair each Do.Time.Delay with the If.Time.DelayExpired that tests
            // it, so the spelling must match.
            var phase1TimerString = "phase1Timer";
            var phase2TimerString = "phase2Timer";

            List<IScriptDecision> setBaronSaysWaveTimerComplete = new List<IScriptDecision>();
            List<IScriptDecision> halveBaronSaysTime = new List<IScriptDecision>();
            #endregion
            #region Decisions

            #region Level Starts

            // Each Create call takes the StartX set just before it, which puts the base at 0 and
            // the towers at 130, 190 and 240.
            If.AtTime(0);
            Do.GameScreen.PlayerBuildingStartX = 0;
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            Do.GameScreen.EnemyBuildingStartX = 130;
            // Finish refers to the first argument, and EnemyBuildingIsDead later refers to the
            // second.
            Do.CreateEnemyBuilding("WeakTower", endLevelString);
            Do.FinishEnemyBuildingConstruction("WeakTower");
            Do.GameScreen.EnemyBuildingStartX = 190;
            Do.CreateEnemyBuilding("MediumTower", phase2String);
            Do.FinishEnemyBuildingConstruction("MediumTower");
            Do.GameScreen.EnemyBuildingStartX = 240;
            Do.CreateEnemyBuilding("StrongTower", phase3String);
            Do.FinishEnemyBuildingConstruction("StrongTower");
            Do.Camera.MoveTo(0, 0);
            // The camera range of -3 to 241 covers the base at 0 through the strong tower at 240.
            Do.Camera.SetBounds(-3, 241);
            Do.AwardMoney(150);
            // This starts the phase 1 clock, which is tested in two OR groups below.
            Do.Time.Delay(phase1TimerString, phase1TimerLength);
            #region Creep Spawners

            //Setup Frequent Spawn
            ContinuousSpawnPeriod frequentSpawner = new ContinuousSpawnPeriod();
            // This spawner is only built here and is registered at the 15-second trigger. The slow
            // spawner below is active from time 0.
            frequentSpawner.Name = "phase1FrequentSpawner";
            frequentSpawner.AddCreepType("ClawstrichWhite", 1);
            frequentSpawner.AddCreepType("BombGuyWhite", 6);
            frequentSpawner.AddCreepType("WoodenGuyWhite", 8);
            // An infinite Duration keeps the period running until RemoveContinuousSpawnPeriod
            // receives this same object at phase 1's end.
            frequentSpawner.Duration = double.PositiveInfinity;
            frequentSpawner.SpawnFrequency = 22.0;

            //Setup Slow Spawn
            ContinuousSpawnPeriod slowSpawner = new ContinuousSpawnPeriod();
            slowSpawner.AddCreepType("MoaiGuyWhite", 1);
            slowSpawner.Name = "phase1SlowSpawner";
            slowSpawner.Duration = double.PositiveInfinity;
            slowSpawner.SpawnFrequency = 35.0;
            Do.AddContinuousSpawnPeriod(slowSpawner);

            // One-off spawns at 5, 15 and 70 s stack on the continuous spawners and fall within
            // phase 1 unless the weak tower dies first.
            If.AtTime(5);
            Do.SpawnEnemyCreep("MoaiGuyWhite");
            // The 15-second trigger registers the frequent spawner and also spawns one
            // WoodenGuyWhite.
            If.AtTime(15);

            //Start Spawn Frequent
            Do.AddContinuousSpawnPeriod(frequentSpawner);

            Do.SpawnEnemyCreep("WoodenGuyWhite");
            If.AtTime(70);
            Do.SpawnEnemyCreep("WoodenGuyWhite");
            Do.SpawnEnemyCreep("SlugWhite");
            #endregion

            // This black burst is tied to the weak tower's death. When phase 1 ends by timeout
            // these five creeps never appear.
            If.EnemyBuildingIsDead(endLevelString);
            Do.SpawnEnemyCreep("ClawstrichBlack");
            Do.SpawnEnemyCreep("CrocBlack");
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("MoaiGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");


            var phase2CreepTimer1 = "phase2CreepSurge1";
            var phase2CreepTimer2 = "phase2CreepSurge2";

            // Phase 1 ends on the first of the two conditions. For example, if the tower dies at
            // 60 s, the spawners are removed at 60 s, the surges fire at 90 s and 105 s, and the
            // phase 2 timer ends at 210 s.
            If.OrGroup();
            If.EnemyBuildingIsDead(endLevelString);
            If.Time.DelayExpired(phase1TimerString);
            If.EndGroup();

            // These calls reuse the exact objects registered above, since removal works on those
            // references.
            Do.RemoveContinuousSpawnPeriod(frequentSpawner);
            Do.RemoveContinuousSpawnPeriod(slowSpawner);

            Do.Time.Delay(phase2CreepTimer1, 30);
            Do.Time.Delay(phase2CreepTimer2, 45);
            // Starting this timer here means phase 3's timed start counts from the end of phase 1.
            Do.Time.Delay(phase2TimerString, phase2TimerLength);

            If.Time.DelayExpired(phase2CreepTimer1);
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("MoaiGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");

            // This trigger spawns two BombGuyBlack and the BearBlack that follows.
            If.Time.DelayExpired(phase2CreepTimer2);
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("BombGuyBlack");

            Do.SpawnEnemyCreep("BearBlack");

            // Phase 2 spawners start as soon as phase 1 ends.
            If.OrGroup();
            If.EnemyBuildingIsDead(endLevelString);
            If.Time.DelayExpired(phase1TimerString);
            If.EndGroup();

            //Start Spawners
            ContinuousSpawnPeriod frequentSpawnerPhase2 = new ContinuousSpawnPeriod();
            frequentSpawnerPhase2.Name = "phase2FrequentSpawner";
            frequentSpawnerPhase2.AddCreepType("SlugBlack", 1);
            frequentSpawnerPhase2.AddCreepType("ClawstrichBlack", 3);
            frequentSpawnerPhase2.AddCreepType("WoodenGuyBlack", 3);
            frequentSpawnerPhase2.Duration = double.PositiveInfinity;
            frequentSpawnerPhase2.SpawnFrequency = 15.0;

            Do.AddContinuousSpawnPeriod(frequentSpawnerPhase2);

            //Setup Slow Spawn
            ContinuousSpawnPeriod slowSpawnerPhase2 = new ContinuousSpawnPeriod();
            slowSpawnerPhase2.Name = "phase2SlowSpawner";
            slowSpawnerPhase2.AddCreepType("CrocBlack", 3);
            slowSpawnerPhase2.AddCreepType("MoaiGuyBlack", 3);
            slowSpawnerPhase2.Duration = double.PositiveInfinity;
            slowSpawnerPhase2.SpawnFrequency = 25.0;

            Do.AddContinuousSpawnPeriod(slowSpawnerPhase2);

            //Start Phase 3 Logic
            
            If.EnemyBuildingIsDead(phase2String);

            // This red burst needs the medium tower to be destroyed and is skipped when phase 2
            // ends by timeout.
            Do.SpawnEnemyCreep("BearRed");
            Do.SpawnEnemyCreep("PorcupineRed");
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");

            var phase3CreepTimer1 = "phase3CreepSurge1";
            var phase3CreepTimer2 = "phase3CreepSurge2";

            // Phase 3 begins on the medium tower's death or 150 s after phase 1 ended. If phase 1
            // ended at 60 s, phase 3 starts by 210 s, with surges at 240 s and 255 s.
            If.OrGroup();
            If.EnemyBuildingIsDead(phase2String);
            If.Time.DelayExpired(phase2TimerString);
            If.EndGroup();

            Do.RemoveContinuousSpawnPeriod(frequentSpawnerPhase2);
            Do.RemoveContinuousSpawnPeriod(slowSpawnerPhase2);
            // No phase 3 end timer is set, and the phase 3 spawners are not removed anywhere here,
            // so they run to the end of the level.
            Do.Time.Delay(phase3CreepTimer1, 30);
            Do.Time.Delay(phase3CreepTimer2, 45);

            //Setup Frequent Spawn
            ContinuousSpawnPeriod frequentSpawnerPhase3 = new ContinuousSpawnPeriod();
            frequentSpawnerPhase3.Name = "phase3FrequentSpawner";
            frequentSpawnerPhase3.AddCreepType("PorcupineRed", 1);
            frequentSpawnerPhase3.AddCreepType("SlugRed", 3);
            frequentSpawnerPhase3.AddCreepType("WoodenGuyRed", 3);
            frequentSpawnerPhase3.Name = "phase2FrequentSpawner";
            frequentSpawnerPhase3.Duration = double.PositiveInfinity;
            frequentSpawnerPhase3.SpawnFrequency = 12.0;

            Do.AddContinuousSpawnPeriod(frequentSpawnerPhase3);

            //Setup Slower Spawn
            ContinuousSpawnPeriod slowSpawnerPhase3 = new ContinuousSpawnPeriod();
            slowSpawnerPhase3.Name = "phase3SlowSpawner";
            slowSpawnerPhase3.AddCreepType("MoaiGuyRed", 3);
            slowSpawnerPhase3.AddCreepType("BearRed", 2);
            slowSpawnerPhase3.Duration = double.PositiveInfinity;
            slowSpawnerPhase3.SpawnFrequency = 20.0;

            Do.AddContinuousSpawnPeriod(slowSpawnerPhase3);

            If.Time.DelayExpired(phase3CreepTimer1);
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("BearRed");

            If.Time.DelayExpired(phase3CreepTimer2);
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("BearRed");

            // This trigger is absolute, not tied to a phase. At 1400 s a red spawner with
            // SpawnFrequency 5.0, the smallest in the level, joins the active spawners.
            If.AtTime(1400);

            ContinuousSpawnPeriod frequentSpawnerPhase4 = new ContinuousSpawnPeriod();
            frequentSpawnerPhase4.AddCreepType("MoaiGuyRed", 1);
            frequentSpawnerPhase4.AddCreepType("WoodenGuyRed", 5);
            frequentSpawnerPhase4.AddCreepType("BombGuyRed", 5);
            frequentSpawnerPhase4.AddCreepType("CrocRed", 2);
            frequentSpawnerPhase4.Duration = double.PositiveInfinity;
            frequentSpawnerPhase4.SpawnFrequency = 5.0;
            Do.AddContinuousSpawnPeriod(frequentSpawnerPhase4);

            // Destroying the strong tower is the one win trigger in this script.
            If.EnemyBuildingIsDead("StrongTower");
            Do.EndLevelWin();

            #endregion
            #endregion
        }
    }
}
