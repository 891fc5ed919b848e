/*
 * Loads timed spawns from CSV and calls EndLevelWin once the enemy building at index 0 of
 * BuildingInfo.BuildingOrder is dead.
 */
using FlatRedBall;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level2_8Silver : ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.EnemyBuildingIsDead(DataTypes.BuildingInfo.BuildingOrder[0]);
                Do.EndLevelWin();
            End();
        }

    }
}
