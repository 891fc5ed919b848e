using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// On attack, replaces the damage modification with -Amount (minus ExtraDamageToEnemyColors
    /// more against weak victims) and applies Amount to nearby units through HealNearby.
    /// </summary>
    public class AOEHealthBurst : CreepAbility
    {
        public float Amount;
        public float ExtraDamageToEnemyColors;

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            modification = -Amount;

            if(ColorMethods.IsWeakAgainst(victim, attacker))
            {
                modification -= ExtraDamageToEnemyColors;
            }

            // victim is excluded because it's being modified by this call. We need to exclude the creep who's attacking us too because they're also getting modified
            HealNearby(attacker, victim, Radius, Amount, ExtraDamageToEnemyColors, CreepTargetType.Enemy);
        }

        /// <summary>
        /// Heals "nearby" creeps based on coordinates from unitToHealAround
        /// </summary>
        /// <param name="attacker">Owner of the ability</param>
        /// <param name="unitToHealAroundExclusive">Unit to exclude from the healing, and to base coordinates on</param>
        /// <param name="radius">Radius of the healing effect</param>
        /// <param name="amount">Amount of healing, if negative it will damage the enemies</param>
        /// <param name="bonusAmount">Extra amount of healing if the source has a matching color to the unit</param>
        public static void HealNearby(CreepBase attacker, CreepBase unitToHealAroundExclusive, float radius, float amount, float bonusAmount, CreepTargetType targetType)
        {
            // ListToFill is shared, so it is cleared before each query to drop results from
            // earlier calls.
            ListToFill.Clear();
            if (amount > 0)
            {
                attacker.GetAllCreepsWithinRangeOfThis(radius, ListToFill,
                    targetType: targetType);

                for (int i = 0; i < ListToFill.Count; i++)
                {
                    var creep = ListToFill[i];
                    if (creep != unitToHealAroundExclusive)
                    {
                        creep.ReceiveHealing(amount);
                    }
                }
            }
            else
            {
                // When the center is another unit, the search runs around it with the inverted
                // target type, which finds units on the opposite side from that unit.
                if (unitToHealAroundExclusive != attacker)
                {
                    unitToHealAroundExclusive.GetAllCreepsWithinRangeOfThis(radius, ListToFill,
                        targetType: targetType.ToInverted());
                }
                else
                {
                    attacker.GetAllCreepsWithinRangeOfThis(radius, ListToFill,
                        targetType: targetType);
                }

                for (int i = 0; i < ListToFill.Count; i++)
                {
                    var creep = ListToFill[i];
                    if (creep != unitToHealAroundExclusive)
                    {
                        creep.TakeDamage(-amount, attacker);
                        // Weak-colored units take a second hit of -bonusAmount on top of the base
                        // damage, e.g. amount -5 and bonusAmount 3 give 5 then -3.
                        if (ColorMethods.IsWeakAgainst(creep, attacker))
                        {
                            creep.TakeDamage(-bonusAmount, attacker);

                        }
                    }
                }
            }
        }
    }
}
