/*
 * Runs the base setup and loads timed spawns from CSV, then ends the level as a win once the enemy
 * building named by BuildingInfo.BuildingOrder[0] is destroyed.
 */
using NewBaron.ScreenScripting;

using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.DataTypes;

namespace NewBaron.Data.Levels
{
    class Level1_2Silver : GameScreenScriptEngine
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
