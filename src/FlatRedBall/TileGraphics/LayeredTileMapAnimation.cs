using System.Collections.Generic;
using FlatRedBall.Graphics.Animation;
using NewBaron.DataTypes;
using NewBaron.Graphics;

namespace FlatRedBall.TileGraphics
{
    /// <summary>
    /// Plays the animation chains of a map's animated tiles. Each row of the animation info names
    /// a tile and the chain it plays; Activity moves every chain on by the frame's time, cycling.
    /// The tiles themselves are not drawn, so only the chains' frames are kept.
    /// </summary>
    public class LayeredTileMapAnimation
    {
        readonly AnimationChainList mAnimationChains;
        readonly Dictionary<string, string> mChainNamesByTileName = new Dictionary<string, string>();
        readonly Dictionary<string, TileAnimation> mAnimations = new Dictionary<string, TileAnimation>();

        /// <summary>
        /// The map and its repeating layers are where the tiles are; they hold no tiles, so
        /// only the chains are played.
        /// </summary>
        public LayeredTileMapAnimation(List<TileAnimationInfo> animationInfos, AnimationChainList animationChains,
            LayeredTileMap map, List<RepeatingTileLayer> repeatingLayers)
        {
            mAnimationChains = animationChains;
            if (animationInfos != null)
            {
                foreach (TileAnimationInfo info in animationInfos)
                {
                    mChainNamesByTileName[info.Name] = info.Animation;
                    GetAnimationChainFromKey(info.Name);
                }
            }
        }

        public void Activity()
        {
            foreach (TileAnimation animation in mAnimations.Values)
            {
                animation.Update(TimeManager.SecondDifference);
            }
        }

        /// <summary>
        /// The playing chain of the tiles of that name, or of the chain of that name when no row
        /// names such a tile. It plays from the next Activity on.
        /// </summary>
        public TileAnimation GetAnimationChainFromKey(string key)
        {
            if (!mAnimations.TryGetValue(key, out TileAnimation animation))
            {
                if (!mChainNamesByTileName.TryGetValue(key, out string chainName))
                {
                    chainName = key;
                }
                animation = new TileAnimation(mAnimationChains?[chainName]);
                mAnimations.Add(key, animation);
            }
            return animation;
        }
    }

    /// <summary>
    /// An animation chain as it plays: which frame shows, moved on by elapsed time and starting
    /// again after the last frame. A missing chain stays on frame 0.
    /// </summary>
    public class TileAnimation
    {
        readonly AnimationChain mChain;
        float mTimeInFrame;

        public int CurrentFrameIndex { get; private set; }

        internal TileAnimation(AnimationChain chain)
        {
            mChain = chain;
        }

        internal void Update(float secondDifference)
        {
            if (mChain == null || mChain.Count == 0 || mChain.TotalLength <= 0)
            {
                return;
            }
            mTimeInFrame += secondDifference;
            while (mTimeInFrame >= mChain[CurrentFrameIndex].FrameLength)
            {
                mTimeInFrame -= mChain[CurrentFrameIndex].FrameLength;
                CurrentFrameIndex = (CurrentFrameIndex + 1) % mChain.Count;
            }
        }
    }
}
