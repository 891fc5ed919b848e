using NewBaron;

namespace AndroidHost
{
    /// <summary>
    /// Android creates the MainLauncher activity and calls its OnCreate; the game then runs in a
    /// MonoGame window until it closes, and the activity is destroyed.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            var activity = new Activity1();
            activity.PerformCreate(null);
            activity.PerformDestroy();
        }
    }
}
