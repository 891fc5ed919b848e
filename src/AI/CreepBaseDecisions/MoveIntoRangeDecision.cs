/*
 * Fallback that makes a creep walk when nothing is within reach. ConditionsAreMet is true unless
 * the closest attackable enemy creep or the closest enemy building is in attack range of the
 * creep's X. DoAction then registers a WalkIntoRangeAction under the WalkAction key, keeping any
 * action already stored there.
 */
using NewBaron.Actions;
using NewBaron.Actions.CreepBaseActions;
using NewBaron.Entities.GameScreen;

namespace NewBaron.AI.CreepBaseDecisions {
    public class MoveIntoRangeDecision : IDecision {

        private readonly CreepBase _parent;

        public MoveIntoRangeDecision(CreepBase parent) {
            _parent = parent;
        }

		public bool ConditionsAreMet()
		{
		    var creep = _parent.ClosestAttackableEnemyCreep();
		    if (creep != null && creep.IsInRange(_parent.X, _parent.AttackRange))
		    {
                return false;
		    }

            // see if building is attackable...
		    var building = _parent.ClosestEnemyBuilding();
		    if (building != null && building.IsInRange(_parent.X, _parent.AttackRange))
		    {
                return false;
		    }

			return true;
		}

        public void DoAction()
        {
            IAction action = _parent.ActionManager.GetAction("WalkAction");

            if (action == null)
            {
                action = new WalkIntoRangeAction(_parent);
            }

            _parent.ActionManager.SetAction("WalkAction", action);
        }
	}
}
