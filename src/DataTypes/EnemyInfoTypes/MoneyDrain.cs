/*
 * Converts attacks by creeps not on team 1 into changes to the player's saved money. Against
 * creeps, it scales the damage actually absorbed (overkill removed) by PercentageConverted, adds
 * FixedAmountPerAttack, and clamps a loss so money stops at zero. Against buildings it adds only
 * the scaled amount, with no fixed part and no clamp. Each drain shows a rising money icon whose
 * variant depends on the sign.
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
    public class MoneyDrain : CreepAbility
    {
        public int FixedAmountPerAttack;
        public float PercentageConverted;
        public float AmountPerKill;
        /// <summary>
        /// Whether this ability does anything when attacking units
        /// </summary>
        public bool WorksOnUnits = true;

        /// <summary>
        /// Whether this ability does anything when attacking buildings
        /// </summary>
        public bool WorksOnBuildings = true;

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseAmount, ref float modification)
        {
            // Team-1 attackers and disabled unit draining leave money untouched.
            if(!WorksOnUnits || attacker.TeamIndex == 1)
            {
                return;
            }

            float amount = 0;
            if (victim.CurrentHealth < 0)
            {
                // Example: base 8 against victim health -2 counts as 6; at 0.5 with a fixed 1 the
                // amount is 4.
                amount = baseAmount + victim.CurrentHealth;
            }
            else
            {
                amount = baseAmount;
            }

            amount *= PercentageConverted;
            amount += FixedAmountPerAttack;


            // Example: money 3 and an amount of -5 set money to 0 rather than -2.
            if(amount < 0 && GlobalData.ProfileManager.PlayerSave.InGameData.Money + amount < 0)
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Money = 0;
            }
            else
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Money += amount;
            }
            // The icon follows the computed amount even when the clamp applied a smaller loss.
            ShowIcon(attacker, amount);

            if(GlobalData.ProfileManager.PlayerSave.InGameData.Money == 0)
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Money = 0;
            }

        }

        private static void ShowIcon(CreepBase attacker, float winnings)
        {
            // A gain shows the add icon; zero and losses show the subtract icon.
            if (winnings > 0)
            {
                attacker.GameScreen.ShowRisingIcon(attacker, IconWithNumber.VariableState.MoneySubscript);
            }
            else
            {
                attacker.GameScreen.ShowRisingIcon(attacker, IconWithNumber.VariableState.MoneySubscriptSubtract);
            }
        }

        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseAmount, ref float modification)
        {
            if (!WorksOnBuildings || attacker.TeamIndex == 1)
            {
                return;
            }

            float amount = 0;
            if (victim.CurrentHealth < 0)
            {
                amount = baseAmount + victim.CurrentHealth;
            }
            else
            {
                amount = baseAmount ;
            }

            // The building path adds neither FixedAmountPerAttack nor the zero floor used for
            // creeps.
            amount *= PercentageConverted;
            GlobalData.ProfileManager.PlayerSave.InGameData.Money += amount;

            ShowIcon(attacker, amount);

        }
    }
}
