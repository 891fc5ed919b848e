/*
 * Adds a SetVisible extension to a PositionedObjectList of StartButton that gives every button in
 * it the same visibility value.
 */
using FlatRedBall;

using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;



namespace NewBaron.Entities.RoomFilling
{
	public static class StartButtonExtensionMethods
	{
	    public static void SetVisible (this PositionedObjectList<StartButton> list, bool value) 
	    { 
	        // Walks from the last index down to zero, so an empty list changes nothing.
	        for (int i = list.Count - 1; i > -1; i--) 
	        { 
	            StartButton entity = list[i]; 
	            entity.Visible = value;
	        }
	    }

	}
}
