/*
 * Declares the conditions for room-filling scripts; unlike the other If interfaces, it is public
 * and does not extend IIfScriptEngine.
 */
using NewBaron.Actions.LevelActions;

namespace NewBaron.ScreenScripting
{
    public interface IRoomFillingIf
    {
        void AtTime(double seconds);
        void DismissedDialog(string messageId);

        void IsTutorialFinished(TutorialType tutorialType);

        
        void True();

        TimeActionFactory Time { get;  }

    }
}
