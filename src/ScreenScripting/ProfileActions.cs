/*
 * Queues script actions that change the player's saved profile: unlocking units, buildings and
 * abilities, enabling or disabling named states, and clearing units and abilities from buildings.
 * Each change happens when the script reaches its action, and several also tell the current screen
 * so it can show the unlock or refresh its UI. ClearAllBuildings is the one method that returns
 * its created action to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using FlatRedBall.Math.Geometry;
using NewBaron.DataTypes;

namespace NewBaron.ScreenScripting
{
    class ProfileActions
    {
        FlatRedBall.Scripting.ScriptEngine mScriptEngine;

        public ProfileActions(FlatRedBall.Scripting.ScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public void UnlockUnit(EnemyInfo enemyInfo)
        {
            // Forwards the info's Name, so the string overload uses that name both to unlock and
            // as the EnemyInfo key.
            UnlockUnit(enemyInfo.Name);
        }

        public void UnlockBuilding(BuildingInfo buildingInfo)
        {
            Action actionToCall = () =>
                {
                    string variableToSet = null;

                    // Only these two GlobalContent entries map to a profile state. Any other
                    // building leaves variableToSet null, and the action does nothing.
                    if (buildingInfo == GlobalContent.BuildingInfo["Armory"])
                    {
                        variableToSet = "UnlockedHatchery";
                    }
                    else if (buildingInfo == GlobalContent.BuildingInfo["MilitarySchool"])
                    {
                        variableToSet = "UnlockedDen";
                    }

                    // The state is enabled and the notification added only if the state has never
                    // been enabled, so running the action again shows no second notification.
                    bool shouldUpdateUnlocks = !string.IsNullOrEmpty(variableToSet) && 
                                                !GlobalData.ProfileManager.PlayerSave.HasStateEverBeenEnabled(variableToSet);

                    if (shouldUpdateUnlocks)
                    {
                        GlobalData.ProfileManager.PlayerSave.EnableState(variableToSet);
                        GameScreen gameScreen = (GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;

                        gameScreen.AddUnlockNotification(buildingInfo);
                    }
                };

            // The name concatenates buildingInfo itself, so its text is whatever BuildingInfo's
            // ToString returns.
            mScriptEngine.CreateGeneralAction(actionToCall).Name = "Unlock " + buildingInfo;
        }
        
        public void UnlockUnit(string unitType)
        {
            Action actionToCall = () =>
                {
                    GlobalData.ProfileManager.PlayerSave.UnlockUnit(unitType);

                    GameScreen gameScreen = (GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;

                    // There is no already-unlocked check on this path, so the notification and
                    // forced unlock are added each time the action runs.
                    gameScreen.AddUnlockNotification(GlobalContent.EnemyInfo[unitType]);
                    gameScreen.SetForceUnlock(GlobalContent.EnemyInfo[unitType]);
                };

            mScriptEngine.CreateGeneralAction(actionToCall).Name = "Unlock " + unitType;
        }

        public void UnlockAbility(string abilityName)
        {
            Action actionToCall = () =>
            {
                List<string> unlockedAbilities = GlobalData.ProfileManager.PlayerSave.UnlockedAbilities;

                // The save's list is changed in place. The ability is added and shown on the
                // end-level entity only when it is not already listed, so it is never added twice.
                if(!unlockedAbilities.Contains(abilityName))
                {
                    unlockedAbilities.Add(abilityName);

                    AbilityInfo ability = GlobalContent.AbilityInfo[abilityName];

                    GameScreen gameScreen = (GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;
                    gameScreen.EndLevelEntityInstance.AddUnlock(ability);

                }
            };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }

        public void EnableState(string state)
        {
            Action actionToCall = () =>
                {
                    GlobalData.ProfileManager.PlayerSave.EnableState(state);
                };

            mScriptEngine.CreateGeneralAction(actionToCall).Name = "Enable " + state;
        }

        public void DisableState(string state)
        {
            Action actionToCall = () =>
                {
                    GlobalData.ProfileManager.PlayerSave.DisableState(state);
                };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }

        public FlatRedBall.Scripting.IScriptAction ClearAllBuildings()
        {

            Action actionToCall = () =>
            {
                // The save is reset first. The UI is resynced from the save and the scrolling list
                // refreshed only when the current screen is the room-filling screen, so on any
                // other screen only the save changes.
                GlobalData.ProfileManager.PlayerSave.InGameData.ResetUnitsAndAbilitiesInBuildings();

                if (FlatRedBall.Screens.ScreenManager.CurrentScreen is RoomFillingScreen)
                {
                    RoomFillingScreen roomFillingScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as RoomFillingScreen;
                    roomFillingScreen.UpdateAvailableUiToPlayerSave();
                    roomFillingScreen.RefreshScrollingList();
                }
            };

            // Returning the action lets the caller configure it further.
            return mScriptEngine.CreateGeneralAction(actionToCall);
        }

    }
}
