/*
 * Script action that shows, hides and places one of three tutorial arrows on the current screen.
 * Execute looks up the arrow by Index and applies Visible. When the arrow is shown, it also sets
 * the relative position, updates the orientation and puts the arrow in its static movement state;
 * hiding leaves the position untouched. The action completes immediately.
 */
using FlatRedBall.Scripting;
using FlatRedBall.Screens;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens.ScreenInterfaces;

namespace NewBaron.Actions.LevelActions
{
    public class TutorialArrowAction : IScriptAction
    {
        #region Fields/Properties


        public float RelativeX { get; set; }

        public float RelativeY { get; set; }

        public bool Visible { get; set; }

        public int Index { get; set; }

        #endregion

        #region Methods

        public bool IsComplete()
        {
            return true;
        }

        public bool Execute()
        {
            var arrow = GetCurrentTutorialArrow(this.Index);
            arrow.Visible = this.Visible;
            if(arrow.Visible)
            {
                arrow.RelativeX = this.RelativeX;
                arrow.RelativeY = this.RelativeY;

                arrow.UpdateOrientation();

                arrow.CurrentMovementState = TutorialArrow.MovementState.StaticLocation;
            }
            return true;
        }

        /// <summary>
        /// Index is 1-based: 1, 2 and 3 map to the container's first, second and third arrow
        /// instances, and any other value throws. A screen that does not implement
        /// ITutorialArrowContainer also throws, so the method only returns when both the index and
        /// the screen are valid.
        /// </summary>
        public static TutorialArrow GetCurrentTutorialArrow(int index)
        {
            TutorialArrow arrow = null;
            Screen currentScreen = ScreenManager.CurrentScreen;

            if(currentScreen is ITutorialArrowContainer)
            { 
                if(index == 1)
                {
                    arrow = ((ITutorialArrowContainer)ScreenManager.CurrentScreen).TutorialArrowInstance;
                }
                else if (index == 2)
                {
                    arrow = ((ITutorialArrowContainer)ScreenManager.CurrentScreen).TutorialArrowInstance2;
                }
                else if (index == 3)
                {
                    arrow = ((ITutorialArrowContainer)ScreenManager.CurrentScreen).TutorialArrowInstance3;
                }
                else
                {
                    throw new System.Exception("index must be 1, 2, or 3");
                }
            }
            else
            {
                throw new System.Exception("The current screen does not implement the ITutorialArrowContainer interface");
            }

            return arrow;
        }

        #endregion
    }
}
