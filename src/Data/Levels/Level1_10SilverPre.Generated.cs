/*
 * Under If.True(), sets the camera at 10, runs delay "1" with 3, and after that moves the camera
 * to 70.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_10SilverPre : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			                           If.True();
         Do.Camera.MoveTo(10,0); Do.Time.Delay("1", 3); AfterThat(); 
        Do.Camera.MoveTo(70,13); 
		}
	}
}
