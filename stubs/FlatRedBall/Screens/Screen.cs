// Stand-in for the FlatRedBall engine: the base of the game's screens.
using System;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace FlatRedBall.Screens
{
    public enum AsyncLoadingState
    {
        NotStarted,
        Done
    }

    public class Screen : IInstructable
    {
        protected Layer mLayer;
        protected double mTimeScreenWasCreated;

        readonly InstructionList mInstructions = new InstructionList();
        double mTimePaused;
        double mTotalTimePaused;

        public Screen(string contentManagerName)
        {
            ContentManagerName = contentManagerName;
            UnloadsContentManagerWhenDestroyed = true;
            mTimeScreenWasCreated = TimeManager.CurrentTime;
            mLayer = SpriteManager.AddLayer();
        }

        public string ContentManagerName { get; }

        public InstructionList Instructions => mInstructions;

        public bool IsActivityFinished { get; set; }

        /// <summary>The full name of the type of the screen that follows this one.</summary>
        public string NextScreen { get; set; }

        public bool UnloadsContentManagerWhenDestroyed { get; set; }

        public int ActivityCallCount { get; set; }

        public bool IsPaused { get; private set; }

        public AsyncLoadingState AsyncLoadingState { get; private set; }

        /// <summary>Seconds this screen has run, not counting the time it was paused.</summary>
        public double PauseAdjustedCurrentTime
        {
            get
            {
                var now = IsPaused ? mTimePaused : TimeManager.CurrentTime;
                return now - mTimeScreenWasCreated - mTotalTimePaused;
            }
        }

        public double PauseAdjustedSecondsSince(double time)
        {
            return PauseAdjustedCurrentTime - time;
        }

        public virtual void Initialize(bool addToManagers)
        {
        }

        public virtual void AddToManagers()
        {
        }

        public virtual void Activity(bool firstTimeCalled)
        {
        }

        public virtual void Destroy()
        {
            if (mLayer != null)
            {
                SpriteManager.RemoveLayer(mLayer);
            }
        }

        public DelayedCall Call(Action action)
        {
            return new DelayedCall(this, action);
        }

        public void MoveToScreen(Type screenType)
        {
            MoveToScreen(screenType.FullName);
        }

        public void MoveToScreen(string screenType)
        {
            NextScreen = screenType;
            IsActivityFinished = true;
        }

        /// <summary>Holds the engine still: objects that do not ignore pausing stop moving, animating and running their instructions.</summary>
        public void PauseThisScreen()
        {
            if (IsPaused) return;
            IsPaused = true;
            mTimePaused = TimeManager.CurrentTime;
            InstructionManager.PauseEngine();
        }

        public void UnpauseThisScreen()
        {
            if (!IsPaused) return;
            IsPaused = false;
            mTotalTimePaused += TimeManager.CurrentTime - mTimePaused;
            InstructionManager.UnpauseEngine();
        }

        /// <summary>Content of the next screen needs no loading ahead here: it is ready at once.</summary>
        public void StartAsyncLoad(string screenType)
        {
            AsyncLoadingState = AsyncLoadingState.Done;
        }
    }
}
