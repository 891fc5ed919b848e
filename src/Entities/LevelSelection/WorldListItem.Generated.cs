/*
 * Lets one call on a list of world list items show or hide each item in it.
 */
namespace NewBaron.Entities.LevelSelection
{
	public static class WorldListItemExtensionMethods
	{
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<WorldListItem> list, bool value)
        {
			{
				// Count is read once, before the loop starts.
				int count = ((FlatRedBall.Math.AttachableList<WorldListItem> )list).Count;
				for (int i = 0; i < count; i++)
				{
					((FlatRedBall.Math.AttachableList<WorldListItem>)list)[i].Visible = value;
				}
			}
         }
     }
}
