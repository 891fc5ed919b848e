/*
 * Decides color matchups between creeps. IsColorWeakAgainst holds the rule for the five color
 * names. The two extension methods read each creep's EnemyInfo.Color and pass it in, treating a
 * null creep as neither weak nor strong.
 */
using System;
using NewBaron.Entities.GameScreen;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public static class ColorMethods
    {
        public static bool IsColorWeakAgainst(string color, string otherColor)
        {
            // Each color is weak against exactly two others, for example "Black" only against
            // "White" and "Blue". otherColor is not checked, so an unknown second color simply
            // yields false.
            switch (color)
            {
                case "Black":
                    return otherColor == "White" || otherColor == "Blue";
                case "Blue":
                    return otherColor == "Green" || otherColor == "White";
                case "Green":
                    return otherColor == "Black" || otherColor == "Red";
                case "Red":
                    return otherColor == "Blue" || otherColor == "Black";
                case "White":
                    return otherColor == "Red" || otherColor == "Green";
            }
            // Reached for any first color outside the five cases, null included.
            throw new Exception("You passed an unexpected color:" + color);
        }

        public static bool IsWeakAgainst(this CreepBase enemy, CreepBase enemyToCheckAgainst)
        {
            if (enemy == null || enemyToCheckAgainst == null)
            {
                return false;
            }
            else
            {
               return IsColorWeakAgainst(enemy.EnemyInfo.Color, enemyToCheckAgainst.EnemyInfo.Color);
            }
        }

        public static bool IsStrongAgainst(this CreepBase enemy, CreepBase enemyToCheckAgainst)
        {
            if (enemy == null || enemyToCheckAgainst == null)
            {
                return false;
            }

            // special:
            if (enemy.EnemyInfo.Color == enemyToCheckAgainst.EnemyInfo.Color)
            {
                return false;
            }

            // Strong means a different color that is not a weakness: Black against Red gives true,
            // Black against Blue gives false, and Black against Black is false via the check
            // above.
            return !IsColorWeakAgainst(enemy.EnemyInfo.Color, enemyToCheckAgainst.EnemyInfo.Color);
        }
    }
}
