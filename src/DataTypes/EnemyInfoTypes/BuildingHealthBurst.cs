/*
 * Turns a creep's attack on a building into a fixed adjustment: the modification passed by
 * reference is overwritten with minus Amount, replacing whatever earlier abilities placed there.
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
    public class BuildingHealthBurst : CreepAbility
    {
        #region Fields

        /// <summary>
        /// Amount to heal, or damage if negative.
        /// </summary>
        public float Amount;

        public CreepTargetType TargetType;

        #endregion

        #region Methods

        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseDamage, ref float modification)
        {
            // Example: Amount 5 yields a modification of -5, and Amount -3 yields +3.
            modification = -Amount;
        }
        #endregion
    }
}
