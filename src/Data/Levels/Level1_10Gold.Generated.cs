/*
 * Runs base initialization, then loads timed spawns from the CSV, and adds no triggers.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_10Gold : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			SetTimedSpawnsFromCsv();
		}
	}
}
