/*
 * Turns a level's spawn description into calls on a GameScreenScriptEngine, which acts as both the
 * IGameScreenIf condition side and the IGameScreenDo action side. ApplyTo runs the steps in a
 * fixed order. AddTowers settles the tower count and level size at time zero, then the player and
 * enemy bases are created. AddBuildingBasedSpawns chains tower phases to each tower's destruction,
 * AddTimeBasedSpawns hands off between timed phases, and an optional win condition comes last.
 * Each If call is followed by the calls meant for that condition.
 */
using System.Collections.Generic;
using System.Linq;
using NewBaron.ScreenScripting;

namespace NewBaron.DataTypes.Spawning
{
    class EntireLevelSpawns
    {
        public SpawnPhase Tower1 { get; private set; }
        public SpawnPhase Tower2 { get; private set; }
        public SpawnPhase Tower3 { get; private set; }
        public SpawnPhase FinalBase { get; private set; }
        public SpawnPhase FinalBaseAttack { get; private set; }

        /// <summary>
        /// Kept in application order. Each entry's TimeToApply is read, and the next entry's time
        /// sets the current spawn duration.
        /// </summary>
        public List<SpawnPhase> TimeBasedSpawnPhases { get; private set; }

        /// <summary>
        /// -1 means AddTowers derives the count from which tower phases have spawns.
        /// </summary>
        public int NumberOfTowers { get; set; }
        public string PlayerBase { get; set; }
        public string EnemyBase { get; set; }

        /// <summary>
        /// Time at which Tower1's continuous spawning starts.
        /// </summary>
        public float FirstSpawnDelay { get; set; }

        public bool EndLevelAfterFinalBase { get; set; }

        /// <summary>
        /// By default the level ends in a win when the enemy base falls, the tower count is
        /// derived, and every phase starts empty rather than null.
        /// </summary>
        public EntireLevelSpawns()
        {
            EndLevelAfterFinalBase = true;
            NumberOfTowers = -1;
            Tower1 = new SpawnPhase();
            Tower2 = new SpawnPhase();
            Tower3 = new SpawnPhase();
            FinalBase = new SpawnPhase();
            FinalBaseAttack = new SpawnPhase();
            TimeBasedSpawnPhases = new List<SpawnPhase>();
        }

        public void ApplyTo(GameScreenScriptEngine scriptEngine)
        {
            IGameScreenIf If = scriptEngine;
            IGameScreenDo Do = scriptEngine;

            // Towers must be set before any spawns can execute
            bool isTargetingTower = AddTowers(scriptEngine);

            // An empty PlayerBase means the level targets a tower. Otherwise the named player
            // building is created and completed under If.True().
            if (!isTargetingTower)
            {
                If.True();
                Do.CreatePlayerBuilding(PlayerBase);
                Do.FinishPlayerBuildingConstruction(PlayerBase);
            }

            // A null or empty EnemyBase falls back to the building name MoaiBase.
            if (EnemyBase != null && EnemyBase != "")
            {
                scriptEngine.CreateEnemyBase(EnemyBase);
            }
            else
            {
                scriptEngine.CreateEnemyBase("MoaiBase");
            }
            // Uses the count as AddTowers left it, so a derived count of zero creates no towers.
            if(NumberOfTowers > 0)
            {
                scriptEngine.CreateEnemyTowers(NumberOfTowers);
            }

            // Building-based spawn conditions are registered before the timed ones.
            AddBuildingBasedSpawns(scriptEngine, If);

            AddTimeBasedSpawns(scriptEngine, If);



            // The win check watches the building named EnemyBase, the same name
            // AddBuildingBasedSpawns watches for attacks.
            if (EndLevelAfterFinalBase)
            {
                If.EnemyBuildingIsDead("EnemyBase");
                Do.KillAllEnemyCreeps();
                Do.EndLevelWin();
            }
        }

        /// <summary>
        /// Phases without spawns are skipped and never become lastSpawnPhase. The next phase that
        /// has spawns therefore stops the continuous spawning of the last phase that had any.
        /// </summary>
        private void AddTimeBasedSpawns(GameScreenScriptEngine scriptEngine, IGameScreenIf If)
        {
            IGameScreenDo Do = scriptEngine;

            SpawnPhase lastSpawnPhase = null;
            for (int i = 0; i < TimeBasedSpawnPhases.Count; i++)
            {
                var spawnPhase = TimeBasedSpawnPhases[i];

                if (spawnPhase.HasSpawns)
                {
                    If.AtTime(spawnPhase.TimeToApply);
                    if (lastSpawnPhase != null)
                    {
                        lastSpawnPhase.RemoveContinuous(scriptEngine);
                    }
                    spawnPhase.ApplyBurst(scriptEngine);
                    spawnPhase.ApplyContinuous(scriptEngine);

                    lastSpawnPhase = spawnPhase;

                    // The duration is the gap to the next list entry, even if that entry has no
                    // spawns. For phases at 30 and 90 seconds, the first sets 60 and the final one
                    // sets -1. A smaller next time gives a negative duration.
                    if (spawnPhase != TimeBasedSpawnPhases.Last())
                    {
                        var nextSpawnPhase = TimeBasedSpawnPhases[i + 1];
                        double duration = nextSpawnPhase.TimeToApply - spawnPhase.TimeToApply;
                        Do.Time.SetCurrentSpawnDuration(duration);

                    }
                    else
                    {
                        Do.Time.SetCurrentSpawnDuration(-1);
                    }
                }


            }
        }

        /// <summary>
        /// Each tower phase spawns continuously until its tower dies; then its burst fires, its
        /// continuous spawning stops, and the next phase starts. spawnPhasesApplied records only
        /// tower phases, and its last entry is the one FinalBase replaces. With spawns on Tower1,
        /// Tower2 and FinalBase, the Tower3 condition ends Tower2's phase.
        /// </summary>
        private void AddBuildingBasedSpawns(GameScreenScriptEngine scriptEngine, IGameScreenIf If)
        {
            List<SpawnPhase> spawnPhasesApplied = new List<SpawnPhase>();

            if (Tower1.HasSpawns)
            {
                If.AtTime(FirstSpawnDelay);
                Tower1.ApplyContinuous(scriptEngine);

                spawnPhasesApplied.Add(Tower1);
            }

            // Runs whenever Tower2 has spawns, whether or not Tower1 had any.
            if (Tower2.HasSpawns)
            {

                If.EnemyBuildingIsDead("Tower1");
                Tower1.ApplyBurst(scriptEngine);
                Tower1.RemoveContinuous(scriptEngine);
                Tower2.ApplyContinuous(scriptEngine);

                spawnPhasesApplied.Add(Tower2);
            }

            if (Tower3.HasSpawns)
            {
                If.EnemyBuildingIsDead("Tower2");
                Tower2.ApplyBurst(scriptEngine);
                Tower2.RemoveContinuous(scriptEngine);
                Tower3.ApplyContinuous(scriptEngine);

                spawnPhasesApplied.Add(Tower3);
            }

            if (FinalBase.HasSpawns)
            {
                If.EnemyBuildingIsDead("Tower3");
                if (spawnPhasesApplied.Count != 0)
                {
                    spawnPhasesApplied.Last().ApplyBurst(scriptEngine);
                    spawnPhasesApplied.Last().RemoveContinuous(scriptEngine);
                }
                FinalBase.ApplyContinuous(scriptEngine);
            }

            if (FinalBaseAttack.HasSpawns)
            {

                // Continuous and burst spawning both start when the enemy base is attacked.
                // FinalBase's continuous spawning keeps running alongside unless FinalBaseAttack
                // has no burst.
                If.BuildingIsBeingAttacked("EnemyBase");
                FinalBaseAttack.ApplyContinuous(scriptEngine);
                FinalBaseAttack.ApplyBurst(scriptEngine);

                if (!FinalBaseAttack.HasBurst)
                {
                    FinalBase.RemoveContinuous(scriptEngine);
                }
            }
        }

        /// <summary>
        /// Returns true when PlayerBase is null or empty. At -1, NumberOfTowers becomes the count
        /// of tower phases with spawns and is stored; for example, Tower1 and Tower3 give 2, which
        /// maps to LevelSize.Large. A later ApplyTo reuses the stored count. Counts outside 0 to 3
        /// match no case and set no size.
        /// </summary>
        private bool AddTowers(GameScreenScriptEngine scriptEngine)
        {
            IGameScreenIf If = scriptEngine;


            if (NumberOfTowers == -1)
            {
                // use defaults
                NumberOfTowers = 0;

                if (Tower1.HasSpawns)
                {
                    NumberOfTowers += 1;
                }
                if (Tower2.HasSpawns)
                {
                    NumberOfTowers += 1;
                }
                if (Tower3.HasSpawns)
                {
                    NumberOfTowers += 1;
                }
            }

            bool isTargetingTower = string.IsNullOrEmpty(PlayerBase);



            // The size is set under a time-zero condition, so it comes before any spawn condition.
            If.AtTime(0);


            switch (NumberOfTowers)
            {
                case 0:
                    scriptEngine.SetLevelConfigurationSize(LevelSize.Small, isTargetingTower);
                    break;
                case 1:
                    scriptEngine.SetLevelConfigurationSize(LevelSize.Medium, isTargetingTower);
                    break;
                case 2:
                    scriptEngine.SetLevelConfigurationSize(LevelSize.Large, isTargetingTower);
                    break;
                case 3:
                    scriptEngine.SetLevelConfigurationSize(LevelSize.ExtraLarge, isTargetingTower);

                    break;


            }

            return isTargetingTower;
            

        }


    }
}
