using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    /// <summary>
    /// Kills the first living building whose Name equals BuildingName, with no reward. If none
    /// matches, nothing happens and the action still completes.
    /// </summary>
    public class DestroyBuilding : IScriptAction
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

            var list = gameScreen.BuildingList;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Name == BuildingName)
                {
                    list[i].Die(false);
                    break;
                }
            }

            return true;
        }

        #endregion
    }
}
