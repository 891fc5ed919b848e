/*
 * Each attack by the owner attaches this ability to the struck building, which then loses 4 health
 * per second, scaled by frame time and credited to AbilitySource, until the ability finishes.
 */
using FlatRedBall;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class BuildingDeath : CreepAbility
    {
        public float Damage = 6;
        public override bool GetIsFinished(double timeAlive)
        {
            // Finishes once timeAlive exceeds the Damage field, six by default.
            return timeAlive > Damage;
        }
        public override void OnAttack(Entities.GameScreen.CreepBase attacker, Entities.GameScreen.BuildingBase victim, float baseDamage, ref float modification)
        {
            victim.AddAbilityToThis(this);

        }

        public override void OnTimedApplyToTarget(Entities.GameScreen.BuildingBase whoToApplyTo)
        {
            whoToApplyTo.TakeDamage(TimeManager.SecondDifference * 4, this.AbilitySource);
        }
    }
}
