/*
 * Extension that shows or hides every GiantNora in a list by setting each one's Visible flag.
 */
using FlatRedBall.Math;

namespace NewBaron.Entities.GameScreen
{
    public static class GiantNoraExtensionMethods
    {
        public static void SetVisible(this PositionedObjectList<GiantNora> list, bool value)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
