// Stand-in for the FlatRedBall engine: the SpriteManager's members for sprites, particles, sprite frames and drawable batches.
using System.Collections.Generic;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.ManagedSpriteGroups;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall
{
    public static partial class SpriteManager
    {
        static readonly List<IDrawableBatch> mDrawableBatches = new List<IDrawableBatch>();

        /// <summary>A new animating sprite showing the list's first chain, in the engine.</summary>
        public static Sprite AddSprite(AnimationChainList animationChains)
        {
            var sprite = new Sprite { AnimationChains = animationChains, Animate = true };
            AddManaged(sprite);
            return sprite;
        }

        public static Sprite AddParticleSprite(Texture2D texture)
        {
            var sprite = new Sprite { Texture = texture };
            AddManaged(sprite);
            return sprite;
        }

        public static void RemoveSpriteFrame(SpriteFrame spriteFrame)
        {
            RemoveManaged(spriteFrame, oneWay: false);
        }

        /// <summary>Draw order only: nothing to do.</summary>
        public static void SortTexturesSecondary()
        {
        }

        public static void AddDrawableBatch(IDrawableBatch drawableBatch)
        {
            if (!mDrawableBatches.Contains(drawableBatch)) mDrawableBatches.Add(drawableBatch);
        }

        public static void RemoveDrawableBatch(IDrawableBatch drawableBatch)
        {
            mDrawableBatches.Remove(drawableBatch);
        }

        public static void RemoveDrawableBatchOneWay(IDrawableBatch drawableBatch)
        {
            RemoveDrawableBatch(drawableBatch);
        }
    }
}
