/*
 * On every timed apply, each creep of another team for which the owner's IsInRange passes, using
 * that creep's X and AttackRange, is made to target the owner.
 */
using FlatRedBall.Screens;
using NewBaron.Screens;
using NewBaron.Entities.GameScreen;
using FlatRedBall.Math;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class Taunt : CreepAbility
    {
        public CreepColor TargetColor;

        /// <summary>
        /// Go through all nearby creeps and target them
        /// </summary>
        /// <param name="abilityOwner">The owner of this ability</param>
        public override void OnTimedApplyToOwner(Entities.GameScreen.CreepBase abilityOwner)
        {
            foreach (var creep in abilityOwner.GameScreen.CreepList)
            {
                if (creep != abilityOwner && creep.TeamIndex != abilityOwner.TeamIndex)
                {
                    if (abilityOwner.IsInRange(creep.Position.X, creep.AttackRange))
                    {
                        // The target is set only for this frame, so the taunt holds just while
                        // this keeps running.
                        creep.TargetCreepThisFrame = abilityOwner;
                    }
                }
            }
        }
    }
}
