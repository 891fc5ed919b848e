using NewBaron.Entities.GameScreen;

namespace NewBaron.Actions.CreepBaseActions
{
    /// <summary>
    /// Walks the creep forward, the way it faces, until an enemy creep or enemy building is
    /// within its attack range; range is measured as MoveIntoRangeDecision measures it.
    /// </summary>
    public class WalkIntoRangeAction : IAction
    {
        private readonly CreepBase mCreep;
        private bool mIsFinished;

        public WalkIntoRangeAction(CreepBase creep)
        {
            mCreep = creep;
        }

        public void Initialize()
        {
            mIsFinished = false;
            mCreep.AnimationState = AnimationState.Walk;
        }

        public bool Execute()
        {
            mIsFinished = IsTargetInRange();

            if (mIsFinished)
            {
                mCreep.XVelocity = 0;
            }
            else
            {
                // Set every frame: the speed changes with abilities, and a landing after a launch
                // leaves the launch velocity behind.
                if (mCreep.Direction == Direction.Right)
                {
                    mCreep.XVelocity = mCreep.WalkSpeed;
                }
                else
                {
                    mCreep.XVelocity = -mCreep.WalkSpeed;
                }
            }

            return mIsFinished;
        }

        public void Cleanup()
        {
            mCreep.XVelocity = 0;
            mCreep.AnimationState = AnimationState.Idle;
        }

        public bool IsFinished()
        {
            return mIsFinished;
        }

        private bool IsTargetInRange()
        {
            var creep = mCreep.ClosestAttackableEnemyCreep();
            if (creep != null && creep.IsInRange(mCreep.X, mCreep.AttackRange))
            {
                return true;
            }

            var building = mCreep.ClosestEnemyBuilding();
            return building != null && building.IsInRange(mCreep.X, mCreep.AttackRange);
        }
    }
}
