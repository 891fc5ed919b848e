/*
 * Loads timed spawns, sways the camera from time 0, and wins the level once the first enemy
 * building in BuildingOrder is dead.
 */
using FlatRedBall;

namespace NewBaron.Data.Levels
{
	class Level2_1Silver : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			
			SetTimedSpawnsFromCsv();
			
			If.AtTime(0);
			Do.Camera.SetSwaying();
			
			If.EnemyBuildingIsDead(NewBaron.DataTypes.BuildingInfo.BuildingOrder[0]);
			Do.EndLevelWin();
			
		}
	}
}
