using NewBaron.Actions;
using NewBaron.Entities.GameScreen;

namespace NewBaron.AI.CreepBaseDecisions
{
    /// <summary>
    /// One attack on BuildingBeingAttacked, timed like AttackEnemyAction: the strike lands on the
    /// attack chain's damage frame and the action finishes when the chain has played through. A
    /// building already destroyed by the damage frame is not struck.
    /// </summary>
    public class AttackBuildingAction : IAction
    {
        #region Fields

        private readonly CreepBase mParent;
        private bool mHasStruck;
        private bool mIsFinished;
        // The sprite's cycle flags on the frame the attack starts belong to the chain before it.
        private bool mIsStarting;

        #endregion

        #region Properties

        public BuildingBase BuildingBeingAttacked { get; set; }

        #endregion

        #region Methods

        public AttackBuildingAction(CreepBase parent)
        {
            mParent = parent;
        }

        public void Initialize()
        {
            mHasStruck = false;
            mIsFinished = false;
            mIsStarting = true;
            mParent.XVelocity = 0;
            mParent.BeginAttack();
        }

        public bool Execute()
        {
            mParent.XVelocity = 0;

            if (mIsStarting)
            {
                mIsStarting = false;
                return false;
            }

            var sprite = mParent.MainSprite;
            bool chainHasEnded = sprite.JustCycled || !sprite.Animate;

            if (!mHasStruck &&
                (chainHasEnded || sprite.TimeIntoAnimation >= mParent.DamageTimeIntoAnimation))
            {
                if (BuildingBeingAttacked.CurrentHealth <= 0)
                {
                    mIsFinished = true;
                }
                else
                {
                    mParent.PerformAttackOn(BuildingBeingAttacked);
                    mHasStruck = true;
                }
            }

            if (mHasStruck && chainHasEnded)
            {
                mIsFinished = true;
            }

            return mIsFinished;
        }

        public void Cleanup()
        {
        }

        public bool IsFinished()
        {
            return mIsFinished;
        }

        #endregion
    }
}
