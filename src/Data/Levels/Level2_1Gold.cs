/*
 * Starts the level with CSV timed spawns and a swaying camera from time 0.
 */
using FlatRedBall;

namespace NewBaron.Data.Levels
{
	class Level2_1Gold : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			
			SetTimedSpawnsFromCsv();
			
			If.AtTime(0);
			Do.Camera.SetSwaying();
		}
	}
}
