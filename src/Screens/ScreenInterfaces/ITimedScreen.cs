namespace NewBaron.Screens.ScreenInterfaces
{
    /// <summary>
    /// Differs from ITimedLogicScreen.SecondsSince in leaving out paused time.
    /// </summary>
    public interface ITimedScreen
    {
        /// <summary>
        /// Returns the number of seconds since the provided time, factoring in when the game was paused.
        /// </summary>
        double PauseAdjustedSecondsSince(double seconds);
    }
}
