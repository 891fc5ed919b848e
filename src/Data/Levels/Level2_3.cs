/*
 * Sets up the level's script by loading its timed spawns from the CSV data, then uses an
 * always-true condition to disable build menu frame 2 from the start.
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
    class Level2_3 : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.True();
            Do.BuildMenu.DisableBuildingFrameInstance(2);
        }
    }
}
