/*
 * Adds an extension method that sets Visible to the given value on each ColorPreviewBar in a
 * FlatRedBall PositionedObjectList, so callers can show or hide them all in one call.
 */
using NewBaron.Entities.RoomFilling;

namespace NewBaron.Entities.RoomFilling
{
    public static class ColorPreviewBarExtensionMethods
    {
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<ColorPreviewBar> list, bool value)
        {
            var count = list.Count;
            for(var i = 0; i < count; i++)
            {
                list[i].Visible = value;
            }
        }
    }

}
