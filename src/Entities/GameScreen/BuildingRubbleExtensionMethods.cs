/*
 * Extension method that sets Visible on every BuildingRubble in a list, walking from the last
 * index to the first.
 */
namespace NewBaron.Entities.GameScreen
{

    public static class BuildingRubbleExtensionMethods
    {
    
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<BuildingRubble> list, bool value)

        {

            for (int i = list.Count - 1; i > -1; i--)

            {

                list[i].Visible = value;

            }

        }

    }

}
