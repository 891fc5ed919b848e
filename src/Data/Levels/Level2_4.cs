/*
 * Loads the timed spawns from CSV and, under an AtTime(0) condition, disables build menu frame 2
 * as soon as play begins.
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
    class Level2_4 : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.AtTime(0);
            Do.BuildMenu.DisableBuildingFrameInstance(2);
        }
    }
}
