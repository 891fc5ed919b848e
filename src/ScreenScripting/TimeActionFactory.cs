/*
 * Queues timing script items against the current screen's DelayContainer, which the screen exposes
 * through ITimedLogicScreen. Delay and RawDelay start a named delay when their action runs and
 * keep that action incomplete until the container reports the delay expired, so the script waits
 * on it. DelayExpired and RawDelayExpired build standalone decisions from the same checks. Each
 * start call pairs with its own expiry check.
 */
using System;
using FlatRedBall.Scripting;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;
using NewBaron.Screens.ScreenInterfaces;


namespace NewBaron.ScreenScripting
{
    /// <summary>
    /// A factory class for creating script items to interact with in-level time, particularly in game time.
    /// </summary>
    public class TimeActionFactory
    {
        FlatRedBall.Scripting.ScriptEngine mScriptEngine;

        public TimeActionFactory(FlatRedBall.Scripting.ScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        /// <summary>
        /// Creates a delay on the Delay Container of <see cref="ITimedLogicScreen"/>
        /// </summary>
        /// <param name="name"></param>
        /// <param name="amount"></param>
        public void Delay(string name, double amount)
        {
            Action actionToCall = () =>
                {
                    ((ITimedLogicScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen)
                        .DelayContainer.Delay(name, amount);
                };

            var action = mScriptEngine.CreateGeneralAction(actionToCall);

            // The completion check uses the same name, so the action finishes only once the delay
            // it started has expired.
            var func = GetIsDelayExpiredFunc(name);
            action.IsCompleteFunction = func;

            // For example, Delay("intro", 3) is named "Delay intro for 3".
            action.Name = "Delay " + name + " for " + amount;
        }

        public void RawDelay(string name, double amount)
        {
            Action actionToCall = () =>
            {
                ((ITimedLogicScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen)
                    .DelayContainer.RawDelay(name, amount);
            };

            var action = mScriptEngine.CreateGeneralAction(actionToCall);


            // Uses the raw expiry check, matching the RawDelay call made by this action.
            action.IsCompleteFunction = GetIsRawDelayExpiredFunc(name);

            action.Name = "Raw Delay " + name + " for " + amount;
        }
        

        public IScriptDecision RawDelayExpired(string delayName)
        {
            Func<bool> funcToCall = GetIsRawDelayExpiredFunc (delayName);

            return mScriptEngine.CreateGeneralDecision(funcToCall);
        }

        /// <summary>
        /// Shared by RawDelay and RawDelayExpired. The current screen is cast at each check, so the
        /// check follows screen changes and throws if the current screen is not an
        /// ITimedLogicScreen.
        /// </summary>
        private static Func<bool> GetIsRawDelayExpiredFunc(string delayName)
        {
            Func<bool> funcToCall = () =>
            {
                ITimedLogicScreen screen = (ITimedLogicScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;
                return screen.DelayContainer.RawDelayExpired(delayName);

            };
            return funcToCall;
        }

        public IScriptDecision DelayExpired(string delayName)
        {
            Func<bool> funcToCall = GetIsDelayExpiredFunc(delayName);

            var decision = mScriptEngine.CreateGeneralDecision(funcToCall);

            return decision;
        }

        /// <summary>
        /// The non-raw counterpart, shared by Delay and DelayExpired, with the same per-check cast
        /// of the current screen.
        /// </summary>
        private static Func<bool> GetIsDelayExpiredFunc(string delayName)
        {
            Func<bool> funcToCall = () =>
            {
                ITimedLogicScreen screen = (ITimedLogicScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;

                return screen.DelayContainer.DelayExpired(delayName);
            };
            return funcToCall;
        }

        public void SetCurrentSpawnDuration(double duration)
        {
            // Sets the wave duration on the player stat HUD when the action runs, which requires a
            // GameScreen to be current.
            Action actionToCall = () =>
                {
                    ((GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen).PlayerStatHudInstance.SetWaveDuration(duration);
                };

            var action = mScriptEngine.CreateGeneralAction(actionToCall);

            action.Name = "Wave duration set to " + duration;

        }

    }
}
