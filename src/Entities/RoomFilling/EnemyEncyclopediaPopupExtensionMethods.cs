/*
 * Adds a list-level call that sets the same visibility on every encyclopedia popup in a positioned
 * list.
 */
using System;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using NewBaron.Entities.Misc;
using FlatRedBall.Math.Geometry;

namespace NewBaron.Entities.RoomFilling
{
    public static class EnemyEncyclopediaPopupExtensionMethods
    {
		public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<EnemyEncyclopediaPopup> list, bool value)
		{
			// The count is read once before looping, and an empty list changes nothing.
			for (int count = list.Count, i = 0; i < count; i++)
			{
				list[i].Visible = value;
			}
		}

	}
}
