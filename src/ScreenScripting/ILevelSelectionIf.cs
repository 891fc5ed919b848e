/*
 * Declares the conditions a level-selection script can test, on top of IIfScriptEngine, including
 * presses of world, difficulty and level buttons by name.
 */
using FlatRedBall.Scripting;

namespace NewBaron.ScreenScripting
{
    internal interface ILevelSelectionIf : IIfScriptEngine
    {
        /// <summary>
        /// Unlike IGameScreenIf.AtTime, this returns nothing.
        /// </summary>
        void AtTime(double seconds);
        void DismissedDialog(string messageId);

        void NotDismissedDialog(string messageId);

        void IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType tutorialType);

        void DidPressWorldButton(string worldButtonName);
        void DidPressDifficultyButton(string levelDifficulty);
        void DidPressLevelButton(string levelButtonname);
    }
}
