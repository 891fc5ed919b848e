// Stand-in for the FlatRedBall engine: MathFunctions, rounding and small geometry helpers.
using System;
using Microsoft.Xna.Framework;
using Point = FlatRedBall.Math.Geometry.Point;

namespace FlatRedBall.Math
{
    public static class MathFunctions
    {
        /// <summary>Rounds to the nearest whole number, halves away from zero.</summary>
        public static int RoundToInt(double value)
        {
            return (int)System.Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static long RoundToLong(double value)
        {
            return (long)System.Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>Rounds to the nearest multiple of step.</summary>
        public static float RoundFloat(float value, float step)
        {
            return (float)(System.Math.Round(value / (double)step, MidpointRounding.AwayFromZero) * step);
        }

        /// <summary>The squared length of the vector's X and Y; Z is left out.</summary>
        public static float LengthSquared2D(Vector3 vector)
        {
            return vector.X * vector.X + vector.Y * vector.Y;
        }

        /// <summary>A random point, evenly spread, inside a circle of the radius around the origin.</summary>
        public static Point GetPointInCircle(float radius)
        {
            var random = FlatRedBallServices.Random;
            double angle = random.NextDouble() * System.Math.PI * 2;
            double distance = radius * System.Math.Sqrt(random.NextDouble());
            return new Point(distance * System.Math.Cos(angle), distance * System.Math.Sin(angle));
        }
    }
}
