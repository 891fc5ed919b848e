/*
 * Script condition that becomes true once the player's in-game money reaches Amount.
 */
using FlatRedBall.Scripting;

namespace NewBaron.Actions.LevelActions
{
    public class HasMoneyDecision : IScriptDecision
    {
        #region Properties

        public int Amount { get; set; }

        public int TeamIndex { get; set; }

        #endregion

        #region Methods

        public bool ConditionsAreMet()
        {
            // Only team 0, read from the player save, is supported; any other TeamIndex throws
            // NotSupportedException.
            if(TeamIndex == 0)
            {
                return GlobalData.ProfileManager.PlayerSave.InGameData.Money >= Amount;
            }
            else
            {
                throw new System.NotSupportedException();
            }
        }

        #endregion
    }
}
