using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    /// <summary>
    /// Starts adding a room to the player's building of the type given in BuildingName (scripts pass
    /// the type, which is also the name they give). The room counts once its upgrade finishes, so
    /// scripts follow this with FinishPlayerBuildingConstruction.
    /// </summary>
    public class AddRoomToBuilding : IScriptAction
    {
        #region Properties

        public string BuildingName { get; set; }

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

            BuildingBase building = gameScreen.GetPlayerOwnedBuildingInstance(BuildingName);

            building.StartUpgrade(manually: false);

            return true;
        }

        #endregion
    }
}
