/*
 * Lets a whole list of encyclopedia buttons be shown or hidden with one call.
 */
using FlatRedBall.Math;

namespace NewBaron.Entities.RoomFilling
{
    public static class EncyclopediaButtonExtensionMethods
    {
        public static void SetVisible(this PositionedObjectList<EncyclopediaButton> list, bool value)
        {
            // An empty list changes nothing.
            for (int i = 0; i < list.Count; ++i)
            {
                list[i].Visible = value;
            }
        }
    }
}
