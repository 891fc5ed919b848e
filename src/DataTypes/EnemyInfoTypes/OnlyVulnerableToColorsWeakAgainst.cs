/*
 * Refunds the full damage of any creep hit unless the attacker is strong against the owner, so
 * only strong attackers' damage sticks. Hits without a source creep, such as building attacks, are
 * not refunded.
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
    public class OnlyVulnerableToColorsWeakAgainst : CreepAbility
    {
        public override void OnTakeDamage(CreepBase owner, CreepBase source, float amount)
        {
            if(owner != null && source != null) //null condition for source is used for building attacks that aren't from creeps.
            {
                if(!ColorMethods.IsStrongAgainst(source, owner))
                {
                    // Adds back the whole amount, so the hit changes nothing.
                    owner.CurrentHealth += amount;
                }
            }
        }
    }
}
