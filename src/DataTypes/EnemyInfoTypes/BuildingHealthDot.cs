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
    /// Over-time heal or damage whose Amount is per second; its own timer always decides when it
    /// ends, whatever the source.
    /// </summary>
    public class BuildingHealthDot : CreepAbility
    {
        #region Fields

        public float Amount;

        /// <summary>
        /// Number of seconds that the DOT lasts before it goes away.
        /// Set to float.PositiveInfinity to keep healing forever.
        /// </summary>
        public float SecondsLasting;

        public CreepTargetType TargetType;

        public bool Stacks;

        #endregion

        #region Methods

        public override bool GetIsFinished(double timeAlive)
        {
            return timeAlive > SecondsLasting;
        }

        public override void OnAttack(CreepBase attacker, BuildingBase victim, float baseDamage, ref float modification)
        {
            // When Stacks is true the same instance is added to the building on every attack;
            // otherwise only once.
            var shouldApplyToTarget = Stacks || !victim.HasAbilityOnThis(this);

            if(shouldApplyToTarget)
            {
                victim.AddAbilityToThis(this);
            }
        }

        public override void OnTimedApplyToTarget(BuildingBase whoToApplyTo)
        {
            // Amount is scaled by frame length, so -6 over a 0.25 second frame deals 1.5.
            if (Amount > 0)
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
