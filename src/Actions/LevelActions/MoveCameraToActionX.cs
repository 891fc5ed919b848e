/*
 * Script action that slides the camera controller to XPosition over TimeToTake seconds, or jumps
 * there when TimeToTake is 0. IsComplete turns true once the camera has arrived.
 */
using FlatRedBall.Instructions;
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    public class MoveCameraToActionX : IScriptAction
    {
        #region Fields/Properties

        public float XPosition { get; set; }

        public float TimeToTake { get; set; }

        bool mIsComplete;

        #endregion

        #region Methods

        public bool IsComplete()
        {
            return mIsComplete;
        }

        public bool Execute()
        {
            GameScreen gameScreen =
                FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen;

            FlatRedBall.PositionedObject cameraController = gameScreen.CameraControllerInstance;
            if (TimeToTake != 0)
            {
                // Gives a constant velocity that covers the gap in the given time. For example,
                // going from X 100 to 400 over 2 seconds gives 150 per second.
                cameraController.XVelocity = (XPosition - cameraController.X) / TimeToTake;
                // Drag is zeroed so the velocity stays constant for the whole move.
                cameraController.Drag = 0;
                cameraController.Set("XVelocity").To(0f).After(TimeToTake);
                // At the end X is set to the target exactly, whatever distance the motion actually
                // covered.
                cameraController.Set("X").To(XPosition).After(TimeToTake);
                cameraController.Call(() => mIsComplete = true).After(TimeToTake);
            }
            else
            {
                cameraController.X = XPosition;
                this.mIsComplete = true;
            }

            return true;
        }

        public override string ToString()
        {
            return "Move camera to " + XPosition;
        }

        #endregion
    }
}
