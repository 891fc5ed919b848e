/*
 * Runs a camera-only script. The camera is placed at 0, a delay named "1" with a value of 3 runs,
 * and then the camera moves to 60 with a second argument of 13. No characters, dialog or
 * transition are used.
 */
using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities;
using FlatRedBall.Localization;


using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities;
using FlatRedBall.Localization;

namespace NewBaron.Data.Levels
{
	class Level3_8SilverPre
		: GameScreenScriptEngine
	{
		
		public override void Initialize()
		{
			base.Initialize();
			If.True();
			
			Do.Camera.MoveTo(0, 0);
			Do.Time.Delay("1", 3);
			AfterThat();
			Do.Camera.MoveTo(60, 13);
		}
	}
}
