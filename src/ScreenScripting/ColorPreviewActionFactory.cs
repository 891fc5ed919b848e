/*
 * Queues a script action that shows or hides the room-filling screen's color previewer when the
 * script reaches it. The action is named after the value it sets.
 */
using System;
using FlatRedBall.Scripting;

namespace NewBaron.ScreenScripting
{
    /// <summary>
    /// Contains factory method for creating ScriptActions related to the ColorPreviewer object during RoomFilling.
    /// </summary>
    public class ColorPreviewActionFactory
    {
        ScriptEngine mScriptEngine;

        public ColorPreviewActionFactory(ScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public void SetVisible(bool value)
        {
            Action actionToCall = () =>
                {
                    ((NewBaron.Screens.RoomFillingScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen).ColorPreviewerInstance.Visible = value;
                };

            var action = mScriptEngine.CreateGeneralAction(actionToCall);

            // Concatenating a bool gives its text form, so true yields the name "Set color preview
            // visible to True".
            action.Name = "Set color preview visible to " + value;
        }

    }
}
