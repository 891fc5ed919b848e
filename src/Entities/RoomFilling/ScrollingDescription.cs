/*
 * Gives the description its scrolling behaviour. Each frame CustomActivity calls CheckArrows,
 * which shows or hides the optional up and down arrows by comparing the container's Y with MinY
 * and MaxY. Each time DisplayText is set, OnAfterDisplayTextSet recomputes MaxY from the wrapped
 * line count and moves Y back to StartingY. StartingY and NumberOfLinesBeforeScrollingIsAllowed
 * are read only at that moment, so set them before assigning text.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
using System;
using System.Linq;

namespace NewBaron.Entities.RoomFilling
{
	public partial class ScrollingDescription
	{
        private ScrollIndicationArrow mDownArrow;
        private ScrollIndicationArrow mUpArrow;

		/// <summary>
		/// Write-only; while null, CheckArrows skips this arrow.
		/// </summary>
		public ScrollIndicationArrow DownArrow
		{
			set
			{
				mDownArrow = value;
			}
		}
		
		public ScrollIndicationArrow UpArrow
		{
			set
			{
				mUpArrow = value;
			}
		}


        public float StartingY;
        /// <summary>
        /// Lines that fit without scrolling; only lines beyond this count add scroll range.
        /// </summary>
        public int NumberOfLinesBeforeScrollingIsAllowed;


        private void CustomInitialize()
		{


		}

        private void CustomActivity()
        {
            CheckArrows();
        }

        private void CheckArrows()
        {
            float number;
            // Attached containers scroll in parent space, so relative Y is compared with the
            // limits.
            if (Parent == null)
            {
                number = this.Y;
            }
            else
            {
                number = this.RelativeY;
            }
            if (mDownArrow != null)
            {
                // The one-unit margin hides the down arrow just before MaxY is reached.
                float valueForMaximumScrolledToBeFinished = this.MaxY - 1;
                bool shouldArrowBeVisible = TextAlphaBetaInstance.DisplayText != null
                    && TextAlphaBetaInstance.DisplayText != string.Empty
                    && number < valueForMaximumScrolledToBeFinished;
                mDownArrow.Visible = shouldArrowBeVisible;
            }
            if(mUpArrow != null)
            {
                float valueForMinimumScrolledToBeFinished = this.MinY + 1;
                bool shouldArrowBeVisible = TextAlphaBetaInstance.DisplayText != null
                    && TextAlphaBetaInstance.DisplayText != string.Empty
                    && number > valueForMinimumScrolledToBeFinished;
                mUpArrow.Visible = shouldArrowBeVisible;
            }
        }

        private void CustomDestroy()
		{


		}

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        public void ScrollToTop()
        {
            if(Parent == null)
            {
                // Zeroing velocity and acceleration stops any scrolling still in progress.
                Y = MinY;
                YVelocity = 0;
                YAcceleration = 0;
            }
            else
            {
                RelativeY = MinY;
                RelativeYVelocity = 0;
                RelativeYAcceleration = 0;
                mLastY = RelativeY;
            }
        }

        private void OnAfterDisplayTextSet(object sender, EventArgs e)
        {
            int numberOfLines = TextAlphaBetaInstance.TextInstance.NumberOfLines;
            int maximumLineSkipCount = Math.Max(0,numberOfLines - NumberOfLinesBeforeScrollingIsAllowed);
            // With 8 lines, a limit of 5 and a line distance of 19.5, MaxY = StartingY + 58.5;
            // with 5 or fewer lines, MaxY = StartingY.
            MaxY = StartingY + maximumLineSkipCount * TextAlphaBetaInstance.TextInstance.NewLineDistance;
            Y = StartingY;
            
            
        }

        private void OnAfterScaleYSet(object sender, EventArgs e)
        {

        }
    }
}
