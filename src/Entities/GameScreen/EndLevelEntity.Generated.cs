// Generated Code
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using FlatRedBall.Math.Geometry;
using PositionedObject = FlatRedBall.PositionedObject;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Instructions;
using MonoGames = Microsoft.Xna.Framework;

namespace NewBaron.Entities.GameScreen
{
    public static class EndLevelEntityExtensionMethods
    {
        /// <summary>
        /// Sets Visible on each EndLevelEntity in the list, in index order. An empty list changes
        /// nothing, and each item takes the value through its own Visible property.
        /// </summary>
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<EndLevelEntity> list, bool value) 
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
