/*
 * Scripts a three-tower assault level. The player starts with one finished base at x 0 and 150
 * money, facing finished weak, medium and strong enemy towers. Each of the first two phases runs a
 * pair of continuous spawners and ends when its tower falls or its timer runs out, whichever comes
 * first; those spawners are then removed and the next phase's spawners and two timed surges take
 * over. Killing the weak or medium tower also releases an extra wave. At the 1400-second mark a
 * fast panic spawner joins in, and the level is won only when the strong tower dies.
 */
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Scripting;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using NewBaron.Entities;
using FlatRedBall.Graphics;
using EnemyNames = NewBaron.DataTypes.EnemyInfo;


namespace NewBaron.Data.Levels
{
    class LateGameLevel9BKR : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            

            // These are the tower names passed to CreateEnemyBuilding; the EnemyBuildingIsDead
            // checks below look the towers up by these same strings.
            string enemyWeakTower = "enemyWeakTower";
            string enemyMediumTower = "enemyMediumTower";
            string enemyStrongTower = "enemyStrongTower";
            // These are fallback phase lengths: the OrGroup checks end a phase on whichever comes
            // first, the tower's death or this delay expiring.
            const double phase1Length = MinutesToSeconds * 2.5;
            const double phase2Length = MinutesToSeconds * 2.5;
            // Do.Time.Delay starts a delay under a name and If.Time.DelayExpired tests it by that
            // name, so both calls must pass exactly the same string.
            const string phase1Timer = "phase1Timer";
            const string phase2Timer = "phase2Timer";
            var decisions1 = new List<IScriptDecision>();
            var decisions2 = new List<IScriptDecision>();


            If.AtTime(0);
            Do.GameScreen.PlayerBuildingStartX = 0;

            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
                
            // EnemyBuildingStartX is set before each create, so each tower takes the x given just
            // above it: 130, 190, then 240.
            Do.GameScreen.EnemyBuildingStartX = 130;
            Do.CreateEnemyBuilding("WeakTower", enemyWeakTower);
            Do.FinishEnemyBuildingConstruction("WeakTower");

            Do.GameScreen.EnemyBuildingStartX = 190;
            Do.CreateEnemyBuilding("MediumTower", enemyMediumTower);
            Do.FinishEnemyBuildingConstruction("MediumTower");

            Do.GameScreen.EnemyBuildingStartX = 240;
            Do.CreateEnemyBuilding("StrongTower", enemyStrongTower);
            Do.FinishEnemyBuildingConstruction("StrongTower");

            Do.Camera.MoveTo(0, 0);
            // Bounds of -3 to 241 reach just past the strong tower at x 240, so the camera can
            // travel from the player base to the last tower and no further.
            Do.Camera.SetBounds(-3, 241);

            Do.AwardMoney(150);

            // end of heading in

            Do.Time.Delay(phase1Timer, phase1Length);
            
            // The spawner objects are built as soon as Initialize runs, and the same instances are
            // later passed to RemoveContinuousSpawnPeriod, so removal must use these variables and
            // not new objects.
            ContinuousSpawnPeriod phase1ComboSpawner = new ContinuousSpawnPeriod();
            phase1ComboSpawner.Name = "phase1FrequentSpawner";
            phase1ComboSpawner.AddCreepType(EnemyNames.ClawstrichBlue, 1);
            phase1ComboSpawner.AddCreepType(EnemyNames.BombGuyBlue, 6);
            phase1ComboSpawner.AddCreepType(EnemyNames.WoodenGuyBlue, 8);
            // PositiveInfinity keeps the spawner running until a phase-end block removes it.
            phase1ComboSpawner.Duration = double.PositiveInfinity;
            phase1ComboSpawner.SpawnFrequency = 22;

            ContinuousSpawnPeriod phase1MoaiSpawner = new ContinuousSpawnPeriod();
            phase1MoaiSpawner.AddCreepType(EnemyNames.MoaiGuyBlue, 1);
            phase1MoaiSpawner.Name = "phase1SlowSpawner";
            phase1MoaiSpawner.Duration = double.PositiveInfinity;
            phase1MoaiSpawner.SpawnFrequency = 35;
            // Only the Moai spawner starts at time 0; the combo spawner built above is not added
            // until the 15-second mark.
            Do.AddContinuousSpawnPeriod(phase1MoaiSpawner);

            If.AtTime(SecondsToSeconds * 5);
            Do.SpawnEnemyCreep(EnemyNames.MoaiGuyBlue);

            If.AtTime(SecondsToSeconds * 15);
            Do.AddContinuousSpawnPeriod(phase1ComboSpawner);
            Do.SpawnEnemyCreep(EnemyNames.WoodenGuyBlue);

            If.AtTime(SecondsToSeconds * 70);
            Do.SpawnEnemyCreep(EnemyNames.WoodenGuyBlue);
            Do.SpawnEnemyCreep(EnemyNames.SlugBlue);

            // This extra Black wave reacts to the weak tower's death on its own, separately from
            // the phase-end group below, which checks the same tower.
            If.EnemyBuildingIsDead(enemyWeakTower);
            Do.SpawnEnemyCreep(EnemyNames.ClawstrichBlack);
            Do.SpawnEnemyCreep(EnemyNames.CrocBlack);
            Do.SpawnEnemyCreep(EnemyNames.BombGuyBlack);
            Do.SpawnEnemyCreep(EnemyNames.MoaiGuyBlack);
            Do.SpawnEnemyCreep(EnemyNames.WoodenGuyBlack);

            const string phase2CreepSurge1 = "phase2CreepSurge1";
            const string phase2CreepSurge2 = "phase2CreepSurge2";

            // Phase 1 ends on either the weak tower's death or the phase1 timer. This block stops
            // both phase 1 spawners and starts the 30- and 45-second surge delays and the phase 2
            // timer, so phase 2 is measured from this point.
            If.OrGroup();
                If.EnemyBuildingIsDead(enemyWeakTower);
                If.Time.DelayExpired(phase1Timer);
            If.EndGroup();

            Do.RemoveContinuousSpawnPeriod(phase1ComboSpawner);
            Do.RemoveContinuousSpawnPeriod(phase1MoaiSpawner);

            Do.Time.Delay(phase2CreepSurge1, 30);
            Do.Time.Delay(phase2CreepSurge2, 45);

            Do.Time.Delay(phase2Timer, phase2Length);

            If.Time.DelayExpired(phase2CreepSurge1);
                Do.SpawnEnemyCreep(EnemyNames.BombGuyBlack);
                Do.SpawnEnemyCreep(EnemyNames.MoaiGuyBlack);
                Do.SpawnEnemyCreep(EnemyNames.WoodenGuyBlack);
           
            If.Time.DelayExpired(phase2CreepSurge2);
                Do.SpawnEnemyCreep(EnemyNames.BombGuyBlack);
                Do.SpawnEnemyCreep(EnemyNames.BombGuyBlack);
                Do.SpawnEnemyCreep(EnemyNames.BearBlack);

            // The same end-of-phase-1 condition is checked again, this time to add the two phase 2
            // spawners.
            If.OrGroup();
                If.EnemyBuildingIsDead(enemyWeakTower);
                If.Time.DelayExpired(phase1Timer);
            If.EndGroup();

            ContinuousSpawnPeriod phase2ComboSpawner = new ContinuousSpawnPeriod();
            phase2ComboSpawner.Name = "phase2FrequentSpawner";
            phase2ComboSpawner.AddCreepType(EnemyNames.SlugBlack, 1);
            phase2ComboSpawner.AddCreepType(EnemyNames.ClawstrichBlack, 3);
            phase2ComboSpawner.AddCreepType(EnemyNames.WoodenGuyBlack, 3);
            phase2ComboSpawner.Duration = double.PositiveInfinity;
            // Spawn frequencies go from 22 and 35 in phase 1 to 15 and 25 here, then 12 and 20 in
            // phase 3, as the creeps move from Blue to Black to Red variants.
            phase2ComboSpawner.SpawnFrequency = 15;
            Do.AddContinuousSpawnPeriod(phase2ComboSpawner);

            ContinuousSpawnPeriod phase2MoaiSpawner = new ContinuousSpawnPeriod();
            phase2MoaiSpawner.Name = "phase2SlowSpawner";
            phase2MoaiSpawner.AddCreepType(EnemyNames.CrocBlack, 3);
            phase2MoaiSpawner.AddCreepType(EnemyNames.MoaiGuyBlack, 3);
            phase2MoaiSpawner.Duration = double.PositiveInfinity;
            phase2MoaiSpawner.SpawnFrequency = 25;
            Do.AddContinuousSpawnPeriod(phase2MoaiSpawner);

            If.EnemyBuildingIsDead(enemyMediumTower);
                Do.SpawnEnemyCreep(EnemyNames.BearRed);
                Do.SpawnEnemyCreep(EnemyNames.PorcupineRed);
                Do.SpawnEnemyCreep(EnemyNames.BombGuyRed);
                Do.SpawnEnemyCreep(EnemyNames.WoodenGuyRed);
                Do.SpawnEnemyCreep(EnemyNames.WoodenGuyRed);


            const string phase3CreepSurge1 = "phase3CreepSurge1";
            const string phase3CreepSurge2 = "phase3CreepSurge2";

            // Phase 2 ends when the medium tower dies or the phase2 timer runs out. Phase 3 has no
            // timer, and its spawners stay until the win.
            If.OrGroup();
            If.EnemyBuildingIsDead(enemyMediumTower);
            If.Time.DelayExpired(phase2Timer);
            If.EndGroup();

            Do.RemoveContinuousSpawnPeriod(phase2ComboSpawner);
            Do.RemoveContinuousSpawnPeriod(phase2MoaiSpawner);
            Do.Time.Delay(phase3CreepSurge1, 30);
            Do.Time.Delay(phase3CreepSurge2, 45);

            ContinuousSpawnPeriod phase3ComboSpawner = new ContinuousSpawnPeriod();
            phase3ComboSpawner.Name = "phase3FrequentSpawner";
            phase3ComboSpawner.AddCreepType(EnemyNames.PorcupineRed, 1);
            phase3ComboSpawner.AddCreepType(EnemyNames.SlugRed, 3);
            phase3ComboSpawner.AddCreepType(EnemyNames.WoodenGuyRed, 3);
            phase3ComboSpawner.Name = "phase2FrequentSpawner";
            phase3ComboSpawner.Duration = double.PositiveInfinity;
            phase3ComboSpawner.SpawnFrequency = 12;
            Do.AddContinuousSpawnPeriod(phase3ComboSpawner);

            ContinuousSpawnPeriod phase3MoaiSpawner = new ContinuousSpawnPeriod();
            phase3MoaiSpawner.Name = "phase3SlowSpawner";
            phase3MoaiSpawner.AddCreepType(EnemyNames.MoaiGuyRed, 3);
            phase3MoaiSpawner.AddCreepType(EnemyNames.BearRed, 2);
            phase3MoaiSpawner.Duration = double.PositiveInfinity;
            phase3MoaiSpawner.SpawnFrequency = 20;
            Do.AddContinuousSpawnPeriod(phase3MoaiSpawner);


            // The phase 3 surges fire 30 and 45 seconds after phase 2 ends, because their delays
            // are started in the phase-end block above.
            If.Time.DelayExpired(phase3CreepSurge1);
                Do.SpawnEnemyCreep(EnemyNames.BombGuyRed);
                Do.SpawnEnemyCreep(EnemyNames.WoodenGuyRed);
                Do.SpawnEnemyCreep(EnemyNames.BearRed);

            If.Time.DelayExpired(phase3CreepSurge2);
                Do.SpawnEnemyCreep(EnemyNames.BombGuyRed);
                Do.SpawnEnemyCreep(EnemyNames.WoodenGuyRed);
                Do.SpawnEnemyCreep(EnemyNames.BearRed);

            // 23:20 if they havent killed the enemy yet
            If.AtTime(SecondsToSeconds * 1400);
                // This object is built when Initialize runs, even though it sits under the
                // 1400-second check; only the Add call waits for that time. Nothing removes it, so
                // from then on it spawns at frequency 5 on top of the phase 3 spawners.
                ContinuousSpawnPeriod panicSpawner = new ContinuousSpawnPeriod();
                panicSpawner.AddCreepType(EnemyNames.MoaiGuyRed, 1);
                panicSpawner.AddCreepType(EnemyNames.WoodenGuyRed, 5);
                panicSpawner.AddCreepType(EnemyNames.BombGuyRed, 5);
                panicSpawner.AddCreepType(EnemyNames.CrocRed, 2);
                panicSpawner.Duration = double.PositiveInfinity;
                panicSpawner.SpawnFrequency = 5;
                Do.AddContinuousSpawnPeriod(panicSpawner);


            // "StrongTower" is a building type, so this matches the one tower of that type, which was
            // created under the enemyStrongTower name.
            If.EnemyBuildingIsDead("StrongTower");
                // Only the strong tower's death is checked here, so the weak and medium towers do
                // not have to fall first.
                Do.EndLevelWin();
            



        }
    }
}
