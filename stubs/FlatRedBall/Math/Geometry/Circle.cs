// Stand-in for the FlatRedBall engine: Circle, the shape the game collides units with.
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    public class Circle : PositionedObject
    {
        public float Radius { get; set; } = 1;

        public bool Visible { get; set; }

        public Color Color { get; set; } = Color.White;

        /// <summary>True if the circles touch or overlap, measured between their absolute (attachment-resolved) centres.</summary>
        public bool CollideAgainst(Circle circle)
        {
            ForceUpdateDependencies();
            circle.ForceUpdateDependencies();
            float x = circle.X - X;
            float y = circle.Y - Y;
            float radii = Radius + circle.Radius;
            return x * x + y * y <= radii * radii;
        }
    }
}
