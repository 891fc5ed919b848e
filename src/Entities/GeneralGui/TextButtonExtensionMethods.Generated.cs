/*
 * Adds a helper that sets Visible on every TextButton in a PositionedObjectList, which fires each
 * button's BeforeVisibleSet and AfterVisibleSet events.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
namespace NewBaron.Entities.GeneralGui
{
	public static partial class TextButtonExtensionMethods
	{
        /// <summary>
        /// Iterates by index; an empty list changes nothing.
        /// </summary>
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<TextButton> list, bool value) 
        {
        	for (int i = 0; i < list.Count; i++)
            {
				list[i].Visible = value;
            }
        }
        
    }
}
