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
    /// Cuts only damage with no source unit; unit attacks pass through unchanged.
    /// </summary>
    public class AbilityDamageReduction : CreepAbility
    {
        public float PercentToReduce;

        public override void OnTakeDamage(CreepBase owner, CreepBase source, float amount)
        {
            if (owner != null && source == null) //null condition for source is used for building attacks that aren't from creeps.
            {
                // Refunds the share that is reduced, the whole hit at 100%.
                var amountHealed = PercentToReduce == 1 ? amount : amount * this.PercentToReduce;

                owner.CurrentHealth += amountHealed;
            }
        }
    }
}
