using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace NewBaron.UI
{
    static class MessageBox
    {
        public static void Show(string title, string message)
        {
#if WINDOWS_PHONE
            System.Windows.MessageBox.Show(message, title, System.Windows.MessageBoxButton.OK);

#else
            var options = new List<string>();
            options.Add("OK");

            Microsoft.Xna.Framework.Input.MessageBox.Show(title, message, options);
#endif
        }
    }
}
