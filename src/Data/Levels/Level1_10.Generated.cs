/*
 * Sets up the level: base initialization and CSV-timed spawns, then If.True() with build-menu
 * frames 1 and 2 disabled; when the enemy building at BuildingOrder[0] is dead, SlugGreen and the
 * Armory unlock and the level ends won.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_10 : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			SetTimedSpawnsFromCsv();                           If.True(); 
                         Do.BuildMenu.DisableBuildingFrameInstance(1); 
                         Do.BuildMenu.DisableBuildingFrameInstance(2); If.EnemyBuildingIsDead(DataTypes.BuildingInfo.BuildingOrder[0]); 
                        Do.Profile.UnlockUnit("SlugGreen"); 
                        Do.Profile.UnlockBuilding(GlobalContent.BuildingInfo["Armory"]); 
                        	 Do.EndLevelWin();
		}
	}
}
