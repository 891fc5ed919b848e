using FlatRedBall.Screens;

namespace NewBaron.Screens
{
    /// <summary>
    /// A blank screen shown between two screens: the screen that leaves is destroyed and its
    /// content unloaded before the next one loads.
    /// </summary>
    public class LoadingScreen : Screen
    {
        static string mNextScreenToLoad;

        public LoadingScreen()
            : base("LoadingScreen")
        {
        }

        /// <summary>
        /// Ends the current screen and moves to this one, which then moves to the named screen
        /// (a type's full name).
        /// </summary>
        public static void TransitionToScreen(string screenName)
        {
            mNextScreenToLoad = screenName;
            ScreenManager.CurrentScreen.MoveToScreen(typeof(LoadingScreen).FullName);
        }

        public override void Activity(bool firstTimeCalled)
        {
            base.Activity(firstTimeCalled);
            if (!IsActivityFinished)
            {
                MoveToScreen(mNextScreenToLoad);
            }
        }
    }
}
