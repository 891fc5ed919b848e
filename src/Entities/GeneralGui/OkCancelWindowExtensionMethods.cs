/*
 * Shows or hides every OkCancelWindow in a list at once.
 */
namespace NewBaron.Entities.GeneralGui
{
    public static class OkCancelWindowExtensionMethods
    {
        #region SetVisible

        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<OkCancelWindow> list, bool value)
        {
            // Count is read once, so the list must not shrink during the loop.
            for (int count = list.Count, i = 0; i < count; i++)
            {
                list[i].Visible = value;
            }
        }

        #endregion
    }
}
