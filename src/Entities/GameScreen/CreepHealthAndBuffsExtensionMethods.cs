/*
 * Sets Visible to the same value on every CreepHealthAndBuffs in a positioned object list, in
 * index order.
 */
namespace NewBaron.Entities.GameScreen
{
    public static class CreepHealthAndBuffsExtensionMethods
    {
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepHealthAndBuffs> list, bool value)
        {
            // Count is read once before the loop, and an empty list changes nothing.
            for (int count = list.Count, index = 0; index < count; index++)
            {
                list[index].Visible = value;
            }
        }
    }
}
