/*
 * Loads CSV-timed spawns and wins once the enemy building named by BuildingOrder[0] is destroyed.
 */
using NewBaron.DataTypes;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level1_3Silver : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            Do.EndLevelWin();
        }
    }
}
