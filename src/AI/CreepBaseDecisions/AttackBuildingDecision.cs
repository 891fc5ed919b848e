    /*
     * Lets a creep choose to attack an enemy building. ConditionsAreMet takes the closest enemy
     * building and, when it is within attack range of the creep's X, stores it. DoAction then
     * gives that building to the creep's AttackBuildingAction, reusing the one already registered
     * under that key or creating one, so it needs a true ConditionsAreMet call just before it.
     */
    using NewBaron.Actions.CreepBaseActions;
    using NewBaron.Entities.GameScreen;

    namespace NewBaron.AI.CreepBaseDecisions
{
    public class AttackBuildingDecision : IDecision
    {
        private readonly CreepBase _parent;
        /// <summary>
        /// Set only when ConditionsAreMet returns true; otherwise it keeps the last building
        /// chosen.
        /// </summary>
        private BuildingBase _buildingBeingAttacked;

        public AttackBuildingDecision(CreepBase parent)
        {
            _parent = parent;
        }

        public bool ConditionsAreMet()
        {
            if (!_parent.CanAttack())
            {
                return false;
            }

            var building = _parent.ClosestEnemyBuilding();

            if (building == null)
            {
                return false;
            }

            if (building.IsInRange(_parent.X, _parent.AttackRange))
            {
                _buildingBeingAttacked = building;
                return true;
            }

            return false;
        }

        public void DoAction()
        {
            var action = (AttackBuildingAction) 
                (_parent.ActionManager.GetAction("AttackBuildingAction") ?? new AttackBuildingAction(_parent));

            action.BuildingBeingAttacked = _buildingBeingAttacked;
            _parent.ActionManager.SetAction("AttackBuildingAction", action);
        }
    }
}
