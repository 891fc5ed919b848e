using System;

namespace FlatRedBall.Glue.StateInterpolation
{
    /// <summary>
    /// Moves a value from a start to an end over a duration along a tweening curve. The owner
    /// steps it with Update (or adds it to the TweenerManager); each step reports the new value
    /// through PositionChanged, and the step that reaches the duration reports the end value
    /// exactly, then raises Ended.
    /// </summary>
    public partial class Tweener
    {
        float mStart;
        float mEnd;
        float mDuration;
        float mElapsed;
        TweeningFunction mFunction;

        public Action<float> PositionChanged { get; set; }

        public event Action Ended;

        /// <summary>
        /// True from Start until the tween reaches its end.
        /// </summary>
        public bool Running { get; private set; }

        public Tweener()
        {
        }

        /// <summary>
        /// Prepares the tween; Start runs it.
        /// </summary>
        public Tweener(float start, float end, float duration, InterpolationType type, Easing easing)
        {
            mStart = start;
            mEnd = end;
            mDuration = duration;
            mFunction = GetInterpolationFunction(type, easing);
        }

        public void Start()
        {
            mElapsed = 0;
            Running = true;
        }

        public void Start(float start, float end, float duration, TweeningFunction function)
        {
            mStart = start;
            mEnd = end;
            mDuration = duration;
            mFunction = function;
            Start();
        }

        public void Update(float secondDifference)
        {
            if (!Running)
            {
                return;
            }
            mElapsed += secondDifference;
            if (mElapsed >= mDuration)
            {
                // Stopped before Ended, so a handler may start the tween again.
                Running = false;
                PositionChanged?.Invoke(mEnd);
                Ended?.Invoke();
            }
            else
            {
                PositionChanged?.Invoke(mFunction(mElapsed, mStart, mEnd - mStart, mDuration));
            }
        }
    }
}
