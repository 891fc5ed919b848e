/*
 * Queues script items that show, move and hide tutorial arrows, fetched by index through
 * TutorialArrowAction.GetCurrentTutorialArrow. Indexes 1 and 2 are the regular arrows, and 3 is
 * the index the HUD-layer methods use. HideTutorialArrow and ShowTutorialArrow check the index
 * when called and throw before anything is queued. Hiding adds a TutorialArrowAction object, while
 * the show methods queue lambdas that set the arrow's visibility, position and movement state when
 * they run.
 */
using System;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;


namespace NewBaron.ScreenScripting
{
    public class TutorialArrowActionFactory
    {
        FlatRedBall.Scripting.ScriptEngine mScriptEngine;

        public TutorialArrowActionFactory(ScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public void HideTutorialArrow(int index)
        {
            // Accepts 1 through 3, so unlike ShowTutorialArrow it can also hide index 3.
            if (index < 1 || index > 3)
            {
                throw new ArgumentException("Index must be 1, 2 or 3");
            }

            TutorialArrowAction scriptItem = new TutorialArrowAction();
            scriptItem.Index = index;
            scriptItem.Visible = false;

            mScriptEngine.AddAction(scriptItem);
        }

        public void HideHudLayerTutorialArrow()
        {
            HideTutorialArrow(3);
        }

        void ShowTutorialArrowHelper(int index, float relativeX, float relativeY)
        {
            Action actionToCall = () =>
                {
                    TutorialArrow tutorialArrow = TutorialArrowAction.GetCurrentTutorialArrow(index);

                    tutorialArrow.Visible = true;
                    tutorialArrow.RelativeX = relativeX;
                    tutorialArrow.RelativeY = relativeY;
                    // UpdateOrientation runs after the new relative position is set, so it works
                    // from that position.
                    tutorialArrow.UpdateOrientation();
                    tutorialArrow.CurrentMovementState = TutorialArrow.MovementState.StaticLocation;


                };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }

        public void ShowHudLayerTutorialArrow(float relativeX, float relativeY)
        {
            // There is no range check on this path, and it is the only way to show index 3 with a
            // static arrow.
            int index = 3;
            ShowTutorialArrowHelper(index, relativeX, relativeY);
        }

        public void ShowTutorialArrow(int index, float relativeX, float relativeY)
        {
            if (index != 1 && index != 2)
            {
                throw new ArgumentException("Index must be 1 or 2");
            }

            ShowTutorialArrowHelper(index, relativeX, relativeY);
        }

        /// <summary>
        /// Shows arrows 1 to numberOfArrows offsetX across from their parent, turned to rotation
        /// degrees rather than towards the parent, bouncing in place.
        /// </summary>
        public void ShowRotatedTutorialArrow(float offsetX, float rotation, int numberOfArrows)
        {
            Action actionToCall = () =>
                {
                    // Runs from 1 to numberOfArrows inclusive, so 2 shows arrows 1 and 2, and 0 or
                    // less shows none. No index check is made, so the count alone decides which
                    // indexes are fetched.
                    for (int index = 1; index <= numberOfArrows; index++)
                    {
                        TutorialArrow tutorialArrow = TutorialArrowAction.GetCurrentTutorialArrow(index);

                        tutorialArrow.Visible = true;
                        tutorialArrow.RelativeX = offsetX;
                        tutorialArrow.RelativeY = 0;
                        // Rotation is given in degrees and converted, so 90 becomes about 1.571
                        // radians.
                        tutorialArrow.RelativeRotationZ = MathHelper.ToRadians(rotation);
                        tutorialArrow.CurrentMovementState = TutorialArrow.MovementState.StaticLocation;
                    }
                };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }

        public void ShowSlidingTutorialArrow(int index, float relativeX1, float relativeY1, float relativeX2, float relativeY2)
        {
            Action actionToCall = () =>
                {
                    TutorialArrow tutorialArrow = TutorialArrowAction.GetCurrentTutorialArrow(index);

                    // Only the start and end points and the ShowingStarting state are set here.
                    // RelativeX and RelativeY are not touched, and no index check is made.
                    tutorialArrow.StartingLocation = new Vector3(relativeX1, relativeY1, 0);
                    tutorialArrow.EndingLocation = new Vector3(relativeX2, relativeY2, 0);

                    tutorialArrow.Visible = true;
                    tutorialArrow.CurrentMovementState = TutorialArrow.MovementState.ShowingStarting;
                };

            mScriptEngine.CreateGeneralAction(actionToCall);
        }


    }
}
