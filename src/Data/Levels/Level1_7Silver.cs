/*
 * Runs the base setup and loads timed spawns from CSV, then wins the level once the enemy building
 * at index 0 of BuildingInfo.BuildingOrder is destroyed.
 */
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level1_7Silver : GameScreenScriptEngine
	{
		 public Level1_7Silver() : base() { }

        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();
          
            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            Do.EndLevelWin();
        }
    }
}
