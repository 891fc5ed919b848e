// Stand-in for the FlatRedBall engine: game time, advanced once per frame by FlatRedBallServices.Update.
namespace FlatRedBall
{
    public static class TimeManager
    {
        /// <summary>Seconds since the engine started. It does not stop while a screen is paused.</summary>
        public static double CurrentTime { get; private set; }

        /// <summary>Seconds between this frame and the last.</summary>
        public static float SecondDifference { get; private set; }

        public static double SecondsSince(double absoluteTime)
        {
            return CurrentTime - absoluteTime;
        }

        internal static void Update(double secondDifference)
        {
            SecondDifference = (float)secondDifference;
            CurrentTime += secondDifference;
        }
    }
}
