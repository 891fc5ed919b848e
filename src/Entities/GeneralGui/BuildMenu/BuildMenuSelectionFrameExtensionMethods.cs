/*
 * Lets a whole PositionedObjectList of BuildMenuSelectionFrame be shown or hidden with one call.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
	public static class BuildMenuSelectionFrameExtensionMethods
	{
		public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<BuildMenuSelectionFrame> list, bool value)
		{
			for (int i = 0; i < list.Count; i++)
			{
				// An empty list leaves nothing changed.
				list [i].Visible = value;
			}
		}
	}
}
