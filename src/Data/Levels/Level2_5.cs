/*
 * Loads the timed spawns from CSV and, under an always-true condition, turns on fog of war and
 * disables build menu frame 2 from the start.
 */
#region using Statements

using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math;


using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.DataTypes;

using NewBaron.ScreenScripting;
using NewBaron.Entities.GeneralGui;

#endregion

namespace NewBaron.Data.Levels
{
    class Level2_5 : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.True();
            Do.ShowFogOfWar();
            Do.BuildMenu.DisableBuildingFrameInstance(2);
        }
    }
}
