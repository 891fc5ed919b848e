/*
 * Adds an extension method that sets one Visible value on every ColorPreviewer in a positioned
 * list.
 */
namespace NewBaron.Entities.RoomFilling
{
    public static class ColorPreviewerExtensionMethods
    {
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.RoomFilling.ColorPreviewer> list, bool value)
        {
            // The count is read once, so items added during the loop are not visited.
            for (int count = list.Count, i = 0; i < count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
