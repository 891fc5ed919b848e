/*
 * Sets Visible on each SmoothScrollingContainer in a PositionedObjectList, so a whole group is
 * shown or hidden in one call.
 */
using FlatRedBall.Graphics;
using FlatRedBall.Math;

namespace NewBaron.Entities.RoomFilling
{
    public static class SmoothScrollingContainerExtensionMethods
    {
        public static void SetVisible(this PositionedObjectList<SmoothScrollingContainer> list, bool value)
        {
            for(int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
