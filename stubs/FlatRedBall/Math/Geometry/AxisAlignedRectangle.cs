// Stand-in for the FlatRedBall engine: AxisAlignedRectangle, an unrotated rectangle around its position.
namespace FlatRedBall.Math.Geometry
{
    public class AxisAlignedRectangle : PositionedObject
    {
        /// <summary>Half the width.</summary>
        public float ScaleX { get; set; } = 1;

        /// <summary>Half the height.</summary>
        public float ScaleY { get; set; } = 1;

        public float ScaleXVelocity { get; set; }
        public float ScaleYVelocity { get; set; }

        public float Width => ScaleX * 2;

        public bool Visible { get; set; }

        protected internal override void TimedActivity(float secondDifference)
        {
            base.TimedActivity(secondDifference);
            ScaleX += ScaleXVelocity * secondDifference;
            ScaleY += ScaleYVelocity * secondDifference;
        }
    }
}
