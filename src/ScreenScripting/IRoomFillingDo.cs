/*
 * Declares the actions a room-filling script can call: six action factories, toggles for the
 * encyclopedia button, and enable, disable and clear for room-fill frame instances.
 */
using System;
using NewBaron.Actions.LevelActions;

namespace NewBaron.ScreenScripting
{
    internal interface IRoomFillingDo
    {
        DialogBoxActionFactory DialogBox { get; }
        TutorialArrowActionFactory TutorialArrow { get; }
        ProfileActions Profile { get; }
        AudioActionFactory Audio {get;}
        TimeActionFactory Time {get;}
        ColorPreviewActionFactory ColorPreview { get; }

        #region Actions

        void EnableTutorial(TutorialType tutorialType);

        void DisableEncyclopediaButton();
        void EnableEncyclopediaButton();

        /// <summary>
        /// The int selects a room-fill frame instance by index, in the same way as the enable and
        /// clear methods.
        /// </summary>
        void DisableRoomFillFrameInstance(int i);
        void EnableRoomFillFrameInstance(int i);
        /// <summary>
        /// Takes a delegate, which is why System is imported.
        /// </summary>
        void RequireAbilitiesInlevel(Action scriptMethod);

        void ClearRoomFillFrameInstance(int i);
        #endregion


    }
}
