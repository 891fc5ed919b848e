/*
 * Sets up this level variant by running the shared screen setup and then loading timed spawns from
 * CSV.
 */
using FlatRedBall;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level3_2Gold : GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();

			SetTimedSpawnsFromCsv();
		}
	}
}
