namespace NewBaron.Entities.GeneralGui
{
	public static class ContactUsButtonExtensionMethods
	{
        /// <summary>
        /// Sets the Visible property on all items in the list.
        /// </summary>
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.ContactUsButton> list, bool value)
		{
			// Empty list leaves nothing changed; indexing by count assumes setting Visible does
			// not add or remove list items.
			for (int i = 0; i < list.Count; i++)
			{
				var instance = list[i];
				 instance.Visible = value;
			}
		}
		

	}
}
