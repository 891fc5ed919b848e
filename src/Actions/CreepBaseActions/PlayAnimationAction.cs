using NewBaron.Entities.GameScreen;

namespace NewBaron.Actions.CreepBaseActions
{
    /// <summary>
    /// Stands CreepBase still and plays the chain AnimationToPlay. With a NumberOfTimesToPlay
    /// above zero the action finishes once the chain has played that many times, holding its last
    /// frame; otherwise the chain loops until another action replaces this one.
    /// </summary>
    public class PlayAnimationAction : IAction
    {
        #region Fields

        private int mTimesPlayed;
        // The sprite's cycle flag on the frame the chain is set belongs to the chain before it.
        private bool mIsStarting;

        #endregion

        #region Properties

        public CreepBase CreepBase { get; set; }

        public string AnimationToPlay { get; set; }

        public int NumberOfTimesToPlay { get; set; }

        #endregion

        #region Methods

        public void Initialize()
        {
            mTimesPlayed = 0;
            mIsStarting = true;

            CreepBase.XVelocity = 0;
            // Idle is the one state in which the creep leaves its sprite's animation alone.
            CreepBase.AnimationState = AnimationState.Idle;

            var sprite = CreepBase.MainSprite;
            sprite.Animate = true;
            sprite.CurrentChainName = AnimationToPlay;
            sprite.TimeIntoAnimation = 0;
            CreepBase.AdjustOffsetAfterSettingAnimationFromScript();
        }

        public bool Execute()
        {
            CreepBase.XVelocity = 0;

            var sprite = CreepBase.MainSprite;

            if (mIsStarting)
            {
                mIsStarting = false;
            }
            else if (sprite.JustCycled)
            {
                mTimesPlayed++;

                if (IsFinished())
                {
                    sprite.Animate = false;
                    sprite.CurrentFrameIndex = sprite.CurrentChain.Count - 1;
                    CreepBase.AdjustOffsetAfterSettingAnimationFromScript();
                }
            }

            return IsFinished();
        }

        public void Cleanup()
        {
        }

        public bool IsFinished()
        {
            return NumberOfTimesToPlay > 0 && mTimesPlayed >= NumberOfTimesToPlay;
        }

        #endregion
    }
}
