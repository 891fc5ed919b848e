/*
 * Adds a SetVisible extension for lists of ResearchDisplay entities, setting each element's
 * Visible in index order.
 */
namespace NewBaron.Entities.GameScreen
{
	public static class ResearchDisplayExtensionMethods
	{
		public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.ResearchDisplay> list, bool value)
		{
			for (int i = 0; i < list.Count; i++)
			{
				NewBaron.Entities.GameScreen.ResearchDisplay entity = list[i];
				entity.Visible = value;
			}
		}
	}
}
