/*
 * Holds the other half of the partial strip class: the static ContentManagerName shared by every
 * instance and by the static loader, and empty hooks that the generated half calls from
 * AddToManagers, Activity, Destroy and LoadStaticContent.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
using BlendState = Microsoft.Xna.Framework.Graphics.BlendState;
using NewBaron.Screens;
using NewBaron.Entities;



namespace NewBaron.Entities.LevelSelection
{
	public partial class LevelSelectionButtonStrip    
    {
        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
        /// <summary>
        /// Runs last in AddToManagers, after the handle is attached and AssignCustomVariables has
        /// set X and Visible.
        /// </summary>
        private void CustomInitialize()
        {
		
        }
        private void CustomActivity()
        {
		
        }
        private void CustomDestroy()
        {
		
        }
        private static void CustomLoadStaticContent(string contentManagerName)
        {
            
        }
    }
}
