/*
 * For one level and one enemy stat, computes a figure for each spawn group of the level.
 * FromLevelSpawnInfo runs Calculate on each group's list of spawn patterns. Calculate reads the
 * stat by name from each enemy's EnemyInfo through a LateBinder, averages it over the pattern and
 * divides by the pattern's Frequency.
 */
using System.Collections.Generic;
using FlatRedBall.Instructions.Reflection;
using NewBaron.DataTypes;
using NewBaron.DataTypes.Spawning;

namespace NewBaron.AggregateData
{
    public class LevelSpecificAggregateStats
    {
        public string Name;

        public float Tower1;
        public float Tower1Burst;

        public float Tower2;
        public float Tower2Burst;

        public float Tower3;
        public float Tower3Burst;

        public float FinalBase;
        public float FinalBaseAttack;


        #region Methods

        public static LevelSpecificAggregateStats FromLevelSpawnInfo(LevelSpawnInfo levelSpawnInfo, string statName)
        {
            LevelSpecificAggregateStats toReturn = new LevelSpecificAggregateStats();

            var defaultEnemyInfo = new EnemyInfo();

            Calculate(ref toReturn.Tower1, levelSpawnInfo.Tower1, statName);
            Calculate(ref toReturn.Tower1Burst, levelSpawnInfo.Tower1Burst, statName);

            Calculate(ref toReturn.Tower2, levelSpawnInfo.Tower2, statName);
            Calculate(ref toReturn.Tower2Burst, levelSpawnInfo.Tower2Burst, statName);

            Calculate(ref toReturn.Tower3, levelSpawnInfo.Tower3, statName);
            Calculate(ref toReturn.Tower3Burst, levelSpawnInfo.Tower3Burst, statName);

            Calculate(ref toReturn.FinalBase, levelSpawnInfo.FinalBase, statName);
            Calculate(ref toReturn.FinalBaseAttack, levelSpawnInfo.FinalBaseAttack, statName);

            return toReturn;
        }

        /// <summary>
        /// Resets valueToSet to zero, then adds, for each non-burst pattern, the mean of statName
        /// over its enemies divided by its Frequency. For example, enemies with stat 10 and 20 and
        /// Frequency 5 give (10/2 + 20/2)/5 = 3. A list made only of burst patterns yields 0.
        /// </summary>
        static void Calculate(ref float valueToSet, List<SpawnPattern> list, string statName)
        {
            valueToSet = 0;
            var binder = LateBinder.GetInstance(typeof(EnemyInfo));
            foreach (var spawnPattern in list)
            {
                // skip burst patterns, they could make the caluclation far more complicated
                if(spawnPattern.Burst == false)
                { 
                     // An enemy listed twice in a pattern counts twice in the average.
                     float itemCount = (float)spawnPattern.Enemies.Count;
                    foreach(var enemyName in spawnPattern.Enemies)
                    {
                        // Each enemy name must be a key in GlobalContent.EnemyInfo.
                        var enemyInfo = GlobalContent.EnemyInfo[enemyName];

                        var retrieved = binder.GetValue(enemyInfo, statName);
                        float asNumber;
                        // The stat may be an int or a float; any other boxed type makes the float
                        // cast throw.
                        if(retrieved is int)
                        {
                            asNumber = (int)retrieved;
                        }
                        else
                        {
                            asNumber = (float)retrieved;
                        }

                        asNumber /= itemCount;



                        valueToSet += asNumber / spawnPattern.Frequency;
                    }
                }
            }
        }


        #endregion
    }
}
