using NewBaron.Entities.GameScreen;

namespace NewBaron.Actions.CreepBaseActions
{
    /// <summary>
    /// Like WalkToAction, with the run animation at twice the walking speed.
    /// </summary>
    public class RunToAction : WalkToAction
    {
        private const float RunSpeedMultiplier = 2;

        protected override AnimationState MovingAnimationState
        {
            get { return AnimationState.Run; }
        }

        protected override float Speed
        {
            get { return CreepBase.WalkSpeed * RunSpeedMultiplier; }
        }
    }
}
