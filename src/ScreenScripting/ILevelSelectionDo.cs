/*
 * Declares the actions a level-selection script can call: three action factories, plus setting the
 * next selection script and enabling a tutorial.
 */
using NewBaron.Actions.LevelActions;

namespace NewBaron.ScreenScripting
{
    internal interface ILevelSelectionDo
    {
        DialogBoxActionFactory DialogBox { get; }
        TutorialArrowActionFactory TutorialArrow { get; }
        ProfileActions Profile { get; }

        #region Actions

        void SetNextLevelSelectionScript(string tutorialName);
        void EnableTutorial(TutorialType tutorialType);
        #endregion
    }

}
