/*
 * Script action that starts a non-manual upgrade on the building of BuildingType, and reports
 * completion once that building's remaining construction time has passed. TeamIndex 1 selects the
 * enemy's building; any other value selects the player's. The current screen must be a GameScreen.
 */
using FlatRedBall.Instructions;
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    public class UpgradeBuilding : IScriptAction
    {
        #region Fields/Properties

        public string BuildingType { get; set; }

        public int TeamIndex { get; set; }

        bool mIsFinished;

        #endregion

        #region Methods


        public bool IsComplete()
        {
            return mIsFinished;
        }

        public bool Execute()
        {
            GameScreen gameScreen =
                FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;

            BuildingBase building;

            if(TeamIndex == 1)
            {
                building = gameScreen.GetEnemyOwnedBuildingInstance(BuildingType);
            }
            else
            {
                building = gameScreen.GetPlayerOwnedBuildingInstance(BuildingType);
            }

            building.StartUpgrade(manually: false);

            // ConstructionTimeLeft is read after StartUpgrade, so the completion delay covers the
            // upgrade that was just begun.
            building.Call(() => mIsFinished = true).After(building.ConstructionTimeLeft);

            gameScreen.UpdateCreepIcons();

            return true;
        }

        #endregion
    }



}
