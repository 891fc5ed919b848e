/*
 * Loads CSV-timed spawns after base setup, then at time 0 turns on camera swaying.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_1Gold : NewBaron.ScreenScripting.GameScreenScriptEngine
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
