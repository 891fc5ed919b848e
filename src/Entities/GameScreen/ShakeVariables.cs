/*
 * Shake settings: magnitude, number of points, and time between points.
 */
namespace NewBaron.Entities.GameScreen
{
    public struct ShakeVariables
    {
        public float Magnitude;

        public int NumberOfPoints;
        public double TimeBetweenPoints;
    }
}
