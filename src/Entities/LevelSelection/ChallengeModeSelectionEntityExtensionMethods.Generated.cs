/*
 * Extends lists of challenge mode selection entities so one call sets the same visibility on every
 * element.
 */
namespace NewBaron.Entities.LevelSelection
{
    public static class ChallengeModeSelectionEntityExtensionMethods
    {
        public static void SetVisible (  this FlatRedBall.Math.PositionedObjectList<ChallengeModeSelectionEntity> list,  bool value)        
        {  
            // An empty list is left unchanged.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
