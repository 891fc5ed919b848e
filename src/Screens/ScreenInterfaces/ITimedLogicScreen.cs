/*
 * A screen contract for pausing, unpausing, and measuring seconds since a time.
 */
namespace NewBaron.Screens.ScreenInterfaces
{
    public interface ITimedLogicScreen
    {
        void TimeManagerPause();
        void TimeManagerUnpause();

        double SecondsSince(double time);
    }
}
