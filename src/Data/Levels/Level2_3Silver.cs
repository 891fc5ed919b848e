/*
 * Loads the timed spawns from CSV and ends the level as a win once the enemy building at index 0
 * of BuildingInfo.BuildingOrder is destroyed; no other building has to fall.
 */
#region using Statements

using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math;


using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.DataTypes;

using NewBaron.ScreenScripting;

#endregion

namespace NewBaron.Data.Levels
{
    class Level2_3Silver : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            {
                Do.EndLevelWin();
            }
        }
    }
}
