/*
 * Kills its owner once a deadline measured in pause-adjusted screen time has passed. The
 * constructor sets Expiration to the current time plus the still-zero duration. Assigning Duration
 * later resets the deadline from the moment of assignment. Each timed apply to the owner checks
 * the deadline and sets health to -10000 once it has passed.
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
    public class DieAfterXSeconds : CreepAbility
    {
        #region Fields



        private double mDuration;
        public double Duration
        {
            get { return mDuration; }
            set
            {
                mDuration = value;
                // The deadline counts from when Duration is set, not from when the ability was
                // created.
                Expiration = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime + Duration;
            }
        }

        public double Expiration;

        #endregion

        #region Initialization

        public DieAfterXSeconds()
        {
            // Duration is still 0 here, so an instance whose Duration is never assigned is already
            // expired.
            Expiration = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime + Duration;
        }

        #endregion

        public override void OnTimedApplyToOwner(CreepBase abilityOwner)
        {
            if(GetIsFinished())
            {
                abilityOwner.CurrentHealth = -10000;
            }
        }

        public bool GetIsFinished()
        {
            // Uses <= so the owner dies on the first check at or after the deadline.
            return Expiration <= ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
        }


    }
}
