/*
 * Builds script decisions, conditions the script engine checks, about one side of the battle,
 * chosen once in the constructor as a team index. Some methods add ready-made decision objects
 * that carry the team index. Others wrap a lambda that reads the current GameScreen or the player
 * save when the decision is evaluated. The unit-count checks count only creeps whose health is
 * above zero and, when a creep type is given, whose type matches.
 */
using System;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;


namespace NewBaron.ScreenScripting
{
    class PlayerOrEnemyDecisionFactory
    {
        /// <summary>
        /// The side a factory reads, by its team index.
        /// </summary>
        public enum PlayerOrEnemy
        {
            Player = 0,
            Enemy = 1
        }

        ScriptEngine mScriptEngine;
        /// <summary>
        /// 0 for the player and 1 for the enemy, taken from the enum's values. The count checks
        /// pick PlayerCreeps for 0 and EnemyCreeps for any other value.
        /// </summary>
        int mTeamIndex;

        public PlayerOrEnemyDecisionFactory(ScriptEngine scriptEngine, PlayerOrEnemy playerOrEnemy)
        {
            mScriptEngine = scriptEngine;
            mTeamIndex = (int)playerOrEnemy;
        }

        public void HasMoney(int amount)
        {
            HasMoneyDecision scriptItem = new HasMoneyDecision();
            scriptItem.Amount = amount;
            scriptItem.TeamIndex = mTeamIndex;
            
            mScriptEngine.AddDecision(scriptItem);
        }

        public void DoesntHaveMoney(int amount)
        {
            Func<bool> funcToCall = () =>
            {
                // Reads the player save's money whichever side this factory was built for. The
                // test is strictly less than, so money exactly equal to amount makes this false.
                return GlobalData.ProfileManager.PlayerSave.InGameData.Money < amount;
            };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }

        public void HasReachedPosition(float xPosition)
        {
            // The shorter overloads fill in null for the omitted creep type and name and all end
            // in the three-argument version.
            HasReachedPosition(xPosition, null);
        }

        public void HasReachedPosition(float xPosition, string creepType)
        {
            HasReachedPosition(xPosition, creepType, null);
        }

        public void HasReachedPosition(float xPosition, string creepType, string name)
        {
            HasReachedPositionDecision scriptItem = new HasReachedPositionDecision();
            scriptItem.XPosition = xPosition;
            scriptItem.TeamIndex = mTeamIndex;
            scriptItem.CreepType = creepType;
            scriptItem.CreepName = name;

            mScriptEngine.AddDecision(scriptItem);
        }

        public void OwnsAtLeastNumberOfUnits(int number)
        {
            OwnsAtLeastNumberOfUnits(number, null);
        }

        public void HasUpgradedToLevel(int level)
        {
            Func<bool> funcToCall = () =>
            {
                GameScreen gameScreen = (GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;

                // True once UpgradeLevel reaches level. HasNotUpgradedToLevel below tests the
                // exact opposite.
                return gameScreen.PlayerStatHudInstance.UpgradeLevel >= level;
            };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }

        public void HasNotUpgradedToLevel(int level)
        {
            Func<bool> funcToCall = () =>
            {
                GameScreen gameScreen = (GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;

                return gameScreen.PlayerStatHudInstance.UpgradeLevel < level;
            };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }

        public void OwnsAtLeastNumberOfUnits(int number, String creepType)
        {

            Func<bool> funcToCall = () =>
                {
                    GameScreen gameScreen = (GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;
                    FlatRedBall.Math.PositionedObjectList<Entities.GameScreen.CreepBase> creeps;
                    if (mTeamIndex == 0)
                    {
                        creeps = gameScreen.PlayerCreeps;
                    }
                    else
                    {
                        creeps = gameScreen.EnemyCreeps;
                    }

                    int counter = 0;
                    for (int i = 0; i < creeps.Count; i++)
                    {
                        // Creeps at zero or negative health are skipped even though they are still
                        // in the list.
                        if (creeps[i].CurrentHealth > 0)
                        {
                            // A null or empty creepType matches every creep.
                            if (string.IsNullOrEmpty(creepType) ||
                                creeps[i].CreepType == creepType)
                            {
                                counter++;

                                // Returns as soon as the count reaches number, so with number 2
                                // and five live matches it stops at the second. With number 0 it
                                // returns false on a list with no matches, because the comparison
                                // only runs after a match.
                                if (counter >= number)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                    return false;
                };

            mScriptEngine.CreateGeneralDecision(funcToCall);
        }

        public void OwnsExactlyNumberOfUnits(int number, String creepType = null)
        {

            Func<bool> funcToCall = () =>
                {
                    GameScreen gameScreen = (GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;
                    FlatRedBall.Math.PositionedObjectList<Entities.GameScreen.CreepBase> creeps;
                    if (mTeamIndex == 0)
                    {
                        creeps = gameScreen.PlayerCreeps;
                    }
                    else
                    {
                        creeps = gameScreen.EnemyCreeps;
                    }

                    int counter = 0;
                    for (int i = 0; i < creeps.Count; i++)
                    {
                        if (creeps[i].CurrentHealth > 0)
                        {
                            if (string.IsNullOrEmpty(creepType) ||
                                creeps[i].CreepType == creepType)
                            {
                                counter++;
                            }
                        }
                    }

                    // Unlike the at-least check, this counts every live match before comparing.
                    // Three live creeps of the type fail a request for exactly 2, and number 0 is
                    // true when none match.
                    return counter == number;
                };

            mScriptEngine.CreateGeneralDecision(funcToCall);

        }
    }
}
