using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using NewBaron.DataTypes;
using NewBaron.Entities.GameScreen;

namespace NewBaron.Abilities
{
    /// <summary>
    /// One cast of a player ability (AbilityInfo), placed on a creep or on the ground at Position.
    /// BaseDamage is damage when positive and healing when negative. An ability with no Duration
    /// acts once on each creep it is applied to; one with a Duration acts continuously for that
    /// many seconds, BaseDamage then being an amount per second. The screen decides which creeps
    /// it is applied to; Collision holds the radius it reaches (zero for one placed on a creep
    /// that acts on that creep alone).
    /// </summary>
    public class RuntimeAbility
    {
        #region Fields

        /// <summary>
        /// A ground ability's place; one on a creep follows its Parent.
        /// </summary>
        public Vector3 Position;

        // Creeps an ability without Duration has already acted on.
        private readonly List<CreepBase> mCreepsAppliedTo = new List<CreepBase>();

        private bool mIsDestroyed;

        #endregion

        #region Properties

        public AbilityInfo AbilityInfo { get; private set; }

        /// <summary>
        /// The creep the ability was placed on, or null for an ability on the ground.
        /// </summary>
        public PositionedObject Parent { get; set; }

        public Circle Collision { get; private set; }

        /// <summary>
        /// The pause-adjusted screen time of the cast.
        /// </summary>
        public double TimeCreated { get; private set; }

        public bool IsFinished
        {
            get
            {
                return mIsDestroyed ||
                    ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(TimeCreated) >= AbilityInfo.Duration;
            }
        }

        private bool IsInstantaneous
        {
            get { return AbilityInfo.Duration == 0; }
        }

        #endregion

        #region Constructor

        public RuntimeAbility(string abilityName)
        {
            AbilityInfo = GlobalContent.AbilityInfo[abilityName];

            TimeCreated = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;

            Collision = new Circle();
            Collision.Radius = AbilityInfo.Radius;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when the ability is placed on a creep; one without Duration acts on it now.
        /// </summary>
        public void InitialApplication(CreepBase creep)
        {
            Position = creep.Position;
            Collision.Position = Position;

            if (IsInstantaneous)
            {
                ApplyOnce(creep);
            }
        }

        /// <summary>
        /// Called every frame for each creep the ability reaches.
        /// </summary>
        public void ApplicationActivity(CreepBase creep)
        {
            if (creep.IsDead)
            {
                return;
            }

            if (IsInstantaneous)
            {
                ApplyOnce(creep);
            }
            else if (!IsFinished)
            {
                ApplyAmount(creep, AbilityInfo.BaseDamage * TimeManager.SecondDifference);
            }
        }

        /// <summary>
        /// Called every frame: keeps an ability placed on a creep at the creep's position.
        /// </summary>
        public void UpdateActivity()
        {
            if (Parent != null)
            {
                Position = Parent.Position;
            }
            Collision.Position = Position;
        }

        public void Destroy()
        {
            mIsDestroyed = true;
            mCreepsAppliedTo.Clear();
        }

        private void ApplyOnce(CreepBase creep)
        {
            if (!mCreepsAppliedTo.Contains(creep))
            {
                mCreepsAppliedTo.Add(creep);
                ApplyAmount(creep, AbilityInfo.BaseDamage);
            }
        }

        private static void ApplyAmount(CreepBase creep, float amount)
        {
            if (amount > 0)
            {
                creep.TakeDamage(amount, null);
            }
            else if (amount < 0)
            {
                creep.ReceiveHealing(-amount);
            }
        }

        #endregion
    }
}
