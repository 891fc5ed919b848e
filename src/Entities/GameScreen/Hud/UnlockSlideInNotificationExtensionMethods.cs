/*
 * Adds an extension method that sets the Visible flag on every UnlockSlideInNotification in a
 * PositionedObjectList in one call.
 */
using System;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Audio;
using System.Xml.Serialization;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using FlatRedBall.Screens;
using FlatRedBall.Instructions.Reflection;


namespace NewBaron.Entities.GameScreen.Hud
{
	public static class UnlockSlideInNotificationExtensionMethods 
	{		
        /// <summary>
        /// Calling this on a null list throws a NullReferenceException when Count is read.
        /// </summary>
        public static void SetVisible(this PositionedObjectList<UnlockSlideInNotification> list, bool value)
        {
            // Count is read once before the loop, and an empty list leaves nothing changed.
            for (int count = list.Count, i = 0; i < count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
