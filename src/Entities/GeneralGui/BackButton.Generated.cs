/*
 * Adds a SetVisible extension to lists of BackButton, so that a whole list can be shown or hidden
 * with one call.
 */
using NewBaron.DataTypes;
using NewBaron.Entities;
using NewBaron.Screens;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Screens;
using FlatRedBall.Math;
using XnaAndMglColor = Microsoft.Xna.Framework.Color;

using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Color = Microsoft.Xna.Framework.Color;
using FlatRedBall.Debugging;

namespace NewBaron.Entities.GeneralGui
{
    public static class BackButtonExtensionMethods
    {
        /// <summary>
        /// Sets Visible on each item in index order to the same value. An empty list changes
        /// nothing, and a null list throws when Count is read.
        /// </summary>
        public static void SetVisible (this PositionedObjectList<BackButton> list, bool value)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
