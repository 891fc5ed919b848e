/*
 * After base setup and CSV-timed spawns, one trigger ends the level won when the enemy building at
 * BuildingOrder[0] is dead.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_10Silver : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			SetTimedSpawnsFromCsv();
                        If.EnemyBuildingIsDead(DataTypes.BuildingInfo.BuildingOrder[0]);
                        	 Do.EndLevelWin();
		}
	}
}
