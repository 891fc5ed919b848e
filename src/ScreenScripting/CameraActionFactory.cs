/*
 * Builds script actions that move, bound, scroll, sway and shake the game screen's camera. Some
 * methods create a ready-made camera action object, queue it with AddAction and usually return it.
 * Others wrap a lambda in a general action that reaches the current GameScreen's
 * CameraControllerInstance when the engine runs it. MoveToBossPosition and MoveToForAfterThat
 * combine the two: the general action starts a MoveCameraToActionX and borrows that move's
 * completion check.
 */
using FlatRedBall.Scripting;
using System;
using System.Linq;
using FlatRedBall.Instructions;
using NewBaron.Actions.LevelActions;
using NewBaron.Screens;

namespace NewBaron.ScreenScripting
{
    class CameraActionFactory
    {
        GameScreenScriptEngine mScriptEngine;
        public CameraActionFactory(GameScreenScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        /// <summary>
        /// timeToTake defaults to 0 and goes to the move action unchanged. The action is queued on
        /// the engine and also returned to the caller.
        /// </summary>
        public IScriptAction MoveTo(float xPosition, float timeToTake = 0)
        {
            MoveCameraToActionX action = new MoveCameraToActionX();
            action.XPosition = xPosition;
            action.TimeToTake = timeToTake;
            mScriptEngine.AddAction(action);

            return action;
        }


        /// <summary>
        /// The boss's X is read inside the lambda. The camera therefore heads to where the boss is
        /// when the action runs, not where it was when the script was built.
        /// </summary>
        public void MoveToBossPosition(float timeToTake)
        {
            var whatToInstruct = new MoveCameraToActionX();

            Action instructAction = () =>
            {
                whatToInstruct.XPosition = mScriptEngine.Boss.X;
                whatToInstruct.TimeToTake = timeToTake;
                whatToInstruct.Execute();
            };
            // Completion is delegated to the inner move, so the general action reports complete
            // only once that move's IsComplete returns true.
            Func<bool> isCompleteFunction = () => whatToInstruct.IsComplete();

            mScriptEngine.CreateGeneralAction(instructAction).IsCompleteFunction = isCompleteFunction;
        }

        /// <summary>
        /// Uses the same wrapping as MoveToBossPosition, but the target x and the time are fixed by
        /// the caller when the script is built.
        /// </summary>
        public void MoveToForAfterThat(float xPosition, float timeToTake)
        {
            var whatToInstruct = new MoveCameraToActionX();

            Action instructAction = () =>
            {
                whatToInstruct.XPosition = xPosition;
                whatToInstruct.TimeToTake = timeToTake;
                whatToInstruct.Execute();
            };
            Func<bool> isCompleteFunction = () => whatToInstruct.IsComplete();

            mScriptEngine.CreateGeneralAction(instructAction).IsCompleteFunction = isCompleteFunction;

        }

        public void SetSwaying()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.CameraControllerInstance.SetOceanSwaying();
            };
            mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// This overload passes averageY on to SetOceanSwaying; the parameterless overload calls it
        /// with no argument.
        /// </summary>
        public void SetSwaying(float averageY)
        {
            Action action = () =>
            {
            	GameScreen screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
            	NewBaron.Entities.GameScreen.CameraController camera = screen.CameraControllerInstance;

                camera.SetOceanSwaying(averageY);
            };
            mScriptEngine.CreateGeneralAction(action);
        }

        public IScriptAction MoveToY(float yPosition, float timeToTake)
        {
            MoveCameraToActionY action = new MoveCameraToActionY();
            action.YPosition = yPosition;
            action.TimeToTake = timeToTake;
            mScriptEngine.AddAction(action);
            return null;
        }

        /// <summary>
        /// Targets the first creep in EnemyCreeps, in list order, that isn't dead. If no creep is
        /// alive, the action does nothing and the camera stays put.
        /// </summary>
        public void MoveToFurthestLeftEnemy(float timeToTake = 1, float offset = 0)
        {
            Action action = () =>
            {
                GameScreen gameScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as GameScreen; 
                var closestCreep = gameScreen.EnemyCreeps.FirstOrDefault(item => !item.IsDead);

                if (closestCreep != null)
                {
                	FlatRedBall.PositionedObject camera = gameScreen.CameraControllerInstance;		
                	
                    // For example, a creep at X 400 with offset -100 sends the camera to 300; the
                    // camera's Y and Z keep their current values.
                    float x = offset + closestCreep.Position.X;
                    // MoveToAccurate moves the camera controller there over timeToTake, which is
                    // widened to double for the call.
                    InstructionManager.MoveToAccurate(camera, x, camera.Y, camera.Z, (double)timeToTake);
                }
            };

            mScriptEngine.CreateGeneralAction(action);

        }


        /// <summary>
        /// Queues a SetCameraBoundsAction with the given left and right limits and returns it.
        /// </summary>
        public IScriptAction SetBounds(float leftBound, float rightBound)
        {
            SetCameraBoundsAction action = new SetCameraBoundsAction();
            action.Left = leftBound;
            action.Right = rightBound;
            mScriptEngine.AddAction(action);

            return action;
        }

        /// <summary>
        /// Turns IsScrollingEnabled off on the camera controller when run; EnableCameraScroll turns
        /// it back on.
        /// </summary>
        public void DisableCameraScroll()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.CameraControllerInstance.IsScrollingEnabled = false;
            };
            mScriptEngine.CreateGeneralAction(action);
        }

        public void EnableCameraScroll()
        {
            Action action = () =>
            {
                NewBaron.Screens.GameScreen currentScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                currentScreen.CameraControllerInstance.IsScrollingEnabled = true;
            };
            mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// Passes magnitude, point count and spacing unchanged to PerformShake on the current
        /// screen's camera controller.
        /// </summary>
        public void Shake(float magnitude, int numberOfPoints, float timeBetweenPoints)
        {
            Action action = () => 
            {
                NewBaron.Screens.GameScreen currentScreen = (FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen);
                currentScreen.CameraControllerInstance.PerformShake(magnitude, numberOfPoints, timeBetweenPoints);
            };
            mScriptEngine.CreateGeneralAction(action);
        }
    }
}
