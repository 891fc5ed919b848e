/*
 * Builds script actions that change the build menu and what the player's buildings hold on the
 * game screen. Each public method wraps a lambda in a general action from the shared
 * GameScreenScriptEngine and returns that action, so a script can sequence it. The lambdas look up
 * ScreenManager.CurrentScreen as a GameScreen when the engine runs them, not when the method is
 * called, so a script can be assembled before the screen it acts on is current. The paired
 * Enable/Disable and Show/Hide methods write the same screen members with opposite values.
 */
using FlatRedBall.Scripting;
using System;

namespace NewBaron.ScreenScripting
{
    class BuildMenuActionFactory
    {
        /// <summary>
        /// Engine that receives every action built here; it is set once in the constructor and
        /// shared by all methods.
        /// </summary>
        GameScreenScriptEngine mScriptEngine;

        public BuildMenuActionFactory(GameScreenScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        /// <summary>
        /// Sets CanCloseBuildMenu to false when the action runs; EnableBuildMenuClosing's action
        /// sets it back to true.
        /// </summary>
        public IScriptAction DisableBuildMenuClosing()
        {
            Action action = () =>
                {
                    NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                    currentScreen.CanCloseBuildMenu = false;
                };
            return mScriptEngine.CreateGeneralAction(action);

        }

        public IScriptAction EnableBuildMenuClosing()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.CanCloseBuildMenu = true;
            };
            return mScriptEngine.CreateGeneralAction(action);
        }


        /// <summary>
        /// Clears CanBuildNonFarms when run; EnableBuildingNonFarms sets it again.
        /// </summary>
        public IScriptAction DisableBuildingNonFarms()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.CanBuildNonFarms = false;
            };
            return mScriptEngine.CreateGeneralAction(action);
        }

        public IScriptAction EnableBuildingNonFarms()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.CanBuildNonFarms = true;
            };
            return mScriptEngine.CreateGeneralAction(action);
        }


        /// <summary>
        /// Clears two things: the button's own Visible flag and the screen's
        /// UnderlyingBuildButtonVisibility.
        /// </summary>
        public IScriptAction HideBuildMenuButton()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.BuildButton.Visible = false;
                currentScreen.UnderlyingBuildButtonVisibility = false;
            };
            return mScriptEngine.CreateGeneralAction(action);

        }

        public IScriptAction ShowBuildMenuButton()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.BuildButton.Visible = true;
            };
            return mScriptEngine.CreateGeneralAction(action);

        }

        /// <summary>
        /// Puts the named unit's icon into the building that its EnemyInfo lists as
        /// AssociatedBuilding, then refreshes the screen. unitType is captured and used as a key
        /// into GlobalContent.EnemyInfo, so the lookup happens when the action runs and not when
        /// the script is built.
        /// </summary>
        public IScriptAction AddUnitToBuilding(string unitType)
        {
            Action action = () =>
            {
                NewBaron.DataTypes.EnemyInfo creepInfo = GlobalContent.EnemyInfo[unitType];

                // The player save is changed first, and the two screen refresh calls run after it.
                GlobalData.ProfileManager.PlayerSave.InGameData.AddIconToBuilding(unitType, creepInfo.AssociatedBuilding);

                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.UpdateCreepIcons();
                currentScreen.BuildMenuInstance.RefreshIconsToPlayerSave();
            };
            // The name carries the type. For example, unitType "X" gives "AddUnitToBuilding - X",
            // so actions built for different types get different names.
            return mScriptEngine.CreateGeneralAction(action, string.Format("AddUnitToBuilding - {0}", unitType));

        }




        /// <summary>
        /// Works on the player save alone and casts no screen, so it does not depend on which
        /// screen is current.
        /// </summary>
        public IScriptAction ClearAllBuildings()
        {
            Action action = () =>
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.ResetUnitsAndAbilitiesInBuildings();
            };
            return mScriptEngine.CreateGeneralAction(action);

        }

        /// <summary>
        /// Follows the same flow as AddUnitToBuilding, but the key indexes
        /// GlobalContent.AbilityInfo and the building comes from the ability's AssociatedBuilding.
        /// </summary>
        public IScriptAction AddAbilityToBuilding(string abilityType)
        {
            Action action = () =>
            {
                NewBaron.DataTypes.AbilityInfo abilityInfo = GlobalContent.AbilityInfo[abilityType];

                GlobalData.ProfileManager.PlayerSave.InGameData.AddIconToBuilding(abilityType, abilityInfo.AssociatedBuilding);

                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.UpdateCreepIcons();
                currentScreen.BuildMenuInstance.RefreshIconsToPlayerSave();
            };
            return mScriptEngine.CreateGeneralAction(action, string.Format("AddAbilityToBuilding - {0}", abilityType));

        }


        /// <summary>
        /// The frame index i is captured here and handed to the build menu's DisableBuilding when
        /// the action runs.
        /// </summary>
        public IScriptAction DisableBuildingFrameInstance(int i)
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.BuildMenuInstance.DisableBuilding(i);
            };
            return mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// Makes frame i visible by indexing BuildFrameList directly instead of calling a
        /// build-menu method.
        /// </summary>
        public IScriptAction EnableBuildingFrameInstance(int i)
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.BuildMenuInstance.BuildFrameList[i].Visible = true;
            };
            return mScriptEngine.CreateGeneralAction(action);

        }
        

        /// <summary>
        /// Copies isAllowed into AllowUpgradesPastFourRooms when run, so this one method covers
        /// both allowing and forbidding.
        /// </summary>
        public IScriptAction SetUpgradingPast4RoomsAllowed(bool isAllowed)
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.AllowUpgradesPastFourRooms = isAllowed;
            };
            return mScriptEngine.CreateGeneralAction(action);

        }


        /// <summary>
        /// When the action runs, it calls CloseBuildMenu on the current GameScreen.
        /// </summary>
        public IScriptAction CloseBuildMenuIfOpen()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen gameScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                gameScreen.CloseBuildMenu();
            };

            return mScriptEngine.CreateGeneralAction(action);
        }

    }
}
