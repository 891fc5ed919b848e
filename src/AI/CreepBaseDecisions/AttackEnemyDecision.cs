/*
 * Lets a creep choose to attack an enemy creep. ConditionsAreMet first keeps the target cached on
 * the parent for this frame if that creep is still alive, attackable, in range and not behind the
 * parent. Failing that, it falls back to the closest attackable enemy and caches it as the new
 * target. DoAction passes the chosen creep to the creep's AttackEnemyAction, reusing the
 * registered instance when there is one.
 */
using NewBaron.Actions.CreepBaseActions;
using NewBaron.Entities.GameScreen;

namespace NewBaron.AI.CreepBaseDecisions
{
    public class AttackEnemyDecision : IDecision
    {
        private readonly CreepBase _parent;
        private CreepBase _creepBeingAttacked;



        public AttackEnemyDecision(CreepBase parent)
        {
            _parent = parent;
        }

        public bool ConditionsAreMet()
        {
            if (!_parent.CanAttack())
            {
                return false;
            }

            // give enemy an extra size multiplier disadvantage
            var distanceFromCenter = _parent.X;
            // Range is measured from the creep's leading edge, so enlarged creeps reach farther in
            // the direction they face. For example, SizeMultiplier 1.5 facing right adds 0.5 ×
            // DefaultRadius to X, and facing left subtracts it; at SizeMultiplier 1 the offset is
            // zero.
            if (_parent.Direction == Direction.Right)
            {
                distanceFromCenter += (_parent.SizeMultiplier - 1f) * CreepBase.DefaultRadius;
            }
            else
            {
                distanceFromCenter -= (_parent.SizeMultiplier - 1f) * CreepBase.DefaultRadius;
            }
            _creepBeingAttacked = _parent.TargetCreepThisFrame;

            if (_creepBeingAttacked != null &&
                !_creepBeingAttacked.IsDead &&
                _creepBeingAttacked.CanBeAttacked() &&
                _creepBeingAttacked.IsInRange(distanceFromCenter, _parent.AttackRange) &&
                !_parent.IsOtherCreepBehindThis(_creepBeingAttacked))
            {
                return true;
            }

            var creep = _parent.ClosestAttackableEnemyCreep();

            if (creep == null)
            {
                return false;
            }

            if (creep.IsInRange(distanceFromCenter, _parent.AttackRange))
            {
                _creepBeingAttacked = creep;
                _parent.TargetCreepThisFrame = _creepBeingAttacked;
                return true;
            }

            // Clearing the cache makes the next check go straight to searching for the closest
            // enemy.
            _parent.TargetCreepThisFrame = null;
            return false;
        }

        public void DoAction()
        {
            var action = (AttackEnemyAction)
                (_parent.ActionManager.GetAction("AttackEnemyAction") ?? new AttackEnemyAction(_parent));


            action.CreepBeingAttacked = _creepBeingAttacked;
            _parent.ActionManager.SetAction("AttackEnemyAction", action);
        }
    }
}
