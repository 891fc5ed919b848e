/*
 * Shows Baron, spawned as an enemy creep at 0, while two named delays are started and the camera
 * moves toward 60. Once the BaronWalk delay expires, Baron walks to 45 and then idles facing
 * right.
 */
namespace NewBaron.Data.Levels
{
	class Level2_1SilverPre : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			
			If.True();
			Do.Camera.SetSwaying();
			
			Do.Camera.MoveTo(0,0);
			Do.SpawnEnemyCreep("Baron", "Baron", 0);
			
			Do.Time.Delay("BaronWalk", 2.5);
			Do.Time.Delay("1", 3);
			AfterThat();
			
			Do.Camera.MoveTo(60, 13);
			
			// Baron's walk waits on the BaronWalk delay of 2.5, not on the camera move.
			If.Time.DelayExpired("BaronWalk");
			Do.WalkTo("Baron", 45);
			AfterThat();
			
			Do.AnimateCreep("Baron", "IdleRight");
			
			
		}
	}
}
