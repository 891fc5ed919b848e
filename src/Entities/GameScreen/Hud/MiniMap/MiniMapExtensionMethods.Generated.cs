/*
 * Adds a SetVisible extension for lists of MiniMap objects, which assigns the same Visible value
 * to every element in order.
 */
using FlatRedBall;

namespace NewBaron.Entities.GameScreen.Hud.MiniMap
{
    public static class MiniMapExtensionMethods
    {
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<MiniMap> list, bool value)
        {
            for(int count = list.Count, i = 0; i < count; i++)
                list[i].Visible = value;
        }
    }
}
