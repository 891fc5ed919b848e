/*
 * Groups the spawn patterns that take effect together at TimeToApply and applies them in two
 * kinds. ApplyContinuous registers a spawn period for each non-burst pattern, ApplyBurst spawns
 * the burst patterns at once, and RemoveContinuous withdraws the periods those non-burst patterns
 * registered. The Add overloads build patterns from one enemy, several enemies or a ready list.
 */
using FlatRedBall;
using System.Collections.Generic;
using System.Linq;

namespace NewBaron.DataTypes.Spawning
{
    class SpawnPhase
    {
        public List<SpawnPattern> SpawnPatterns
        {
            get;
            private set;
        }

        /// <summary>
        /// True when at least one pattern of either kind is present.
        /// </summary>
        public bool HasSpawns => SpawnPatterns.Count != 0;

        public bool HasBurst => SpawnPatterns.Any(item => item.Burst);

        public double TimeToApply
        {
            get;
            set;
        }

        public SpawnPhase()
        {
            SpawnPatterns = new List<SpawnPattern>();
        }

        /// <summary>
        /// A null list is ignored rather than added.
        /// </summary>
        public void Add(List<SpawnPattern> spawnPatterns)
        {
            if(spawnPatterns != null)
            SpawnPatterns.AddRange(spawnPatterns);
        }

        public void Add(string enemyType, float frequency)
        {
            this.SpawnPatterns.Add(new SpawnPattern(enemyType, frequency));
        }

        /// <summary>
        /// All enemies go into one pattern, so continuous spawning spreads equal weight across
        /// them.
        /// </summary>
        public void Add(string[] enemies, float frequency)
        {
            var pattern = new SpawnPattern();

            foreach (var enemy in enemies)
            {
                pattern.Enemies.Add(enemy);
            }

            pattern.Frequency = frequency;

            SpawnPatterns.Add(pattern);
        }
        
        public void AddBurst(string enemy)
        {
            var pattern = new SpawnPattern(enemy, 10000);

            pattern.Burst = true;

            SpawnPatterns.Add(pattern);
        }

        /// <summary>
        /// Same as the single-enemy overload, but the burst spawns numberOfCreeps creeps instead of
        /// one.
        /// </summary>
        public void AddBurst(string enemy, int numberOfCreeps)
        {
            var pattern = new SpawnPattern(enemy, 10000);

            pattern.Burst = true;

            pattern.BurstCount = numberOfCreeps;

            SpawnPatterns.Add(pattern);
        }
        

        

        public void ApplyContinuous(NewBaron.ScreenScripting.GameScreenScriptEngine scriptEngine)
        {
            foreach (var pattern in SpawnPatterns.Where(item => item.Burst != true))
            {
                pattern.ApplyTo(scriptEngine);
            }
        }

        public void ApplyBurst(NewBaron.ScreenScripting.GameScreenScriptEngine scriptEngine)
        {
            foreach (var pattern in SpawnPatterns.Where(item => item.Burst == true))
            {
                pattern.ApplyTo(scriptEngine);
            }
        }

        /// <summary>
        /// Only the non-burst patterns are asked to remove their periods.
        /// </summary>
        public void RemoveContinuous(NewBaron.ScreenScripting.GameScreenScriptEngine  scriptEngine)
        {
            foreach (var pattern in SpawnPatterns.Where(item => !item.Burst))
            {
                pattern.Remove(scriptEngine);
            }
        }
    }
}
