/*
 * Lets code reach a screen's dialog box and its list of dismissed dialog ids.
 */
using NewBaron.Entities.GeneralGui;
using System.Collections.Generic;
namespace NewBaron.Screens.ScreenInterfaces
{
    internal interface IDialogBoxContainer
    {
        DialogBox DialogBoxInstance { get; }

        List<string> DismissedDialogIds { get; }
    }
}
