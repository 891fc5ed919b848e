// Stand-in for the FlatRedBall engine: SpriteFrame, a frame of nine sprites drawn around a rectangle.
using FlatRedBall.Graphics;

namespace FlatRedBall.ManagedSpriteGroups
{
    /// <summary>
    /// This stub keeps only position, scale, visibility and colour, with no texture or sprites, so
    /// it draws nothing; FlatRedBall's SpriteFrame builds a centre sprite and border sprites around
    /// the rectangle.
    /// </summary>
    public class SpriteFrame : PositionedObject, IVisible
    {
        float mAlpha = 1;
        float mRed = 1;
        float mGreen = 1;
        float mBlue = 1;

        public virtual bool Visible { get; set; } = true;

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible =>
            Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible visibleParent) || visibleParent.AbsoluteVisible);

        IVisible IVisible.Parent => Parent as IVisible;

        /// <summary>Half the width of the whole frame.</summary>
        public float ScaleX { get; set; } = 1;

        /// <summary>Half the height of the whole frame.</summary>
        public float ScaleY { get; set; } = 1;

        public float Alpha { get => mAlpha; set => mAlpha = Clamp(value); }
        public float Red { get => mRed; set => mRed = Clamp(value); }
        public float Green { get => mGreen; set => mGreen = Clamp(value); }
        public float Blue { get => mBlue; set => mBlue = Clamp(value); }
        public float RedRate { get; set; }
        public float GreenRate { get; set; }
        public float BlueRate { get; set; }

        protected internal override void TimedActivity(float secondDifference)
        {
            base.TimedActivity(secondDifference);
            if (RedRate != 0) Red += RedRate * secondDifference;
            if (GreenRate != 0) Green += GreenRate * secondDifference;
            if (BlueRate != 0) Blue += BlueRate * secondDifference;
        }

        /// <summary>A copy for a cloned scene, not attached and not in the engine.</summary>
        internal SpriteFrame CloneForScene()
        {
            var clone = CopyPositionedObjectTo(new SpriteFrame());
            clone.Visible = Visible;
            clone.IgnoresParentVisibility = IgnoresParentVisibility;
            clone.ScaleX = ScaleX;
            clone.ScaleY = ScaleY;
            clone.mAlpha = mAlpha;
            clone.mRed = mRed;
            clone.mGreen = mGreen;
            clone.mBlue = mBlue;
            clone.RedRate = RedRate;
            clone.GreenRate = GreenRate;
            clone.BlueRate = BlueRate;
            return clone;
        }

        static float Clamp(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
    }
}
