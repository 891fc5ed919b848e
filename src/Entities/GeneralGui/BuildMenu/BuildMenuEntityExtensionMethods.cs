/*
 * Adds a SetVisible extension to lists of BuildMenuEntity, so callers can show or hide every
 * entity in a list with one call.
 */
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using NewBaron.Factories;
using FlatRedBall.Localization;
using NewBaron.Entities.GeneralGui;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
    public static class BuildMenuEntityExtensionMethods
    {
        public static void SetVisible(this PositionedObjectList<BuildMenuEntity> list, bool value)
        {
            // Sets each entity by index; an empty list changes nothing.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
