/*
 * Revives its owner on death once, using HasBeenRevived. It then attaches a DieAfterXSeconds so
 * the revived creep dies again after Duration seconds of pause-adjusted time.
 */
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using FlatRedBall.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class ReviveOnDeath : CreepAbility
    {
        public double Duration;

        public override void OnOwnerDeath(CreepBase abilityOwner)
        {
            if (!abilityOwner.HasBeenRevived)
            {

                abilityOwner.Revive();

                var dieAfterXSeconds = new DieAfterXSeconds();
                // Assigning Duration starts the countdown from this moment.
                dieAfterXSeconds.Duration = Duration;

                abilityOwner.AddAbilityToThis(dieAfterXSeconds);
            }
        }
    }
}
