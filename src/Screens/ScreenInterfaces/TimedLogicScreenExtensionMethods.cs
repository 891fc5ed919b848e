/*
 * While logic time is stopped, each frame's elapsed seconds are added to StoppedLogicTime, so it
 * totals the paused time.
 */
using FlatRedBall.Screens;
using NewBaron.Debug;

namespace NewBaron.Screens.ScreenInterfaces
{
    public static class TimedLogicScreenExtensionMethods
    {
        public static void LogicTimeActivity(this ITimedLogicScreen screen)
        {
            if (screen.IsLogicTimeStopped)
            {
                screen.StoppedLogicTime += FlatRedBall.TimeManager.SecondDifference;
            }
        }
    }
}
