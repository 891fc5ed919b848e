/*
 * Extension method that shows or hides every creep in a positioned list by setting each creep's
 * Visible flag.
 */
using System;
using FlatRedBall.Math;

namespace NewBaron.Entities.GameScreen
{
    public static class CreepBaseExtensionMethods
    {
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<CreepBase> list, bool value)
        {
            // An empty list leaves nothing changed.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
