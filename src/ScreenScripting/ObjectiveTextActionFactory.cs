/*
 * Queues script actions that drive the game screen's objective HUD: hiding it, showing translated
 * text, setting an enemy kill target, and starting a survival countdown. Each lambda fetches the
 * current screen as a GameScreen when the action runs, so the changes apply to whichever game
 * screen is active at that time.
 */
using System;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;
using FlatRedBall.IO;
using FlatRedBall.Graphics;
using FlatRedBall.Math;


namespace NewBaron.ScreenScripting
{
    public class ObjectiveTextActionFactory
    {
        FlatRedBall.Scripting.ScriptEngine mScriptEngine;

        public ObjectiveTextActionFactory(ScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public void HideObjectiveText()
        {
            Action actionToCall = () =>
            {
                GameScreen gameScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;

                gameScreen.ObjectiveStatusInstance.Visible = false;
            };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }


        public void ShowObjectiveText(string whatToShow, params string[] variables)
        {

            Action actionToCall = () =>
            {
                GameScreen gameScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;
                gameScreen.ObjectiveStatusInstance.Visible = true;

                // The variables are passed to Translate only when some were given. With none, the
                // single-argument overload translates whatToShow alone.
                if (variables.Length > 0)
                {
                    gameScreen.ObjectiveStatusInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(whatToShow, variables);
                }
                else
                {
                    gameScreen.ObjectiveStatusInstance.DisplayText =
                        FlatRedBall.Localization.LocalizationManager.Translate(whatToShow);
                }
            };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }


        public void SetEnemyKillRequirement(string enemyType, int requirement, int itemIndex = 0)
        {
            Action actionToCall = () =>
                {
                    GameScreen gameScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;
                    // itemIndex picks the ObjectiveStatusList entry, 0 by default. The state is
                    // switched to the number objective before the enemy type and requirement are
                    // set, and UpdateKilledText then refreshes the shown count from the screen.
                    ObjectiveStatus objectiveStatus = gameScreen.ObjectiveStatusList[itemIndex];

                    objectiveStatus.CurrentState = ObjectiveStatus.VariableState.NumberObjective;

                    objectiveStatus.EnemyInfo = GlobalContent.EnemyInfo[enemyType];
                    objectiveStatus.KillRequirement = requirement;
                    objectiveStatus.Visible = true;

                    objectiveStatus.UpdateKilledText(gameScreen);
                };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }


        public void ShowCountdown(double survivalInSeconds)
        {
            // Rounds to whole seconds, so 29.6 becomes 30, then forwards to the int overload.
            ShowCountdown(MathFunctions.RoundToInt(survivalInSeconds));
        }

        public void ShowCountdown(int survivalInSeconds)
        {
            Action actionToCall = () =>
                {
                    GameScreen gameScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;
                    // If SecondsSince(0) returns 120 and survivalInSeconds is 60, EndOfGameTime
                    // becomes 180.
                    gameScreen.EndOfGameTime = gameScreen.SecondsSince(0) + survivalInSeconds;

                    ObjectiveStatus objectiveStatus = gameScreen.ObjectiveStatusInstance;

                    objectiveStatus.CurrentState = ObjectiveStatus.VariableState.Countdown;

                    objectiveStatus.ObjectiveType = ObjectiveType.Time;


                    gameScreen.PlayerStatHudInstance.SetupForCountdown(survivalInSeconds);
                    objectiveStatus.Visible = true;


                };

            // The name uses the whole seconds, e.g. "Countdown for 30 seconds".
            mScriptEngine.CreateGeneralAction(actionToCall).Name = "Countdown for " + survivalInSeconds + " seconds";
        }
    }
}
