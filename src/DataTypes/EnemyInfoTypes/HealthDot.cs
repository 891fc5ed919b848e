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
    /// <summary>
    /// Heal or damage over time applied each frame, scaled by frame length so Amount is per second:
    /// 4 over a 0.5 second frame heals 2.
    /// </summary>
    public class HealthDot : CreepAbility
    {
        #region Fields

        /// <summary>
        /// Amount to heal per second, or damage per second if negative.
        /// </summary>
        public float Amount;

        public bool Stacks = false;

        /// <summary>
        /// Number of seconds that the DOT lasts before it goes away.
        /// Set to float.PositiveInfinity to keep healing forever.
        /// </summary>
        public float SecondsLasting = float.PositiveInfinity;

        #endregion

        #region Methods

        public override bool GetIsFinished(double timeAlive)
        {
            // Without a source the dot ends on its own timer; with a source the base class
            // decides.
            if(AbilitySource == null)
            {
                return timeAlive > SecondsLasting;
            }

            return base.GetIsFinished(timeAlive);
        }

        public override void OnTimedApplyToTarget(CreepBase whoToApplyTo)
        {
            // An Amount of exactly zero goes to the damage branch and deals zero damage.
            if(Amount > 0)
            {
                whoToApplyTo.ReceiveHealing(Amount * FlatRedBall.TimeManager.SecondDifference);
            }
            else
            {
                whoToApplyTo.TakeDamage(-Amount * FlatRedBall.TimeManager.SecondDifference, AbilitySource);
            }
        }

        #endregion
    }
}
