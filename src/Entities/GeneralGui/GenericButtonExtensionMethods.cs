/*
 * Adds a SetVisible extension to PositionedObjectList<GenericButton>, so one call shows or hides
 * each button in the list.
 */
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Math;
namespace NewBaron.Entities.GeneralGui
{
    public static class GenericButtonExtensionMethods
    {
        public static void SetVisible(this PositionedObjectList<GenericButton> list, bool value)
        {
            // Every element gets the same value; an empty list changes nothing.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
