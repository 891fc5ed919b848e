// Stand-in for the FlatRedBall engine: a sprite's animation through the frames of its current chain.
using FlatRedBall.Graphics.Animation;

namespace FlatRedBall
{
    public partial class Sprite
    {
        AnimationChainList mAnimationChains;
        AnimationChain mCurrentChain;
        string mCurrentChainName;
        int mCurrentFrameIndex;
        double mTimeIntoAnimation;
        double mTimeLastAnimated = double.NaN;

        public bool Animate { get; set; }

        /// <summary>True for the one update in which the animation wrapped back to its start.</summary>
        public bool JustCycled { get; private set; }

        /// <summary>True for the one update in which the animation moved to another frame.</summary>
        public bool JustChangedFrame { get; private set; }

        /// <summary>While true, an attached sprite takes its relative position from each frame.</summary>
        public bool UseAnimationRelativePosition { get; set; } = true;

        /// <summary>Setting a new list keeps the chain of the same name; with none chosen yet, the first chain is shown.</summary>
        public AnimationChainList AnimationChains
        {
            get => mAnimationChains;
            set
            {
                mAnimationChains = value;
                if (value == null)
                {
                    mCurrentChain = null;
                    return;
                }
                var chain = mCurrentChainName != null ? value[mCurrentChainName] : value.Count != 0 ? value[0] : null;
                if (chain == null || mCurrentFrameIndex >= chain.Count)
                {
                    SetChain(chain);
                }
                else
                {
                    mCurrentChain = chain;
                    mCurrentChainName = chain.Name;
                    UpdateToCurrentAnimationFrame();
                }
            }
        }

        public AnimationChain CurrentChain => mCurrentChain;

        /// <summary>Choosing the chain that is already shown changes nothing; another chain starts from its first frame.</summary>
        public string CurrentChainName
        {
            get => mCurrentChain != null ? mCurrentChain.Name : mCurrentChainName;
            set
            {
                if (mCurrentChain != null && mCurrentChain.Name == value) return;
                mCurrentChainName = value;
                SetChain(mAnimationChains?[value]);
            }
        }

        public int CurrentChainIndex
        {
            get => mAnimationChains == null || mCurrentChain == null ? -1 : mAnimationChains.IndexOf(mCurrentChain);
            set
            {
                var chain = mAnimationChains != null && value >= 0 && value < mAnimationChains.Count ? mAnimationChains[value] : null;
                if (chain == mCurrentChain) return;
                mCurrentChainName = chain?.Name;
                SetChain(chain);
            }
        }

        /// <summary>Setting it moves the time to the start of that frame.</summary>
        public int CurrentFrameIndex
        {
            get => mCurrentFrameIndex;
            set
            {
                mCurrentFrameIndex = value;
                if (mCurrentChain == null || value < 0 || value >= mCurrentChain.Count) return;
                double start = 0;
                for (int i = 0; i < value; i++) start += mCurrentChain[i].FrameLength;
                mTimeIntoAnimation = start;
                UpdateToCurrentAnimationFrame();
            }
        }

        /// <summary>Seconds since the start of the current chain; setting it shows the frame at that time.</summary>
        public double TimeIntoAnimation
        {
            get => mTimeIntoAnimation;
            set
            {
                mTimeIntoAnimation = value;
                if (mCurrentChain == null || mCurrentChain.Count == 0) return;
                double totalLength = mCurrentChain.TotalLength;
                if (totalLength > 0 && (mTimeIntoAnimation >= totalLength || mTimeIntoAnimation < 0))
                {
                    mTimeIntoAnimation %= totalLength;
                    if (mTimeIntoAnimation < 0) mTimeIntoAnimation += totalLength;
                }
                int frameIndex = FrameIndexAt(mTimeIntoAnimation);
                if (frameIndex != mCurrentFrameIndex)
                {
                    mCurrentFrameIndex = frameIndex;
                    UpdateToCurrentAnimationFrame();
                }
            }
        }

        /// <summary>Shows the current frame: its texture, its part of the texture and, if used, its offset.</summary>
        public void UpdateToCurrentAnimationFrame()
        {
            if (mCurrentChain == null || mCurrentFrameIndex < 0 || mCurrentFrameIndex >= mCurrentChain.Count) return;
            var frame = mCurrentChain[mCurrentFrameIndex];
            if (frame.Texture != null) mTexture = frame.Texture;
            mLeftTextureCoordinate = frame.LeftCoordinate;
            mRightTextureCoordinate = frame.RightCoordinate;
            mTopTextureCoordinate = frame.TopCoordinate;
            mBottomTextureCoordinate = frame.BottomCoordinate;
            if (UseAnimationRelativePosition && Parent != null)
            {
                RelativeX = frame.RelativeX;
                RelativeY = frame.RelativeY;
            }
            UpdateScaleFromTexture();
        }

        /// <summary>One step of the animation for a manually updated sprite; a second call at the same time does nothing.</summary>
        public void AnimateSelf(double currentTime)
        {
            AnimateOnceAt(currentTime, TimeManager.SecondDifference);
        }

        void AnimateOnceAt(double currentTime, double secondDifference)
        {
            if (currentTime == mTimeLastAnimated) return;
            mTimeLastAnimated = currentTime;

            JustCycled = false;
            JustChangedFrame = false;
            if (!Animate || mCurrentChain == null || mCurrentChain.Count == 0) return;

            int oldFrameIndex = mCurrentFrameIndex;
            double totalLength = mCurrentChain.TotalLength;
            mTimeIntoAnimation += secondDifference;
            if (totalLength <= 0)
            {
                mTimeIntoAnimation = 0;
            }
            else if (mTimeIntoAnimation >= totalLength)
            {
                JustCycled = true;
                mTimeIntoAnimation %= totalLength;
            }
            mCurrentFrameIndex = FrameIndexAt(mTimeIntoAnimation);
            if (mCurrentFrameIndex != oldFrameIndex)
            {
                JustChangedFrame = true;
                UpdateToCurrentAnimationFrame();
            }
        }

        int FrameIndexAt(double time)
        {
            double frameEnd = 0;
            for (int i = 0; i < mCurrentChain.Count; i++)
            {
                frameEnd += mCurrentChain[i].FrameLength;
                if (time < frameEnd) return i;
            }
            return mCurrentChain.Count - 1;
        }

        void SetChain(AnimationChain chain)
        {
            mCurrentChain = chain;
            mCurrentFrameIndex = 0;
            mTimeIntoAnimation = 0;
            UpdateToCurrentAnimationFrame();
        }

        void CopyAnimationTo(Sprite clone)
        {
            clone.Animate = Animate;
            clone.UseAnimationRelativePosition = UseAnimationRelativePosition;
            clone.mAnimationChains = mAnimationChains;
            clone.mCurrentChain = mCurrentChain;
            clone.mCurrentChainName = mCurrentChainName;
            clone.mCurrentFrameIndex = mCurrentFrameIndex;
            clone.mTimeIntoAnimation = mTimeIntoAnimation;
        }
    }
}
