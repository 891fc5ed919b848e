/*
 * Returns a share of the damage dealt as health to the attacker, against both creep and building
 * victims. When the victim's health is already negative, the overkill is removed so only the
 * damage the victim actually absorbed is converted. Attacks on creeps can be limited to victims
 * the attacker is strong against.
 */
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class HealthDrain : CreepAbility
    {
        public float PercentageConverted;
        public float AmountPerKill;
        public bool OnlyAgainstUnitsStrongAgainst = true;

        /// <summary>
        /// Whether this ability does anything when attacking units
        /// </summary>
        public bool WorksOnUnits = true;

        /// <summary>
        /// Whether this ability does anything when attacking buildings
        /// </summary>
        public bool WorksOnBuildings = true;


        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            // Stops when unit draining is off, or when the strong-against restriction is on and
            // the attacker isn't strong against this victim.
            if(!WorksOnUnits || (OnlyAgainstUnitsStrongAgainst && !ColorMethods.IsStrongAgainst(attacker, victim)))
            {
                return;
            }

            float amount = 0;
            if (victim.CurrentHealth < 0)
            {
                // Example: base damage 10 and victim health -4 count as 6; at PercentageConverted
                // 0.5 the attacker gains 3.
                amount = baseDamage + victim.CurrentHealth;
            }
            else
            {
                amount = baseDamage;
            }

            amount *= PercentageConverted;

            attacker.CurrentHealth += amount;

        }

        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseDamage, ref float modification)
        {
            // Building draining has no color check; only WorksOnBuildings gates it.
            if(!WorksOnBuildings)
            {
                return;
            }

            float amount = 0;
            if (victim.CurrentHealth < 0)
            {
                // Same overkill removal as for creeps: damage 10 against a building at -2 health
                // counts as 8.
                amount = baseDamage + victim.CurrentHealth;
            }
            else
            {
                amount = baseDamage;
            }

            amount *= PercentageConverted;

            attacker.CurrentHealth += amount;
        }
    }
}
