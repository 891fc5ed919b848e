using NewBaron.Entities.GameScreen;

namespace NewBaron.Actions.CreepBaseActions
{
    /// <summary>
    /// Walks CreepBase to TargetX, facing the way it goes, and stops on it: the creep is placed
    /// exactly on TargetX once it reaches or passes it, and stands idle.
    /// </summary>
    public class WalkToAction : IAction
    {
        #region Fields

        private bool mIsFinished;
        private float mSign;

        #endregion

        #region Properties

        public CreepBase CreepBase { get; set; }

        public float TargetX { get; set; }

        /// <summary>
        /// The animation played on the way.
        /// </summary>
        protected virtual AnimationState MovingAnimationState
        {
            get { return AnimationState.Walk; }
        }

        /// <summary>
        /// Units per second.
        /// </summary>
        protected virtual float Speed
        {
            get { return CreepBase.WalkSpeed; }
        }

        #endregion

        #region Methods

        public void Initialize()
        {
            mIsFinished = false;

            if (TargetX >= CreepBase.X)
            {
                mSign = 1;
                CreepBase.Direction = Direction.Right;
            }
            else
            {
                mSign = -1;
                CreepBase.Direction = Direction.Left;
            }

            CreepBase.AnimationState = MovingAnimationState;
        }

        public bool Execute()
        {
            bool hasArrived = (mSign > 0 && CreepBase.X >= TargetX) ||
                (mSign < 0 && CreepBase.X <= TargetX);

            if (hasArrived)
            {
                CreepBase.X = TargetX;
                CreepBase.XVelocity = 0;
                mIsFinished = true;
            }
            else
            {
                CreepBase.XVelocity = mSign * Speed;
            }

            return mIsFinished;
        }

        public void Cleanup()
        {
            CreepBase.XVelocity = 0;
            CreepBase.AnimationState = AnimationState.Idle;
        }

        public bool IsFinished()
        {
            return mIsFinished;
        }

        #endregion
    }
}
