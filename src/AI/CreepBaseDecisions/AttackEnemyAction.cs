using NewBaron.Actions;
using NewBaron.Entities.GameScreen;

namespace NewBaron.AI.CreepBaseDecisions
{
    /// <summary>
    /// One attack on CreepBeingAttacked: the creep stands and plays its attack chain, strikes
    /// when the chain reaches the damage frame (CreepBase.DamageTimeIntoAnimation), and the
    /// action finishes once the chain has played through. A target that is dead by the damage
    /// frame is not struck, and the action ends there, leaving the cooldown unspent.
    /// </summary>
    public class AttackEnemyAction : IAction
    {
        #region Fields

        private readonly CreepBase mParent;
        private bool mHasStruck;
        private bool mIsFinished;
        // The sprite's cycle flags on the frame the attack starts belong to the chain before it.
        private bool mIsStarting;

        #endregion

        #region Properties

        public CreepBase CreepBeingAttacked { get; set; }

        #endregion

        #region Methods

        public AttackEnemyAction(CreepBase parent)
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
            // Held every frame: a landing after a launch leaves the launch velocity behind.
            mParent.XVelocity = 0;

            if (mIsStarting)
            {
                mIsStarting = false;
                return false;
            }

            var sprite = mParent.MainSprite;
            // The creep stops the attack chain once it has cycled.
            bool chainHasEnded = sprite.JustCycled || !sprite.Animate;

            if (!mHasStruck &&
                (chainHasEnded || sprite.TimeIntoAnimation >= mParent.DamageTimeIntoAnimation))
            {
                if (CreepBeingAttacked.IsDead || !CreepBeingAttacked.CanBeAttacked())
                {
                    mIsFinished = true;
                }
                else
                {
                    mParent.PerformAttackOn(CreepBeingAttacked);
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
