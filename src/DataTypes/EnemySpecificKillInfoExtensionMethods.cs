/*
 * Finds the first kill record whose EnemyType equals the given name, or the default when none
 * match.
 */
using System.Collections.Generic;
using System.Linq;

namespace NewBaron.DataTypes
{
    public static class EnemySpecificKillInfoExtensionMethods
    {
        public static EnemySpecificKillInfo Get(this List<EnemySpecificKillInfo> unitsKilled, string enemyName)
        {
            return unitsKilled.FirstOrDefault(item => item.EnemyType == enemyName);
        }
    }
}
