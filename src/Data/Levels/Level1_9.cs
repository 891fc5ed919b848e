/*
 * Loads timed spawns from CSV, disables build frame instances 1 and 2 at level start, and wins the
 * level when the first building in BuildingInfo.BuildingOrder is destroyed.
 */
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework;

namespace NewBaron.Data.Levels
{
	class Level1_9 : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.True();
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);

            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            Do.EndLevelWin();

        }
        
	}
}
