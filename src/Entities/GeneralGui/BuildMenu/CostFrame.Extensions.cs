/*
 * Lets a whole PositionedObjectList of CostFrame be shown or hidden with one call.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
	public static class CostFrameExtensionMethods
	{
		public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<CostFrame> list, bool value)
		{
			for (int i = 0; i < list.Count; i++)
			{
				// Uses the Visible setter, which raises BeforeVisibleSet and AfterVisibleSet.
				list [i].Visible = value;
			}
		}
	}
}
