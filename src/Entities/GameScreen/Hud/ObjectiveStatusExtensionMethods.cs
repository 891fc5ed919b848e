/*
 * Shows or hides a whole PositionedObjectList of ObjectiveStatus items in one call.
 */
using System;

namespace NewBaron.Entities.GameScreen.Hud
{
    public static class ObjectiveStatusExtensionMethods
    {
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<ObjectiveStatus> list, bool value)
        {
            // Sets each item's Visible; an empty list changes nothing.
            for (var i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
