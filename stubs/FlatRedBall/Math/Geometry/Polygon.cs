// Stand-in for the FlatRedBall engine: Polygon, a line through points (the game draws debug graphs with it).
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FlatRedBall.Math.Geometry
{
    public class Polygon : PositionedObject
    {
        /// <summary>The points, relative to the polygon's position.</summary>
        public IList<Point> Points { get; set; } = new List<Point>();

        public Color Color { get; set; } = Color.White;
    }
}
