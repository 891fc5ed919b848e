/*
 * Builds this level variant from the base setup and CSV timed spawns, and adds a win once a chosen
 * enemy building dies.
 */
using FlatRedBall.Graphics.Animation;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Screens;
using FlatRedBall.Input;
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Screens;
using FlatRedBall.Math;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level1_4Silver :GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            // The target is the first entry of BuildingInfo.BuildingOrder, so reordering that list
            // changes which building ends the level.
            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            Do.EndLevelWin();
        }
    }
}
