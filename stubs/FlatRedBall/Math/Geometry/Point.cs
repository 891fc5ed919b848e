// Stand-in for the FlatRedBall engine: Point, a position in two dimensions.
namespace FlatRedBall.Math.Geometry
{
    public struct Point
    {
        public double X;
        public double Y;

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() => "(" + X + ", " + Y + ")";
    }
}
