using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Actions;
using NewBaron.Screens;
using NewBaron.Screens.ScreenInterfaces;

namespace NewBaron.Actions.LevelActions
{
    /// <summary>
    /// True once the level has run for at least Time seconds.
    /// </summary>
    public class TimeIntoLevelDecision : TimedActionCallingDecision
    {
        #region Methods

        public override bool ConditionsAreMet()
        {
            // PauseAdjusted times in the ScreenSave happen
            // at different times (small timing differences), and therefore
            // do not sync perfectly. So don't use the ScreenSave. Instead of that, use the current screen.
            var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen;

            // Screens with their own timed logic report elapsed time themselves; other screens
            // fall back to pause-adjusted time.
            if (screen is ITimedLogicScreen)
            {
                var asTimedLogicScreen = screen as ITimedLogicScreen;

                return asTimedLogicScreen.SecondsSince(0) >= Time;
            }
            else
            {
                return ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(0) >= Time;
            }
        }

        public override string ToString()
        {
            return "Time into level: " + Time;
        }

        #endregion
    }
}
