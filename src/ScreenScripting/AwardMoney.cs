using FlatRedBall.Scripting;

namespace NewBaron.ScreenScripting
{
    /// <summary>
    /// Adds Amount to the player's money in the level.
    /// </summary>
    public class AwardMoney : IScriptAction
    {
        #region Properties

        public int Amount { get; set; }

        #endregion

        #region Methods

        public bool IsComplete()
        {
            return true;
        }

        public bool Execute()
        {
            GlobalData.ProfileManager.PlayerSave.InGameData.Money += Amount;

            return true;
        }

        #endregion
    }
}
