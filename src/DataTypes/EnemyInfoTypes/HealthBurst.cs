/*
 * Replaces the modification of a creep-on-creep attack with minus Amount, discarding whatever
 * earlier abilities put there.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class HealthBurst : CreepAbility
    {
        #region Fields

        /// <summary>
        /// Amount to heal, or damage if negative.
        /// </summary>
        public float Amount;

        #endregion

        #region Methods

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            // Example: Amount 10 gives a modification of -10, and Amount -4 gives +4.
            modification = -Amount;
        }
        #endregion
    }
}
