using FlatRedBall.Scripting;
using System;

namespace NewBaron.ScreenScripting
{
    /// <summary>
    /// Sets level rules on the current GameScreen.
    /// </summary>
    class GameScreenActions
	{
        GameScreenScriptEngine mScriptEngine;

        /// <summary>
        /// Unlike the other setters, this one is applied right away rather than queued, so it takes
        /// effect on whatever screen is current when the script is built.
        /// </summary>
        public bool LoseIfPlayerHasNoBuildings
        {
            set {
                var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                screen.LoseIfPlayerHasNoBuildings = value;
            }
        }

        public float EnemyBuildingStartX
        {
            set
            {
                Action action = () =>
                {
                    var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                    screen.EnemyBuildingStartX = value;
                };
                mScriptEngine.CreateGeneralAction(action);
            }
        }

        public float PlayerBuildingStartX
        {
            // Reads the current value right away, so it does not see any queued set that has not
            // run yet.
            get
            {
                var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                return screen.PlayerBuildingStartX;
            }
            set
            {
                Action action = () =>
                {
                    var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                    screen.PlayerBuildingStartX = value;
                };
                mScriptEngine.CreateGeneralAction(action);
            }
        }
        
        public void SetEnemyFightingAiEnabled(bool isEnabled)
        {
            // Sets a global flag, which stays in effect beyond the current screen until something
            // resets it.
            Action action = () => { GlobalData.LevelDataManager.PerformEnemyAi = isEnabled; };
            mScriptEngine.CreateGeneralAction(action);
        }

        public GameScreenActions(GameScreenScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }
    }
}
