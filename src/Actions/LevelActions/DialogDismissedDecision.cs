/*
 * Two script conditions that ask the current screen whether the dialog with MessageId has been
 * dismissed. The first is true when it has been dismissed and the second is true when it has not;
 * the ToString texts label them in script listings.
 */
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Screens.ScreenInterfaces;

namespace NewBaron.Actions.LevelActions
{
    public class DialogDismissedDecision : IScriptDecision
    {
        #region Properties

        public string MessageId { get; set; }


        #endregion

        #region Methods



        public bool ConditionsAreMet()
        {
            // The cast is unchecked, so an InvalidCastException is thrown if the current screen
            // does not implement IDialogBoxContainer.
            var result =
            ((IDialogBoxContainer)FlatRedBall.Screens.ScreenManager.CurrentScreen).HasDismissedDialog(MessageId);
            return result;
        }

        public override string ToString()
        {
            return "Is Dialog Dismissed: " + MessageId;
        }

        #endregion
    }

    public class NotDialogDismissedDecision : IScriptDecision
    {
        #region Properties

        public string MessageId { get; set; }


        #endregion

        #region Methods



        public bool ConditionsAreMet()
        {
            return 
            ((IDialogBoxContainer)FlatRedBall.Screens.ScreenManager.CurrentScreen).HasDismissedDialog(MessageId) == false;
        }

        public override string ToString()
        {
            return "Is Dialog Not Dismissed: " + MessageId;
        }

        #endregion
    }
}
