/*
 * Runs the catapult's life cycle from its animation cycles. The Activating animation becomes Idle
 * after one cycle. While Idle, the catapult launches a colliding creep, switches to
 * PerformingLaunch and plays the spring sound. After idling past Duration it moves toward Dead.
 * When the launch animation ends, it becomes Dead and destroys itself a second later.
 */
using Microsoft.Xna.Framework;
using FlatRedBall.Math.Geometry;

namespace NewBaron.Entities.GameScreen
{
	public partial class Catapult
	{
		private void CustomInitialize()
		{
            CurrentState = Catapult.VariableState.Activating;
			ExtraLaunchDistance = 0;
        }

		private void CustomActivity()
		{
            SpriteCycleActivity();
            LaunchActivity();
            DeadActivity();
        }

        private void LaunchActivity()
        {
            if(CurrentState == VariableState.Idle)
            {
                CreepBase creep;

                bool collision = CollisionActivity(out creep);

                // Only creeps that are not moving upward, with YVelocity zero or below, get
                // launched.
                if (collision && creep != null && creep.YVelocity <= 0)
                {
                    creep.Launch(LaunchDistance + ExtraLaunchDistance);
                    CurrentState = VariableState.PerformingLaunch;
                    SpringExpandEvent(null, null);
                }
            }
        }

        private void DeadActivity()
        {
        }
        
        private void CustomDestroy()
		{
		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}

        private void SpriteCycleActivity()
        {
            if (SpriteObject.JustCycled)
            {
                switch (CurrentState)
                {
                    case VariableState.Activating:
                        CurrentState = VariableState.Idle;
                        // Stored in pause-adjusted time, so time spent paused does not count
                        // toward Duration.
                        mTimeIdleStarted = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                        break;
                    case VariableState.Idle:
                        if (FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mTimeIdleStarted) > Duration)
                        {
                            // Checked at each Idle cycle end, so Dead is set InterpolateToDeadTime
                            // seconds after the first cycle end past Duration.
                            this.InterpolateToState(VariableState.Dead, InterpolateToDeadTime);
                        }
                        break;
                    case VariableState.PerformingLaunch:
                        if (SpriteObject.JustCycled)
                        {
                            FlatRedBall.Instructions.DelegateInstruction instruction = new FlatRedBall.Instructions.DelegateInstruction(Destroy);
                            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + 1;
                            // Leaving PerformingLaunch right away keeps later cycles from queuing
                            // another Destroy.
                            CurrentState = VariableState.Dead;
                            this.Instructions.Add(instruction);
                        }
                        break;
                }
            }
        }
    }
}
