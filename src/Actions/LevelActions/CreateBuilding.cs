using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    /// <summary>
    /// Creates a building of BuildingType for a team (1 is the enemy; any other value the player)
    /// and gives it BuildingName. Its construction starts without a sound; a NaN XPosition lets the
    /// screen place it after the team's other buildings.
    /// </summary>
    public class CreateBuilding : IScriptAction
    {
        #region Fields/Properties

        public string BuildingType { get; set; }

        public string BuildingName { get; set; }

        public int TeamIndex { get; set; }

        public float XPosition { get; set; }

        #endregion

        #region Methods

        public bool IsComplete()
        {
            return true;
        }

        public bool Execute()
        {
            GameScreen gameScreen =
                FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;

            Direction direction;
            if (TeamIndex == 1)
            {
                direction = Direction.Left;
            }
            else
            {
                direction = Direction.Right;
            }

            BuildingBase building = gameScreen.CreateNewBuilding(direction, BuildingType, XPosition, false);
            building.Name = BuildingName;

            return true;
        }

        #endregion
    }
}
