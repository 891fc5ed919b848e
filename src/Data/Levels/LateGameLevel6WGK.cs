/*
 * Scripts a three-tower siege level as a list of triggers registered in Initialize, where each If
 * call opens a condition and the Do calls after it act when that condition holds. Phase 1 runs
 * white creep spawners until the weak tower falls or a 30-second timer expires. That moment
 * removes them and starts phase 2's green spawners, two surge timers and a 40-second timer. Phase
 * 3 begins the same way, from the medium tower's death or that second timer, and swaps in black
 * spawners. A red spawner joins at 1400 seconds, and the strong tower's death wins.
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
    internal class LateGameLevel6WGK : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        /// <summary>
        /// Call order carries the logic here, because each Do belongs to the nearest If above it.
        /// Moving a Do line past an If attaches it to a different trigger.
        /// </summary>
        public override void Initialize()
        {
            // endLevelString is the id given to the weak tower. Its death fires the phase 1 burst
            // and the switch to phase 2, while the win check at the end watches the strong tower.
            var endLevelString = "enemyWeakTower";
            var phase2String = "enemyMediumTower";
            var phase3String = "enemyStrongTower";
            // The phase 1 delay starts at time 0, so phase 2 begins at 30 seconds even if the weak
            // tower still stands.
            var phase1TimerLength = 30.0;
            // This length counts from the end of phase 1, not from level start, because its delay
            // is only started among the phase 2 actions. With no towers killed, phase 3 begins at
            // 30 + 40 = 70 seconds.
            var phase2TimerLength = 40.0;
            #region Local Variables
            // Delay names are string keys shared by Do.Time.Delay and If.Time.DelayExpired, so
            // both sides must spell a key the same way for the check to refer to that delay.
            var phase1TimerString = "phase1Timer";
            var phase2TimerString = "phase2Timer";

            List<IScriptDecision> setBaronSaysWaveTimerComplete = new List<IScriptDecision>();
            List<IScriptDecision> halveBaronSaysTime = new List<IScriptDecision>();
            #endregion
            #region Decisions

            #region Level Starts

            // Each Create call picks up the StartX set just before it, so reordering these lines
            // moves buildings.
            If.AtTime(0);
            Do.GameScreen.PlayerBuildingStartX = -45;
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            Do.GameScreen.EnemyBuildingStartX = 80;
            // Finish uses the first argument, while the EnemyBuildingIsDead checks below use the
            // second, the id string.
            Do.CreateEnemyBuilding("WeakTower", endLevelString);
            Do.FinishEnemyBuildingConstruction("WeakTower");
            Do.GameScreen.EnemyBuildingStartX = 190;
            Do.CreateEnemyBuilding("MediumTower", phase2String);
            Do.FinishEnemyBuildingConstruction("MediumTower");
            // The towers sit at 80, 190 and 240, weak to strong from left to right, so the player
            // reaches them in phase order.
            Do.GameScreen.EnemyBuildingStartX = 240;
            Do.CreateEnemyBuilding("StrongTower", phase3String);
            Do.FinishEnemyBuildingConstruction("StrongTower");
            Do.Camera.MoveTo(0, 0);
            // The bounds reach the player's base at -45 and every tower.
            Do.Camera.SetBounds(-48, 241);
            Do.AwardMoney(150);
            // This starts the phase 1 clock that both OR groups below test.
            Do.Time.Delay(phase1TimerString, phase1TimerLength);
            #region Creep Spawners

            //Setup Frequent Spawn
            ContinuousSpawnPeriod frequentSpawner = new ContinuousSpawnPeriod();
            // The frequent spawner is only built here and is not registered until the 15-second
            // trigger, whereas the slow spawner below is added at time 0.
            frequentSpawner.Name = "phase1FrequentSpawner";
            frequentSpawner.AddCreepType("ClawstrichWhite", 1);
            frequentSpawner.AddCreepType("BombGuyWhite", 6);
            frequentSpawner.AddCreepType("WoodenGuyWhite", 8);
            // An infinite Duration means the period does not end on its own. It keeps spawning
            // until RemoveContinuousSpawnPeriod is called with this same object.
            frequentSpawner.Duration = double.PositiveInfinity;
            frequentSpawner.SpawnFrequency = 22.0;

            //Setup Slow Spawn
            ContinuousSpawnPeriod slowSpawner = new ContinuousSpawnPeriod();
            slowSpawner.AddCreepType("MoaiGuyWhite", 1);
            slowSpawner.Name = "phase1SlowSpawner";
            slowSpawner.Duration = double.PositiveInfinity;
            slowSpawner.SpawnFrequency = 35.0;
            Do.AddContinuousSpawnPeriod(slowSpawner);

            // One-off spawns at 5, 15 and 70 seconds come on top of the continuous spawners.
            If.AtTime(5);
            Do.SpawnEnemyCreep("MoaiGuyWhite");
            // The 15-second trigger both registers the frequent spawner and spawns one
            // WoodenGuyWhite.
            If.AtTime(15);

            //Start Spawn Frequent
            Do.AddContinuousSpawnPeriod(frequentSpawner);

            Do.SpawnEnemyCreep("WoodenGuyWhite");
            // This is absolute time, not tied to a phase. With no kills, phase 3's timer also runs
            // out at 70 seconds, so these white creeps can arrive alongside phase 3's.
            If.AtTime(70);
            Do.SpawnEnemyCreep("WoodenGuyWhite");
            Do.SpawnEnemyCreep("SlugWhite");
            #endregion

            // This five-creep green burst fires only on the weak tower's death. A phase 1 that
            // ends by timeout skips it.
            If.EnemyBuildingIsDead(endLevelString);
            Do.SpawnEnemyCreep("ClawstrichGreen");
            Do.SpawnEnemyCreep("CrocGreen");
            Do.SpawnEnemyCreep("BombGuyGreen");
            Do.SpawnEnemyCreep("MoaiGuyGreen");
            Do.SpawnEnemyCreep("WoodenGuyGreen");


            var phase2CreepTimer1 = "phase2CreepSurge1";
            var phase2CreepTimer2 = "phase2CreepSurge2";

            // Phase 1 ends on whichever comes first. For example, if the tower falls at 20 s, the
            // spawners go at 20 s, the surges fire at 50 s and 65 s, and the phase 2 timer ends at
            // 60 s.
            If.OrGroup();
            If.EnemyBuildingIsDead(endLevelString);
            If.Time.DelayExpired(phase1TimerString);
            If.EndGroup();

            // Removal is given the same spawner objects built above, so those variables must still
            // refer to them here.
            Do.RemoveContinuousSpawnPeriod(frequentSpawner);
            Do.RemoveContinuousSpawnPeriod(slowSpawner);

            Do.Time.Delay(phase2CreepTimer1, 30);
            Do.Time.Delay(phase2CreepTimer2, 45);
            // Starting the phase 2 timer here is what ties phase 3's timed start to the end of
            // phase 1.
            Do.Time.Delay(phase2TimerString, phase2TimerLength);

            If.Time.DelayExpired(phase2CreepTimer1);
            Do.SpawnEnemyCreep("BombGuyGreen");
            Do.SpawnEnemyCreep("MoaiGuyGreen");
            Do.SpawnEnemyCreep("WoodenGuyGreen");

            // The second surge spawns two BombGuyGreen and also the BearGreen below, all under
            // this one trigger.
            If.Time.DelayExpired(phase2CreepTimer2);
            Do.SpawnEnemyCreep("BombGuyGreen");
            Do.SpawnEnemyCreep("BombGuyGreen");

            Do.SpawnEnemyCreep("BearGreen");

            // This repeats phase 1's end condition as a separate trigger, so phase 2's spawners
            // start at the same moment phase 1's are removed.
            If.OrGroup();
            If.EnemyBuildingIsDead(endLevelString);
            If.Time.DelayExpired(phase1TimerString);
            If.EndGroup();

            //Start Spawners
            ContinuousSpawnPeriod frequentSpawnerPhase2 = new ContinuousSpawnPeriod();
            frequentSpawnerPhase2.Name = "phase2FrequentSpawner";
            frequentSpawnerPhase2.AddCreepType("SlugGreen", 1);
            frequentSpawnerPhase2.AddCreepType("ClawstrichGreen", 3);
            frequentSpawnerPhase2.AddCreepType("WoodenGuyGreen", 3);
            frequentSpawnerPhase2.Duration = double.PositiveInfinity;
            frequentSpawnerPhase2.SpawnFrequency = 15.0;

            Do.AddContinuousSpawnPeriod(frequentSpawnerPhase2);

            //Setup Slow Spawn
            ContinuousSpawnPeriod slowSpawnerPhase2 = new ContinuousSpawnPeriod();
            slowSpawnerPhase2.Name = "phase2SlowSpawner";
            slowSpawnerPhase2.AddCreepType("CrocGreen", 3);
            slowSpawnerPhase2.AddCreepType("MoaiGuyGreen", 3);
            slowSpawnerPhase2.Duration = double.PositiveInfinity;
            slowSpawnerPhase2.SpawnFrequency = 25.0;

            Do.AddContinuousSpawnPeriod(slowSpawnerPhase2);

            //Start Phase 3 Logic
            
            If.EnemyBuildingIsDead(phase2String);

            // This black burst fires only if the medium tower is destroyed, not when the phase 2
            // timer runs out.
            Do.SpawnEnemyCreep("BearBlack");
            Do.SpawnEnemyCreep("PorcupineBlack");
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");

            var phase3CreepTimer1 = "phase3CreepSurge1";
            var phase3CreepTimer2 = "phase3CreepSurge2";

            // Phase 3 starts when the medium tower falls or 40 s after phase 1 ended. If phase 1
            // ended at 30 s, phase 3 starts by 70 s, with surges at 100 s and 115 s.
            If.OrGroup();
            If.EnemyBuildingIsDead(phase2String);
            If.Time.DelayExpired(phase2TimerString);
            If.EndGroup();

            Do.RemoveContinuousSpawnPeriod(frequentSpawnerPhase2);
            Do.RemoveContinuousSpawnPeriod(slowSpawnerPhase2);
            // No phase 3 end timer is set, and this script never removes the phase 3 spawners, so
            // they run until the level ends.
            Do.Time.Delay(phase3CreepTimer1, 30);
            Do.Time.Delay(phase3CreepTimer2, 45);

            //Setup Frequent Spawn
            ContinuousSpawnPeriod frequentSpawnerPhase3 = new ContinuousSpawnPeriod();
            frequentSpawnerPhase3.Name = "phase3FrequentSpawner";
            frequentSpawnerPhase3.AddCreepType("PorcupineBlack", 1);
            frequentSpawnerPhase3.AddCreepType("SlugBlack", 3);
            frequentSpawnerPhase3.AddCreepType("WoodenGuyBlack", 3);
            frequentSpawnerPhase3.Name = "phase2FrequentSpawner";
            frequentSpawnerPhase3.Duration = double.PositiveInfinity;
            frequentSpawnerPhase3.SpawnFrequency = 12.0;

            Do.AddContinuousSpawnPeriod(frequentSpawnerPhase3);

            //Setup Slower Spawn
            ContinuousSpawnPeriod slowSpawnerPhase3 = new ContinuousSpawnPeriod();
            slowSpawnerPhase3.Name = "phase3SlowSpawner";
            slowSpawnerPhase3.AddCreepType("MoaiGuyBlack", 3);
            slowSpawnerPhase3.AddCreepType("BearBlack", 2);
            slowSpawnerPhase3.Duration = double.PositiveInfinity;
            slowSpawnerPhase3.SpawnFrequency = 20.0;

            Do.AddContinuousSpawnPeriod(slowSpawnerPhase3);

            If.Time.DelayExpired(phase3CreepTimer1);
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");
            Do.SpawnEnemyCreep("BearBlack");

            If.Time.DelayExpired(phase3CreepTimer2);
            Do.SpawnEnemyCreep("BombGuyBlack");
            Do.SpawnEnemyCreep("WoodenGuyBlack");
            Do.SpawnEnemyCreep("BearBlack");

            // At 1400 s a red spawner is added on top of whatever spawners are active. Its
            // SpawnFrequency of 5.0 is the smallest value in the level.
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
