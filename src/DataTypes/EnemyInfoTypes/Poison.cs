/*
 * Damages the owner Amount per second, credited to AbilitySource, until Duration seconds have
 * passed; at 60 frames a second, Amount 6 deals 0.1 per frame.
 */
using FlatRedBall;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class Poison : CreepAbility
    {
        public float Amount;
        public double Duration;

        public override void OnTimedApplyToOwner(Entities.GameScreen.CreepBase abilityOwner)
        {
            abilityOwner.TakeDamage(Amount * TimeManager.SecondDifference, this.AbilitySource);
        }

        public override bool GetIsFinished(double timeAlive)
        {
            return timeAlive > Duration;
        }
    }
}
