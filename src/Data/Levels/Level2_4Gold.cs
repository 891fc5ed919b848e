/*
 * Level script that only runs the base initialization and loads the timed spawns from CSV, adding
 * no conditions or actions of its own.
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
    class Level2_4Gold : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();
        }
    }
}
