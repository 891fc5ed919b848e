/*
 * Script action that sets the camera controller's horizontal limits to Left and Right on the
 * current game screen, and completes immediately.
 */
using FlatRedBall.Scripting;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    public class SetCameraBoundsAction : IScriptAction
    {
        #region Methods

        public bool IsComplete()
        {
            return true;
        }

        public float Left { get; set; }

        public float Right { get; set; }

        public bool Execute()
        {
            // The screen must be a GameScreen; otherwise the as cast yields null and the next line
            // throws.
            GameScreen gameScreen =
                FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;

            CameraController cameraController = gameScreen.CameraControllerInstance;

            cameraController.MinimumX = Left;
            cameraController.MaximumX = Right;
            return true;
        }

        #endregion
    }
}
