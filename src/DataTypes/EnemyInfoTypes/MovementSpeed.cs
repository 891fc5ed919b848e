using FlatRedBall;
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
    /// <summary>
    /// Adds a flat ExtraMovementSpeed to the owner's speed.
    /// </summary>
    public class MovementSpeed : CreepAbility
    {
        public float ExtraMovementSpeed;

        public override float GetSpeedModification(CreepBase owner)
        {
            return ExtraMovementSpeed;
        }
    }
    /// <summary>
    /// Changes speed by a share of the unit's base walk speed; a negative share slows, e.g. base
    /// 100 with -0.3 gives -30.
    /// </summary>
    public class PercentMovementSpeed : CreepAbility
    {
        /// <summary>
        /// Percentage used in the slowing of a unit.
        /// </summary>
        public float PercentageModification;

        public float Duration;

        public override bool GetIsFinished(double timeAlive)
        {
            // Without a source it ends after Duration seconds; with one the base class decides.
            if(AbilitySource == null)
            {
                return timeAlive > Duration;
            }

            return base.GetIsFinished(timeAlive);
        }

        public override float GetSpeedModification(CreepBase owner)
        {
            return owner.EnemyInfo.BaseWalkSpeed * PercentageModification;
        }
    }
}

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Slows the victim on attack, using BonusPercentageModification for victims of either bonus
    /// color.
    /// </summary>
    public class SlowEnemyOnAttack : CreepAbility
    {
        /// <summary>
        /// Percentage used in the slowing of a unit if it is NOT a bonus color.
        /// </summary>
        public float PercentageModification;

        /// <summary>
        /// Percentage used in the slowing of a unit if it IS a bonus color.
        /// </summary>
        public float BonusPercentageModification;

        /// <summary>
        /// The first color that this ability checks the victim against.
        /// </summary>
        public CreepColor BonusColor1 = CreepColor.NoColors;

        /// <summary>
        /// The second color that this ability checks the victim against.
        /// </summary>
        public CreepColor BonusColor2 = CreepColor.NoColors;

        /// <summary>
        /// Duration of slow on victims.
        /// </summary>
        public float SlowDuration;

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            var modificationToUse = PercentageModification;

            if (victim.EnemyInfo.Color == BonusColor1.ToString() || victim.EnemyInfo.Color == BonusColor2.ToString())
            {
                modificationToUse = BonusPercentageModification;
            }

            // Only one slow per victim, keyed by ID; another hit restarts its timer but keeps the
            // first percentage, so a bonus-color slow is not upgraded by a later hit.
            if(!victim.HasAbilityById("SlowEnemyOnAttack"))
            {
                victim.AddAbilityToThis(new PercentMovementSpeed()
                {
                    PercentageModification =modificationToUse,
                    Duration = this.SlowDuration,
                    ID = "SlowEnemyOnAttack"
                });
            }
            else
            {
                var percentMovementSpeedAbility = victim.GetAbilityById("SlowEnemyOnAttack") as PercentMovementSpeed;
                // Restarting TimeCreated extends the slow rather than stacking it.
                percentMovementSpeedAbility.TimeCreated = ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            }
        }
    }
}
