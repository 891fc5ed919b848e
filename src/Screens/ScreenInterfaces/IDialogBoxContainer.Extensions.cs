/*
 * Extension methods route dialog display through one shared DialogBox on a screen and record which
 * dialog ids were dismissed. ShowDialog loads messages and persistence into that box.
 * OnDialogDismissed, an event handler, adds the sender's id to the current screen's list, which
 * HasDismissedDialog later checks. The handler casts ScreenManager.CurrentScreen, so the active
 * screen must implement IDialogBoxContainer.
 */
using NewBaron.Entities.GeneralGui;
using FlatRedBall.Screens;

namespace NewBaron.Screens.ScreenInterfaces
{
    static class IDialogBoxExtensionMethods
    {
        public static void OnDialogDismissed(object sender, System.EventArgs e)
        {
            IDialogBoxContainer container = (IDialogBoxContainer)ScreenManager.CurrentScreen;
            container.DismissedDialogIds.Add(((DialogBox)sender).IdForMessages);
        }

        /// <summary>
        /// The same box is returned on every call, so showing a new dialog replaces the messages of
        /// the previous one.
        /// </summary>
        public static DialogBox ShowDialog(this IDialogBoxContainer container, bool isPersistent, string messageId, bool areMessagesTranslated, string[] stringIds, string[] speakers)
        {

            container.DialogBoxInstance.SetMessages(messageId, areMessagesTranslated, stringIds, speakers);
            container.DialogBoxInstance.IsPersistent = isPersistent;
            return container.DialogBoxInstance;
        }

        public static void DismissDialog(this IDialogBoxContainer container)
        {
            container.DialogBoxInstance.PerformDismiss();
        }

        public static bool HasDismissedDialog(this IDialogBoxContainer container, string messageId)
        {
            return container.DismissedDialogIds.Contains(messageId);
        }
    }
}
