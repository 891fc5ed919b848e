using NewBaron.Timing;
namespace NewBaron.Screens.ScreenInterfaces
{
    /// <summary>
    /// Interface for screens that can respond to delays and get values since a specified time.
    /// </summary>
    public interface ITimedLogicScreen
    {
        /// <summary>
        /// Allows the stopped logic time to be set and retrieved.
        /// </summary>
        double StoppedLogicTime { get; set; }
        /// <summary>
        /// While true, logic time stays at StoppedLogicTime, so CurrentTime and SecondsSince do not
        /// advance.
        /// </summary>
        bool IsLogicTimeStopped { get; set; }

        /// <summary>
        /// time is a value read from CurrentTime, not a duration.
        /// </summary>
        double SecondsSince(double time);
        double CurrentTime { get; }


        DelayContainer DelayContainer { get; }
    }

}
