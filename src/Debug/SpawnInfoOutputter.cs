using System.Collections.Generic;
using System.Linq;
using NewBaron.DataTypes;
using NewBaron.DataTypes.Spawning;

namespace NewBaron.Debug
{
    /// <summary>
    /// Works out what the enemy spends on a level's timed spawns, spawn by spawn, for the balance
    /// graphs of the StatAggregator screen.
    /// </summary>
    public class SpawnInfoOutputter
    {
        /// <summary>
        /// The last wave runs until the level ends; without a time limit it is counted for this
        /// many seconds.
        /// </summary>
        const float LastWaveSecondsWithoutTimeLimit = 60;

        /// <summary>
        /// One entry for each spawn the level's waves make, as the game plays them
        /// (EntireLevelSpawns): each wave that has patterns starts at the time of its first
        /// pattern and ends when the next such wave starts. A burst spawns its BurstCount creeps
        /// when the wave starts; a steady pattern spawns BurstCount creeps every Frequency
        /// seconds, the first one Frequency seconds in (at once with SpawnRightAway). A spawn's
        /// cost is its creep count times the average BaseCost of the pattern's enemies, each being
        /// as likely.
        /// </summary>
        public List<TimedCost> GetTimedCosts(LevelSpawnInfoTimed spawnInfo)
        {
            var toReturn = new List<TimedCost>();

            var waves = spawnInfo.AllSpawnPatterns
                .Where(wave => wave != null && wave.Count != 0)
                .ToList();

            for (int i = 0; i < waves.Count; i++)
            {
                float startTime = waves[i][0].Time;
                float endTime;
                if (i + 1 < waves.Count)
                {
                    endTime = waves[i + 1][0].Time;
                }
                else if (spawnInfo.TimeLimitInSeconds > 0)
                {
                    endTime = spawnInfo.TimeLimitInSeconds;
                }
                else
                {
                    endTime = startTime + LastWaveSecondsWithoutTimeLimit;
                }

                foreach (var pattern in waves[i])
                {
                    float costPerCreep = pattern.Enemies.Average(enemy => (float)GlobalContent.EnemyInfo[enemy].BaseCost);

                    if (pattern.Burst)
                    {
                        toReturn.Add(new TimedCost { Time = startTime, Cost = pattern.BurstCount * costPerCreep });
                    }
                    else
                    {
                        float time = pattern.SpawnRightAway ? startTime : startTime + pattern.Frequency;
                        for (; time < endTime; time += pattern.Frequency)
                        {
                            toReturn.Add(new TimedCost { Time = time, Cost = pattern.BurstCount * costPerCreep });
                        }
                    }
                }
            }

            return toReturn;
        }
    }
}
