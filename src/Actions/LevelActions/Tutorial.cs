/*
 * Script condition that reports when the player has done the step a tutorial asks for. A tutorial
 * can only fire while its TutorialType is in the shared static EnabledTutorials list.
 * ConditionsAreMet then switches on the type and checks the current screen or the player's in-game
 * data. Disposing an instance removes its type from that list, and ClearEnabledTutorials empties
 * the list for all instances.
 */
using System;
using System.Collections.Generic;
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Data;
using NewBaron.DataTypes;
using NewBaron.Screens;
using NewBaron.Screens.ScreenInterfaces;

namespace NewBaron.Actions.LevelActions
{
    public class Tutorial : IScriptDecision, IDisposable
    {
        #region Fields

        /// <summary>
        /// Static, so it is shared by every instance and survives screen changes until
        /// ClearEnabledTutorials resets it. Duplicate entries are allowed.
        /// </summary>
        public static List<TutorialType> EnabledTutorials = new List<TutorialType>();

        TutorialType mTutorialType;

        #endregion

        public Tutorial(TutorialType tutorialType)
        {
            this.mTutorialType = tutorialType;
        }

        public static void ClearEnabledTutorials()
        {
            EnabledTutorials.Clear();
        }
        #region Methods

        public bool ConditionsAreMet()
        {
            bool isTutorialReady = false;


            if (EnabledTutorials.Contains(this.mTutorialType))
            {
                isTutorialReady = TestSpecificTutorialType(this.mTutorialType);
            }
            return isTutorialReady;
        }

        private bool TestSpecificTutorialType(TutorialType mTutorialType)
        {
            // Either reference is null when the current screen is not of that type. A case that
            // then reads the null reference throws.
            GameScreen gameScreen =
                ScreenManager.CurrentScreen as GameScreen;
            RoomFillingScreen roomFillingScreen =
               ScreenManager.CurrentScreen as RoomFillingScreen;



            switch (mTutorialType)
            {
                case TutorialType.MoveCamera:
                    // Scrolling the camera directly or through the minimap both satisfy this step.
                    return gameScreen.CameraControllerInstance.HasScrolledThisFrame
                        || gameScreen.MiniMapInstance.HasScrolledThisFrame;



                case TutorialType.PauseGame:
                    return gameScreen.GetIsPaused();

                case TutorialType.UnpauseGame:
                    return gameScreen.GetIsPaused() == false;



                case TutorialType.BringUpBuildMenu:

                    return gameScreen.BuildMenuInstance.Visible;



                case TutorialType.AddUnitToBuilding:

                    return GetHasAnyUnitsInBuildings();

                case TutorialType.AddAbilityToBuilding:

                    return GetHasAnyAbilitiesInBuildings();



                case TutorialType.SwitchCurrentBuilding:

                    return roomFillingScreen.ChangedRoomsThisFrame;



                case TutorialType.BringUpColorStrengthPopup:

                    return roomFillingScreen.ColorStrengthPopupVisible;



                case TutorialType.SelectUnitOnBuildMenu:

                    // Completed only when the unit selected on the build menu is the one named
                    // WoodenGuyGreen. With nothing selected, it is not completed.
                    if(gameScreen.BuildMenuInstance.CurrentEnemy == null)
                    {
                        return false;
                    }
                    string name = gameScreen.BuildMenuInstance.CurrentEnemy.Name;
                    if(name == "WoodenGuyGreen")
                    {
                        return true;
                    }
                    return false;

                case TutorialType.CloseBuildMenu:

                    if(gameScreen.BuildMenuInstance.Visible == false)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }



                case TutorialType.SelectAbilityTab:

                    return roomFillingScreen.CurrentTabState ==
                        RoomFillingScreen.Tab.Ability;



                case TutorialType.RemoveUnitFromBuilding:

                    // Counts as done once the first building no longer has all four spots filled.
                    return GetIsFirstBuildingFull() == false;



                case TutorialType.UpgradeShovelToLevel3:

                    // Done when the upgrade level on the player's stat HUD is at least 3; the next
                    // case needs at least 7.
                    return GetShovelUpgradedToLevel(3, gameScreen);

                case TutorialType.UpgradeShovelToLevel7:

                    return GetShovelUpgradedToLevel(7, gameScreen);

                default:
                    // Any tutorial type without a case here throws NotSupportedException.
                    throw new NotSupportedException();
            }
        }

        private bool GetShovelUpgradedToLevel(int level, GameScreen gameScreen)
        {
            return gameScreen.PlayerStatHudInstance.UpgradeLevel >= level;
        }

        private bool GetHasAnyUnitsInBuildings()
        {
            InGameData inGameData = GlobalData.ProfileManager.PlayerSave.InGameData;

            // Each dictionary value is the array of slot contents for one building, and null or
            // empty entries are open slots. Any filled slot in any building, whether unit or
            // ability, returns true.
            foreach(var kvp in inGameData.SelectedUnitsAndAbilities)
            {
                foreach(var item in kvp.Value)
                {
                    if(string.IsNullOrEmpty(item) == false)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool GetHasAnyAbilitiesInBuildings()
        {
            InGameData inGameData = GlobalData.ProfileManager.PlayerSave.InGameData;

            foreach (var kvp in inGameData.SelectedUnitsAndAbilities)
            {
                string[] items = kvp.Value;
                for(int i  = 0; i < items.Length; i++)
                {
                    var item = items[i];
                    // A slot counts only when its name is a key in the global ability table. This
                    // is how abilities are told apart from units.
                    if (string.IsNullOrEmpty(item) == false && 
                        GlobalContent.AbilityInfo.ContainsKey(item))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static bool GetIsFirstBuildingFull()
        {
            InGameData inGameData = GlobalData.ProfileManager.PlayerSave.InGameData;

            // The first building is the first entry of BuildingInfo.BuildingOrder. Its key must be
            // present in SelectedUnitsAndAbilities, or the indexer throws KeyNotFoundException.
            string firstBuidingType = BuildingInfo.BuildingOrder[0];

            var unitsAbilities = inGameData.SelectedUnitsAndAbilities[firstBuidingType];

            int amountOfFilledSpots = 0;
            foreach(var uaName in unitsAbilities)
            {
                if(string.IsNullOrEmpty(uaName) == false)
                {
                    amountOfFilledSpots++;
                }
            }

            // Full means exactly four filled spots. For example, three names plus one empty string
            // count as 3, so the building is not full.
            return amountOfFilledSpots == 4;
        }

        public override string ToString()
        {
            return "Tutorial finished " + mTutorialType;
        }

        void IDisposable.Dispose()
        {
            // Removes one occurrence of this type, so the tutorial cannot fire again until its
            // type is re-enabled.
            EnabledTutorials.Remove(mTutorialType);
        }
        #endregion
    }
}
