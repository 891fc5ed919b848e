using System;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;


namespace NewBaron.ScreenScripting
{
    class PropsActionFactory
    {
        /// <summary>
        /// Chain names of the props' animations, as ShowProp takes them.
        /// </summary>
        public static class PropType
        {
            public const string SpeechBubble = "SpeechBubble";
        }

        GameScreenScriptEngine mScriptEngine;

        int nextProp = 0;

        public PropsActionFactory(GameScreenScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public int ShowProp(string animationName, float x, float y, string parent = null)
        {

            // The id is handed out when the script is built, so callers can refer to a prop before
            // it exists; ids start at 0 and only increase.
            int localIndex = nextProp;
            nextProp++;
            Action actionToCall = () =>
            {

                // The id is passed as a string name so RemoveProp can find this prop later.
                mScriptEngine.GameScreenReference.AddProp(animationName, x, y, parent, localIndex.ToString());
            };

            mScriptEngine.CreateGeneralAction(actionToCall);

            return localIndex;
        }

        /// <summary>
        /// Reuses a single prop, allowing us to move it around the screen, change animations on it, and attach it to a parent.
        /// </summary>
        /// <param name="animationName"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="prop">Index of prop to reuse.</param>
        /// <returns>The prop that was in that index position</returns>
        public int ShowProp(string animationName, float x, float y, int prop, string parent = null)
        {
            // The reused prop gets a new id; callers must keep the returned value, not the old
            // one.
            RemoveProp(prop);
            return ShowProp(animationName, x, y, parent);
        }

        public void RemoveProp(int propId)
        {
            Action actionToCall = () =>
            {
                mScriptEngine.GameScreenReference.RemoveProp(propId);

            };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }
    }
}
