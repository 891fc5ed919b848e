using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Screens;

namespace NewBaron.Actions.UiActions
{
    /// <summary>
    /// True once the current screen has run for at least Time seconds, not counting time spent
    /// paused.
    /// </summary>
    public class TimeIntoScreenDecision : TimedActionCallingDecision
    {
        #region Methods

        public override bool ConditionsAreMet()
        {
            // PauseAdjusted times in the ScreenSave happen
            // at different times (small timing differences), and therefore
            // do not sync perfectly. So don't use the ScreenSave. Instead of that, use the current screen.

            return ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(0) >= Time;
        }

        #endregion
    }
}
