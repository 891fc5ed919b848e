/*
 * Lets level scripts queue ability uses on the game screen. Each method wraps the work in a lambda
 * and hands it to the game-screen script engine, so the ability is looked up and used when the
 * script reaches that action, not when the method is called. UseAt fires at a fixed point, and
 * UseOn finds a creep by name at run time and aims at its position.
 */
using System;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;


namespace NewBaron.ScreenScripting
{
    class AbilityActionFactory
    {
        GameScreenScriptEngine mScriptEngine;

        public AbilityActionFactory(GameScreenScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public void UseAt(string abilityName, float x, float y)
        {
            Action actionToCall = () =>
                {
                    // The name is looked up inside the lambda, so an unknown ability name fails
                    // only when the action runs.
                    DataTypes.AbilityInfo abilityInfo = GlobalContent.AbilityInfo[abilityName];

                    // No target is passed, so the ability is aimed only by the x and y given here.
                    mScriptEngine.GameScreenReference.PerformAbility(abilityInfo, null, ActionSource.Script, x, y);
                };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }

        public void UseOn(string abilityName, string creepName)
        {
            Action actionToCall = () =>
                {
                    var abilityInfo = GlobalContent.AbilityInfo[abilityName];

                    // If no creep has this name when the action runs, creep is null and the
                    // ability is not used.
                    var creep = mScriptEngine.GameScreenReference.CreepList.FindByName(creepName);

                    if (creep == null)
                    {
                        return;
                    }

                    mScriptEngine.GameScreenReference.PerformAbility(abilityInfo, creep, ActionSource.Script, creep.X, creep.Y);
                };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }




    }
}
