/*
 * Sets Visible on every TutorialArrow in a PositionedObjectList by walking it by index, so a whole
 * group of arrows can be shown or hidden with one call.
 */
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Screens;
namespace NewBaron.Entities.GameScreen.Hud
{
	public static class TutorialArrowExtensionMethods
	{
		public static void SetVisible (this PositionedObjectList<TutorialArrow> list, bool value)
		{
			for (int i = 0; i < list.Count; i++)
			{
				list[i].Visible = value;
			}
		}
	}
}
