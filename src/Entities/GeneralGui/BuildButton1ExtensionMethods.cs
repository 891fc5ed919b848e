/*
 * Adds an extension method that sets Visible on every BuildButton1 in a PositionedObjectList in
 * one call.
 */
using FlatRedBall.Math;

namespace NewBaron.Entities.GeneralGui
{
    public static class BuildButton1ExtensionMethods
    {
        /// <summary>
        /// An empty list changes nothing.
        /// </summary>
        public static void SetVisible(this PositionedObjectList<BuildButton1> list, bool value)
        {
            for(int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
