/*
 * Builds script actions that show or hide parts of the game screen's HUD, switch what the player
 * may do, and handle the end of a level. Each method wraps a lambda in a general action on the
 * shared GameScreenScriptEngine, and the lambda finds the current GameScreen when the engine runs
 * it. Methods returning IScriptAction hand the action back so a script can sequence it. The void
 * ones (skip button, end-game unlocks, screen change) create the action without returning it.
 */
using FlatRedBall.Scripting;
using System;

namespace NewBaron.ScreenScripting
{
    class HudActionFactory
    {
        GameScreenScriptEngine mScriptEngine;

        public HudActionFactory(GameScreenScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        /// <summary>
        /// Sets the stat HUD's energy state to EnergyInvisible; ShowEnergyHud sets EnergyVisible.
        /// </summary>
        public IScriptAction HideEnergyHud()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.PlayerStatHudInstance.CurrentEnergyVisibilityState = 
                    NewBaron.Entities.GameScreen.Hud.PlayerStatHud.EnergyVisibility.EnergyInvisible;

            };
            return mScriptEngine.CreateGeneralAction(action);

        }

        public IScriptAction ShowEnergyHud()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.PlayerStatHudInstance.CurrentEnergyVisibilityState =
                    NewBaron.Entities.GameScreen.Hud.PlayerStatHud.EnergyVisibility.EnergyVisible;
            };
            return mScriptEngine.CreateGeneralAction(action);

        }


        /// <summary>
        /// Money counterpart of HideEnergyHud. It uses the separate MoneyVisibility state, so
        /// energy and money are shown or hidden independently.
        /// </summary>
        public IScriptAction HideMoneyHud()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.PlayerStatHudInstance.CurrentMoneyVisibilityState =
                    NewBaron.Entities.GameScreen.Hud.PlayerStatHud.MoneyVisibility.MoneyInvisible;

            };
            return mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// Switches only MiniMapInstance.Visible and leaves the stat HUD and icon strip as they
        /// are.
        /// </summary>
        public IScriptAction HideMiniMap()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.MiniMapInstance.Visible = false;

            };
            return mScriptEngine.CreateGeneralAction(action);

        }

        public IScriptAction ShowMiniMap()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.MiniMapInstance.Visible = true;

            };
            return mScriptEngine.CreateGeneralAction(action);

        }



        public IScriptAction ShowMoneyHud()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.PlayerStatHudInstance.CurrentMoneyVisibilityState =
                    NewBaron.Entities.GameScreen.Hud.PlayerStatHud.MoneyVisibility.MoneyVisible;
            };
            return mScriptEngine.CreateGeneralAction(action);
        }


        /// <summary>
        /// Copies valueToSet into CanBuildUnits when run, so one method both allows and forbids
        /// building units.
        /// </summary>
        public IScriptAction SetCanBuildUnits(bool valueToSet)
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.CanBuildUnits = valueToSet;
            };
            return mScriptEngine.CreateGeneralAction(action);

        }

        /// <summary>
        /// Same pattern as SetCanBuildUnits, applied to CanCastAbilities.
        /// </summary>
        public IScriptAction SetCanCastAbilities(bool valueToSet)
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.CanCastAbilities = valueToSet;
            };
            return mScriptEngine.CreateGeneralAction(action);

        }


        /// <summary>
        /// Hides the pause button; ShowPauseButton makes it visible again.
        /// </summary>
        public IScriptAction HidePauseButton()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.PauseButton.Visible = false;
            };
            return mScriptEngine.CreateGeneralAction(action);
        }

        public IScriptAction ShowPauseButton()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.PauseButton.Visible = true;
            };
            return mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// When run, it calls the screen's DeslectAnyAbilityAndDisableAbilities.
        /// </summary>
        public IScriptAction HideAndDisableAnyActiveAbilites()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.DeslectAnyAbilityAndDisableAbilities();
            };
            return mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// Hides three things at once: the mini map, the whole stat HUD and the unit and ability
        /// icon strip. Only the mini map has a matching Show method in this class.
        /// </summary>
        public IScriptAction HideAll()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.MiniMapInstance.Visible = false;

                currentScreen.PlayerStatHudInstance.Visible = false;
                currentScreen.UnitAndAbilityIconStrip.Visible = false;
            };
            return mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// The skip button toggles return nothing, so the created action isn't handed back to the
        /// script.
        /// </summary>
        public void ShowSkipButton()
        {
            Action action = () => 
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.SkipButton.Visible = true;
            };
            mScriptEngine.CreateGeneralAction(action);
        }

        public void HideSkipButton()
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.SkipButton.Visible = false;
            };
            mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// The two overloads add an ability or an enemy to EndLevelEntityInstance's unlocks. The
        /// info object is captured when the script is built.
        /// </summary>
        public void ShowEndGameUnlock(NewBaron.DataTypes.AbilityInfo abilityInfo)
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.EndLevelEntityInstance.AddUnlock(abilityInfo);
            };
            mScriptEngine.CreateGeneralAction(action);
        }

        public void ShowEndGameUnlock(NewBaron.DataTypes.EnemyInfo enemyInfo)
        {
            Action action = () =>
            {
                var currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.EndLevelEntityInstance.AddUnlock(enemyInfo);
            };
            mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// Uses the engine's GameScreenReference instead of ScreenManager.CurrentScreen and, when
        /// run, moves the game to RoomFillingScreen.
        /// </summary>
        public void ShowLinkToOurSite()
        {
            Action action = () =>
            {
                mScriptEngine.GameScreenReference.MoveToScreen(typeof(NewBaron.Screens.RoomFillingScreen));
            };
            mScriptEngine.CreateGeneralAction(action);
        }
    }
}
