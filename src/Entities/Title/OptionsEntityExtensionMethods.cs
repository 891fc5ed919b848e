/*
 * Adds a SetVisible helper that shows or hides every OptionsEntity in a list with one call.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.IO.Csv;
using FlatRedBall.IO;
using FlatRedBall.Math;

using NewBaron.Entities.Title;
using NewBaron.Factories;
using NewBaron.Screens;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;


namespace NewBaron.Entities.Title
{
	public static class OptionsEntityExtensionMethods
	{
		public static void SetVisible (this PositionedObjectList<OptionsEntity> list, bool value)
		{
			// An empty list leaves the loop with nothing to do. A null list throws when Count is
			// read, because the extension method has no null check.
			int count = list.Count;
			for(int i = 0; i < count; i++)
			{
				list[i].Visible = value;
			}
		}
	}
}
