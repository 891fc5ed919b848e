/*
 * Loads CSV-timed spawns after base setup, then under If.True() turns on camera swaying.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_1Silver : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			SetTimedSpawnsFromCsv();
                           		If.True();
		   		Do.Camera.SetSwaying();
				
		}
	}
}
