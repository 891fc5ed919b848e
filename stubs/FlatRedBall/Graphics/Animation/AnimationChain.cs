// Stand-in for the FlatRedBall engine: an animation chain and its frames.
using System.Collections.Generic;
using FlatRedBall.Content;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall.Graphics.Animation
{
    public class AnimationChain : List<AnimationFrame>
    {
        // Blank chains for missing content. They have more frames than any frame index the game
        // names (a giant's walk moves on frame 47), each short enough to be seen at 60 updates a
        // second. Every frame shows a 64-pixel square of one shared blank texture (the game's
        // atlases are 2048 pixels), so sprites get a size and a texture as from real content.
        const int PlaceholderFrameCount = 50;
        const float PlaceholderFrameLength = 0.02f;
        const float PlaceholderFrameCoordinateSize = 64 / 2048f;

        static Texture2D sPlaceholderTexture;

        public string Name { get; set; }

        internal bool IsPlaceholder { get; private set; }

        /// <summary>Seconds that one pass through every frame takes.</summary>
        public float TotalLength
        {
            get
            {
                float totalLength = 0;
                foreach (var frame in this) totalLength += frame.FrameLength;
                return totalLength;
            }
        }

        public AnimationChain Clone()
        {
            var clone = new AnimationChain { Name = Name, IsPlaceholder = IsPlaceholder };
            foreach (var frame in this) clone.Add(frame.Clone());
            return clone;
        }

        internal static AnimationChain CreatePlaceholder(string name)
        {
            if (sPlaceholderTexture == null)
            {
                sPlaceholderTexture = ContentLoader.Load<Texture2D>("placeholder animation texture");
            }
            var chain = new AnimationChain { Name = name, IsPlaceholder = true };
            for (int i = 0; i < PlaceholderFrameCount; i++)
            {
                chain.Add(new AnimationFrame
                {
                    Texture = sPlaceholderTexture,
                    FrameLength = PlaceholderFrameLength,
                    RightCoordinate = PlaceholderFrameCoordinateSize,
                    BottomCoordinate = PlaceholderFrameCoordinateSize
                });
            }
            return chain;
        }
    }

    /// <summary>One picture of a chain: a part of a texture shown for FrameLength seconds.</summary>
    public class AnimationFrame
    {
        public Texture2D Texture { get; set; }
        public float FrameLength { get; set; }
        public float LeftCoordinate { get; set; }
        public float RightCoordinate { get; set; } = 1;
        public float TopCoordinate { get; set; }
        public float BottomCoordinate { get; set; } = 1;

        /// <summary>Offset of an attached sprite while this frame shows (see Sprite.UseAnimationRelativePosition).</summary>
        public float RelativeX { get; set; }
        public float RelativeY { get; set; }

        internal AnimationFrame Clone() => (AnimationFrame)MemberwiseClone();
    }
}
