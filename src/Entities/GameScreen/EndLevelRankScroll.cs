/*
 * Hand-written half of EndLevelRankScroll. It holds an adjustment that nudges the two bar sprites
 * toward each other, plus the custom hooks the generated half calls during initialization,
 * activity, destruction and static content loading; these hooks have no bodies.
 */
#region Using Statements
using BitmapFont = FlatRedBall.Graphics.BitmapFont;

using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Gui;
using FlatRedBall.Graphics.Animation;

using Matrix = Microsoft.Xna.Framework.Matrix;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using NewBaron.Screens;

using Keys = Microsoft.Xna.Framework.Input.Keys;

using GuiManager = FlatRedBall.Gui.GuiManager;
#endregion


namespace NewBaron.Entities.GameScreen

{
    public partial class EndLevelRankScroll
    {
        #region Initialize

        /// <summary>
        /// Moves the upper bar down and the lower bar up by 0.25 each, for example 134 to 133.75
        /// and -92 to -91.75, shrinking their gap by 0.5. Repeated calls add up, and
        /// AssignCustomVariables resets the values.
        /// </summary>
        public void PerformAndroidAdjustments()
        {
            this.NoResearchAboveBar.RelativeY = this.NoResearchAboveBar.RelativeY - 0.25f;
            this.NoResearchBelowBar.RelativeY = this.NoResearchBelowBar.RelativeY + 0.25f;
        }

        void CustomInitialize()
        {


        }

        #endregion

        #region Activity

        void CustomActivity()
        {


        }

        #endregion

        #region Destroy

		void CustomDestroy()
		{
			

		}

        #endregion

        #region Static Methods
        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
        #endregion
    }
}
