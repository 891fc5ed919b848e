/*
 * Extension method that sets Visible on every popup in a FlatRedBall positioned list with one
 * call.
 */
namespace NewBaron.Entities.RoomFilling
{
    public static class ColorStrengthPopupExtensionMethods
    {
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<ColorStrengthPopup> list, bool value)
        {
            // An empty list changes nothing.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
