/*
 * Sets the Visible flag of every encyclopedia index entry in a list to one value, as an extension
 * method.
 */
using FlatRedBall.Math;

namespace NewBaron.Entities.RoomFilling
{
    public static class EncyclopediaIndexEntryExtensionMethods
    {
        public static void SetVisible(this PositionedObjectList<EncyclopediaIndexEntry> list, bool value)
        {
            // An empty list changes nothing.
            for(int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
