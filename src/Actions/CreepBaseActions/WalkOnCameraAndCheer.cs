using NewBaron.Entities.GameScreen;

namespace NewBaron.Actions.CreepBaseActions
{
    /// <summary>
    /// Walks CreepBase right from wherever it starts (the end-of-level Baron starts just off the
    /// camera's left edge) until it stands a fifth of the view into the camera, then celebrates
    /// if Won and is upset otherwise, looping that animation; the action never finishes.
    /// </summary>
    public class WalkOnCameraAndCheer : IAction
    {
        #region Fields

        private const float ShareOfViewToWalkIn = .2f;

        private bool mHasArrived;

        #endregion

        #region Properties

        public CreepBase CreepBase { get; set; }

        public bool Won { get; set; }

        #endregion

        #region Methods

        public void Initialize()
        {
            mHasArrived = false;
            CreepBase.Direction = Direction.Right;
            CreepBase.AnimationState = AnimationState.Walk;
        }

        public bool Execute()
        {
            if (!mHasArrived)
            {
                var camera = FlatRedBall.Camera.Main;
                float left = camera.AbsoluteLeftXEdgeAt(0);
                float targetX = left + (camera.AbsoluteRightXEdgeAt(0) - left) * ShareOfViewToWalkIn;

                if (CreepBase.X >= targetX)
                {
                    mHasArrived = true;
                    CreepBase.XVelocity = 0;
                    CreepBase.X = targetX;

                    // Idle keeps the creep's own animation logic off the sprite.
                    CreepBase.AnimationState = AnimationState.Idle;
                    CreepBase.MainSprite.CurrentChainName = Won ? "CelebrateRight" : "UpsetRight";
                    CreepBase.MainSprite.Animate = true;
                    CreepBase.AdjustOffsetAfterSettingAnimationFromScript();
                }
                else
                {
                    CreepBase.XVelocity = CreepBase.WalkSpeed;
                }
            }

            return false;
        }

        public void Cleanup()
        {
            CreepBase.XVelocity = 0;
        }

        public bool IsFinished()
        {
            return false;
        }

        #endregion
    }
}
