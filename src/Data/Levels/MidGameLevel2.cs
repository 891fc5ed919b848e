/*
 * Level script with the same two-phase spawn structure as MidGameLevel, against three towers on a
 * shorter field. At 0 s it places a ShellBase for the player at x -40, the weak, medium and strong
 * towers at 80, 150 and 200, camera bounds of -43 to 200, 150 money and a 120 s phase timer. Phase
 * 1 adds the mixed period at 5 s instead of waiting for a target creep. When the weak tower dies
 * or the timer ends, the phase-1 periods are replaced by two faster phase-2 periods.
 */
using FlatRedBall.Scripting;
using NewBaron.DataTypes;
using NewBaron.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;
using System.Collections.Generic;
using NewBaron.Screens;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Entities;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall;

namespace NewBaron.Data.Levels
{
    class MidGameLevel2 : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            // The weak tower is created under this name, and both the burst and the phase-switch
            // conditions look it up by it.
            string enemyBuildingVar0 = "enemyWeakTower";

            string enemyBuildingVar1 = "enemyBuilding";
            
            string enemyBuildingVar2 = "strongTower";


            // This delay is 30 s shorter than MidGameLevel's, so phase 2 arrives sooner if the
            // weak tower survives.
            double waitTimeVar0 = 120d;

            string delayVar0 = "phase1Timer";

            List<IScriptDecision> allIfsVar0 = new List<IScriptDecision>();

            List<IScriptDecision> allIfsVar1 = new List<IScriptDecision>();

            // If #0
            If.AtTime(0d);
            // The start-X is set before CreatePlayerBuilding so that the ShellBase is placed at
            // -40, the same x the camera moves to below.
            Do.GameScreen.PlayerBuildingStartX = -40f;

            Do.CreatePlayerBuilding("ShellBase");

            Do.FinishPlayerBuildingConstruction("ShellBase");
            // Each EnemyBuildingStartX assignment applies to the next CreateEnemyBuilding, which
            // spaces the towers 70 and then 50 apart.
            Do.GameScreen.EnemyBuildingStartX = 80f;
            Do.CreateEnemyBuilding("WeakTower", enemyBuildingVar0);
            Do.FinishEnemyBuildingConstruction("WeakTower");
            Do.GameScreen.EnemyBuildingStartX = 150f;
            Do.CreateEnemyBuilding("MediumTower", enemyBuildingVar1);
            Do.FinishEnemyBuildingConstruction("MediumTower");
            Do.GameScreen.EnemyBuildingStartX = 200f;
            Do.CreateEnemyBuilding("StrongTower", enemyBuildingVar2);
            Do.FinishEnemyBuildingConstruction("StrongTower");
            Do.Camera.MoveTo(-40f, 0f);
            // The lower bound of -43 leaves 3 units of room left of the camera's start at -40, and
            // the upper bound matches the strong tower's x of 200.
            Do.Camera.SetBounds(-43, 200);
            Do.AwardMoney(150);
            Do.Time.Delay(delayVar0, waitTimeVar0);


            ContinuousSpawnPeriod continuousSpawnPeriodVar0 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar0.Name = "phase1DPS";
            continuousSpawnPeriodVar0.AddCreepType("CrocRed", 1);
            continuousSpawnPeriodVar0.AddCreepType("BombGuyBlue", 6);
            continuousSpawnPeriodVar0.AddCreepType("WoodenGuyBlue", 8);
            continuousSpawnPeriodVar0.Duration = double.PositiveInfinity;
            // This SpawnFrequency of 15 is set slightly below MidGameLevel's value of 16.
            continuousSpawnPeriodVar0.SpawnFrequency = 15;

            ContinuousSpawnPeriod continuousSpawnPeriodVar1 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar1.AddCreepType("MoaiGuyBlue", 8);
            continuousSpawnPeriodVar1.AddCreepType("MoaiGuyRed", 1);

            continuousSpawnPeriodVar1.Name = "phase1MoaiGuys";
            continuousSpawnPeriodVar1.Duration = double.PositiveInfinity;
            continuousSpawnPeriodVar1.SpawnFrequency = 25;
            // The Moai period starts at once with a SpawnFrequency of 25, together with a single
            // WoodenGuyBlue.
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar1);
            Do.SpawnEnemyCreep("WoodenGuyBlue");
            // If #16
            If.AtTime(5d);
            Do.SpawnEnemyCreep("BombGuyBlue");
            Do.SpawnEnemyCreep("WoodenGuyBlue");
            // The mixed phase-1 period joins at 5 s, right after a two-creep opening spawn.
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar0);
            // StopIf #16

            // If #22
            If.EnemyBuildingIsDead(enemyBuildingVar0);
            // The weak tower's death triggers this six-creep burst as well as the phase switch
            // below.
            Do.SpawnEnemyCreep("MoaiGuyRed");
            Do.SpawnEnemyCreep("CrocRed");
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            // StopIf #22
            // If #30
            If.OrGroup();
            // Either condition ends phase 1: the weak tower dying or phase1Timer running out after
            // 120 s.
            If.EnemyBuildingIsDead(enemyBuildingVar0);
            If.Time.DelayExpired(delayVar0);
            If.EndGroup();
            Do.RemoveContinuousSpawnPeriod(continuousSpawnPeriodVar0);

            Do.RemoveContinuousSpawnPeriod(continuousSpawnPeriodVar1);

            ContinuousSpawnPeriod continuousSpawnPeriodVar2 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar2.Name = "phase2DPS";
            continuousSpawnPeriodVar2.AddCreepType("CrocWhite", 1);
            continuousSpawnPeriodVar2.AddCreepType("PorcupineRed", 3);
            continuousSpawnPeriodVar2.AddCreepType("WoodenGuyRed", 8);
            continuousSpawnPeriodVar2.AddCreepType("SlugRed", 5);
            continuousSpawnPeriodVar2.AddCreepType("BombGuyRed", 5);
            continuousSpawnPeriodVar2.Name = "Afterbuilding is dead";
            continuousSpawnPeriodVar2.Duration = double.PositiveInfinity;
            // Phase 2's main period uses a SpawnFrequency of 9, against 11 in MidGameLevel.
            continuousSpawnPeriodVar2.SpawnFrequency = 9;
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar2);

            ContinuousSpawnPeriod continuousSpawnPeriodVar3 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar3.AddCreepType("MoaiGuyRed", 3);
            continuousSpawnPeriodVar2.AddCreepType("SlugRed", 3);
            continuousSpawnPeriodVar3.AddCreepType("CrocWhite", 1);
            continuousSpawnPeriodVar3.Duration = double.PositiveInfinity;
            // A second phase-2 period runs alongside the first with a SpawnFrequency of 14.
            continuousSpawnPeriodVar3.SpawnFrequency = 14;
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar3);
            
        }
    }

    
}
