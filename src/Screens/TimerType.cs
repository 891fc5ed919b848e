/*
 * Chooses between absolute time and pause-aware time; Standard is an alias of AbsoluteTime.
 */
namespace NewBaron.Screens
{
    public enum TimerType
    {
        AbsoluteTime, ConsiderPause,
        Standard = AbsoluteTime
    }
}
