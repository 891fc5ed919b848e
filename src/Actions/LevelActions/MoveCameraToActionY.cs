/*
 * Script action that moves the camera controller vertically. It sets a Y velocity that reaches
 * YPosition in TimeToTake seconds, or places the camera at once when TimeToTake is 0, and marks
 * itself complete when done.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Instructions.Reflection;
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Screens;

namespace NewBaron.Actions.LevelActions
{
    public class MoveCameraToActionY : IScriptAction
    {
        #region Fields/Properties

        public float YPosition { get; set; }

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
            if(TimeToTake != 0)
            { 

		        // For example, moving from Y 0 to -300 over 3 seconds gives -100 per second.
		        cameraController.YVelocity = (YPosition - cameraController.Y) / TimeToTake;
		        // The instruction that zeroes YVelocity fires at an absolute time, now plus
		        // TimeToTake. This lines up with the After(TimeToTake) call that sets completion.
		        double time = TimeManager.CurrentTime + TimeToTake;
		        cameraController.Instructions.Add(
				        new Instruction<FlatRedBall.PositionedObject, float>(cameraController, "YVelocity", 0, time));
		        cameraController.Call(()=> mIsComplete = true).After(TimeToTake);
            }
            else
            {
                cameraController.Y = YPosition;
                this.mIsComplete = true;
            }

            return true;
        }

        #endregion
    }
}
