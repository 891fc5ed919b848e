using NewBaron.ScreenScripting;
using NewBaron.Entities.Ability;
using NewBaron.Entities.Ally;
using NewBaron.Entities.Boss;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities.Unit;
using NewBaron.Levels;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.ScreenScripting.Carriers;
using NewBaron.ScreenScripting.Properties;
using NewBaron.ScreenScripting.Time;
using NewBaron.ScreenScripting.Audio;
using NewBaron.ScreenScripting.Cameras;
using NewBaron.Entities;
using NewBaron.ScreenScripting.BuildMenu;
using FlatRedBall.Localization;


using NewBaron.ScreenScripting;
using NewBaron.Entities.Ability;
using NewBaron.Entities.Ally;
using NewBaron.Entities.Boss;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities.Unit;
using NewBaron.Levels;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.ScreenScripting.Carriers;
using NewBaron.ScreenScripting.Properties;
using NewBaron.ScreenScripting.Time;
using NewBaron.ScreenScripting.Audio;
using NewBaron.ScreenScripting.Cameras;
using NewBaron.Entities;
using NewBaron.ScreenScripting.BuildMenu;
using FlatRedBall.Localization;

namespace NewBaron.Data.Levels
{
	/// <summary>
	/// A short camera pan with no characters and no end step. It starts at 0 and, after a 3 delay,
	/// pans to 60 over 13.
	/// </summary>
	class Level3_8SilverPre
		: GameScreenScriptEngine
	{
		
		public override void Initialize()
		{
			base.Initialize();
			If.True();
			
			// A duration of 0 puts the camera at 0 straight away, so the pan always starts from
			// the same place.
			Do.Camera.MoveTo(0, 0);
			Do.Time.Delay("1", 3);
			AfterThat();
			Do.Camera.MoveTo(60, 13);
		}
	}
}
