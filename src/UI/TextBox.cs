using System;
using FlatRedBall.Instructions;
using Microsoft.Xna.Framework.Input;

namespace NewBaron.UI
{
    public static class TextBox
    {
        static bool isUiShown = false;

        public static void ShowOkCancelMessageBox(string title, string message, Action<string> okCallback)
        {
            if (!isUiShown)
            {
                #region Android

#if __ANDROID__
                var tcs = new System.Threading.Tasks.TaskCompletionSource<int?>();

                Microsoft.Xna.Framework.AndroidGameActivity activity = (Microsoft.Xna.Framework.AndroidGameActivity)Microsoft.Xna.Framework.Game.Activity;


                activity.RunOnUiThread(delegate
                {
                    var dialog = new Android.App.AlertDialog.Builder(activity).Create();
                    dialog.SetTitle(title);
                    dialog.SetMessage(message);
                    Android.Widget.EditText userInput = new Android.Widget.EditText(activity);
                    dialog.SetView(userInput);
                    userInput.InputType = Android.Text.InputTypes.TextVariationEmailAddress;

                    dialog.SetButton((int)Android.Content.DialogButtonType.Positive, "OK", (sender, args) =>
                    {
                        InstructionManager.Add(new DelegateInstruction(() => okCallback(userInput.Text)));
                    });

                    dialog.SetButton((int)Android.Content.DialogButtonType.Negative, "Cancel", (sender, args) =>
                    {

                    });

                    dialog.Show();


                });
#endif

                #endregion
            }
        }
    }
}
