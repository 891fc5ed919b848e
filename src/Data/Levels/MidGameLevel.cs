/*
 * Level script for a two-phase fight against a row of enemy towers. At 0 s it places the player
 * base and two towers, sets the camera and its bounds, awards money and starts a 150 s phase
 * timer. Phase 1 runs a Moai spawn period from the start and adds a mixed period once a named
 * target creep dies. When the weak tower falls or the timer runs out, the phase-1 periods are
 * removed and two phase-2 periods begin. A heavier period is added at 700 s, and the level is won
 * when MediumTower dies.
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
    class MidGameLevel : GameScreenScriptEngine
    {
        public override void Initialize ()
        {
            // This is the name given to the weak tower when it is created; the death checks
            // further down find it by this name.
            string enemyBuildingVar0 = "enemyWeakTower";

            string enemyBuildingVar1 = "enemyBuilding";

            // Phase 2 starts after 150 s even if the weak tower is still standing.
            double waitTimeVar0 = 150d;

            string delayVar0 = "phase1Timer";

            List<IScriptDecision> allIfsVar0 = new List<IScriptDecision>();

            List<IScriptDecision> allIfsVar1 = new List<IScriptDecision>();

            // If #0
            If.AtTime(0d);
            Do.GameScreen.PlayerBuildingStartX = 0f;
            // The first entry of BuildingInfo.BuildingOrder is created and finished at once, so
            // the player starts with a complete base at x 0.
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            // Each start-X value positions the building created right after it: the weak tower at
            // 130 and the medium tower at 250, both inside the camera bounds of -3 to 255.
            Do.GameScreen.EnemyBuildingStartX = 130f;
            Do.CreateEnemyBuilding("WeakTower", enemyBuildingVar0);
            Do.FinishEnemyBuildingConstruction("WeakTower");
            Do.GameScreen.EnemyBuildingStartX = 250f;
            Do.CreateEnemyBuilding("MediumTower", enemyBuildingVar1);
            Do.FinishEnemyBuildingConstruction("MediumTower");
            Do.Camera.MoveTo(2f, 0f);
            Do.Camera.SetBounds(-3f, 255f);
            Do.AwardMoney(150);
            // This starts phase1Timer, which the phase-2 OrGroup checks through DelayExpired.
            Do.Time.Delay(delayVar0, waitTimeVar0);


            // The phase1DPS period is built now but added only after the target creep dies.
            ContinuousSpawnPeriod continuousSpawnPeriodVar0 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar0.Name = "phase1DPS";
            continuousSpawnPeriodVar0.AddCreepType("CrocRed", 1);
            continuousSpawnPeriodVar0.AddCreepType("BombGuyBlue", 6);
            continuousSpawnPeriodVar0.AddCreepType("WoodenGuyBlue", 8);
            // With an infinite duration, the period runs until the phase-2 switch removes it.
            continuousSpawnPeriodVar0.Duration = double.PositiveInfinity;
            continuousSpawnPeriodVar0.SpawnFrequency = 16;


            ContinuousSpawnPeriod continuousSpawnPeriodVar1 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar1.AddCreepType("MoaiGuyBlue", 8);
            continuousSpawnPeriodVar1.AddCreepType("MoaiGuyRed", 1);
            continuousSpawnPeriodVar1.Name = "phase1MoaiGuys";
            continuousSpawnPeriodVar1.Duration = double.PositiveInfinity;
            continuousSpawnPeriodVar1.SpawnFrequency = 27;
            // Only the Moai period starts straight away, together with one WoodenGuyBlue.
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar1);
            Do.SpawnEnemyCreep("WoodenGuyBlue");
            // If #16
            If.AtTime(10d);
            Do.SpawnEnemyCreep("BombGuyBlue");
            // StopIf #16
            // If #18
            If.AtTime(15d);
            // Naming the creep target lets EnemyCreepIsDead follow this single creep; once it
            // dies, phase1DPS is added.
            Do.SpawnEnemyCreep("WoodenGuyBlue", "target");
            // If #19
            If.EnemyCreepIsDead("target");
            // StopIf #19
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar0);
            // StopIf #18
            // If #22
            If.EnemyBuildingIsDead(enemyBuildingVar0);
            // Killing the weak tower triggers this six-creep burst and also the phase switch
            // below, since both decisions check the same name.
            Do.SpawnEnemyCreep("MoaiGuyRed");
            Do.SpawnEnemyCreep("CrocRed");
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("BombGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");
            // StopIf #22
            // If #30
            If.OrGroup();
            // Either the weak tower falling or the 150 s timer running out ends phase 1.
            If.EnemyBuildingIsDead(enemyBuildingVar0);
            If.Time.DelayExpired(delayVar0);
            If.EndGroup();
            Do.RemoveContinuousSpawnPeriod(continuousSpawnPeriodVar0);
            Do.RemoveContinuousSpawnPeriod(continuousSpawnPeriodVar1);

            ContinuousSpawnPeriod continuousSpawnPeriodVar2 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar2.Name = "phase2DPS";
            continuousSpawnPeriodVar2.AddCreepType("CrocWhite", 1);
            continuousSpawnPeriodVar2.AddCreepType("PorcupineRed", 3);
            continuousSpawnPeriodVar2.AddCreepType("ClawstrichRed", 8);
            continuousSpawnPeriodVar2.AddCreepType("SlugRed", 5);
            continuousSpawnPeriodVar2.AddCreepType("BombGuyRed", 6);
            continuousSpawnPeriodVar2.Name = "Afterbuilding is dead";
            continuousSpawnPeriodVar2.Duration = double.PositiveInfinity;
            continuousSpawnPeriodVar2.SpawnFrequency = 11;
            // Phase 2's mixed period uses a SpawnFrequency of 11, against 16 for phase1DPS.
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar2);

            ContinuousSpawnPeriod continuousSpawnPeriodVar3 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar3.AddCreepType("MoaiGuyRed", 3);
            continuousSpawnPeriodVar2.AddCreepType("WoodenGuyRed", 3);
            continuousSpawnPeriodVar3.Duration = double.PositiveInfinity;
            continuousSpawnPeriodVar3.SpawnFrequency = 16;
            // A second phase-2 period runs alongside the first with a SpawnFrequency of 16.
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar3);
            // If #48
            If.AtTime(700d);

            ContinuousSpawnPeriod continuousSpawnPeriodVar4 = new ContinuousSpawnPeriod();
            continuousSpawnPeriodVar4.AddCreepType("MoaiGuyRed", 1);
            continuousSpawnPeriodVar4.AddCreepType("WoodenGuyRed", 5);
            continuousSpawnPeriodVar4.AddCreepType("BombGuyRed", 5);
            continuousSpawnPeriodVar4.AddCreepType("CrocRed", 2);
            continuousSpawnPeriodVar4.Duration = double.PositiveInfinity;
            // From 700 s a fifth period with a SpawnFrequency of 5 is added on top of whichever
            // periods are still running.
            continuousSpawnPeriodVar4.SpawnFrequency = 5;
            Do.AddContinuousSpawnPeriod(continuousSpawnPeriodVar4);
            // StopIf #48
            // If #50
            If.EnemyBuildingIsDead("MediumTower");
            // The win check uses the MediumTower building name.
            Do.EndLevelWin();
        }
    }
}
