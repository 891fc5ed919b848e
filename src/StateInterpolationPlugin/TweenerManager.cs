using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;

namespace StateInterpolationPlugin
{
    /// <summary>
    /// Steps the tweens added to it once per frame by the frame's time, and lets each go when it
    /// ends. Game1 adds Self to the engine's managers, so the engine's frame updates it.
    /// </summary>
    public class TweenerManager : IManager
    {
        static TweenerManager mSelf;

        readonly List<Tweener> mTweeners = new List<Tweener>();

        public static TweenerManager Self
        {
            get
            {
                if (mSelf == null)
                {
                    mSelf = new TweenerManager();
                }
                return mSelf;
            }
        }

        /// <summary>
        /// Start the tween in the same frame: a tween that is not running when the manager steps
        /// them is let go.
        /// </summary>
        public void Add(Tweener tweener)
        {
            mTweeners.Add(tweener);
        }

        public void Update()
        {
            float secondDifference = TimeManager.SecondDifference;
            // A copy, since an Ended handler may add tweens.
            foreach (Tweener tweener in mTweeners.ToArray())
            {
                tweener.Update(secondDifference);
            }
            mTweeners.RemoveAll(tweener => !tweener.Running);
        }
    }
}
