using System;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics.Particle;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;

namespace NewBaron.ScreenScripting
{
    /// <summary>
    /// Contains factory methods for creating particle-related script items.
    /// </summary>
    public class ParticleActionFactory
    {
        FlatRedBall.Scripting.ScriptEngine mScriptEngine;

        public ParticleActionFactory(FlatRedBall.Scripting.ScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        /// <summary>
        /// Plays a single burst on the emitter, positioning it to the specified location.
        /// </summary>
        /// <param name="emitter">The Emitter to move and emit.  For consistency sake, only use emitters declared in particles.cs</param>
        /// <param name="x">The world X position of the emitter burst.</param>
        /// <param name="y">The world Y position of the emitter burst.</param>
        public void PlayParticleBurst(Emitter emitter, float x, float y)
        {
            // The emitter is shared, so moving it here also moves it for anything else using the
            // same emitter.
            Action actionToCall = () =>
            {
                emitter.X = x;
                emitter.Y = y;
                emitter.Emit();
            };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }

        /// <summary>
        /// Plays a burst on the emitter over the specified time period.  
        /// </summary>
        /// <param name="emitter"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="duration"></param>
        /// <param name="timerType"></param>
        public void PlayParticleDuration(Emitter emitter, float x, float y, float z, double duration, TimerType timerType = TimerType.Standard)
        {
            // The screen drives the timed emission, so it runs past this action, which finishes at
            // once.
            Action actionToCall = () =>
                {
                    ((GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen)
                        .AddEmitterLocationPeriod(emitter, x, y, z, duration, timerType);
                };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }
    }
}
