/*
 * Keeps its own list of named states, separate from the player save, and builds script decisions
 * and actions on that list. The decisions read the list when they are evaluated, and EnableState
 * adds to it only when its action runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall.Scripting;

namespace NewBaron.ScreenScripting
{
    class StateController
    {
        FlatRedBall.Scripting.ScriptEngine mScriptEngine;

        /// <summary>
        /// Nothing removes entries, so a state stays enabled once added. Enabling it twice adds a
        /// duplicate, which has no effect on the Contains checks.
        /// </summary>
        List<string> mActiveStates = new List<string>();

        public StateController(FlatRedBall.Scripting.ScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public void IsStateEnabled(string state)
        {
            Func<bool> funcToCall = () =>
                {
                    return mActiveStates.Contains(state);
                };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }

        public void IsStateDisabled(string state)
        {
            Func<bool> funcToCall = () =>
                {
                    return mActiveStates.Contains(state) == false;
                };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }

        public void EnableState(string state)
        {
            Action actionToCall = () =>
                {
                    mActiveStates.Add(state);
                };

            var action = mScriptEngine.CreateGeneralAction(actionToCall);

            action.Name = "Enable state " + state;
        }
    }
}
