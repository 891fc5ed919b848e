/*
 * Adds an extension method that shows or hides every EncyclopediaTab in a positioned list in one
 * call, by setting each tab's Visible flag.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Localization;
using FlatRedBall.Screens;
using FlatRedBall.Math;
using NewBaron.Entities.RoomFilling;
namespace NewBaron.Entities.RoomFilling
{
    public static class EncyclopediaTabExtensionMethods
    {
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<EncyclopediaTab> list, bool value)
        {
            // An empty list changes nothing, while a null list throws when Count is read.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
