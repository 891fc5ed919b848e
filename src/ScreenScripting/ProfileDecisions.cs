/*
 * Builds script decisions that read named states from the player save: whether a state is active
 * now, whether it is among the save's removed states, or whether it has never been enabled. Each
 * lambda reads the save when the decision is evaluated, not when it is created, so state changes
 * made earlier in the script are seen.
 */
using System;
using System.Linq;
using FlatRedBall.Scripting;


namespace NewBaron.ScreenScripting
{
    class ProfileDecisions
    {
        FlatRedBall.Scripting.ScriptEngine mScriptEngine;


        public ProfileDecisions(FlatRedBall.Scripting.ScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public void IsStateEnabled(string state)
        {
            Func<bool> funcToCall = () =>
                {
                    
                    return GlobalData.ProfileManager.PlayerSave.ActiveStates.Contains(state);
                };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }

        public void HasStateBeenRemoved(string state)
        {
            Func<bool> funcToCall = () =>
            {

                return GlobalData.ProfileManager.PlayerSave.RemovedStates.Contains(state);
            };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }


        public void StateIsNew(string state)
        {
            Func<bool> funcToCall = () =>
            {

                return !GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled(state);
            };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }

    }
}
