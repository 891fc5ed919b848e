using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    /// <summary>
    /// True while a living building named BuildingName is being attacked, that is, has taken damage
    /// within the last second.
    /// </summary>
    public class BuildingBeingAttackedDecision : IScriptDecision
    {
        #region Properties

        public string BuildingName { get; set; }

        #endregion

        #region Methods

        public bool ConditionsAreMet()
        {
            GameScreen gameScreen =
                FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;

            var list = gameScreen.BuildingList;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Name == BuildingName && list[i].IsBeingAttacked)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
