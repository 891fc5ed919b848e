/*
 * Runs the base setup, then loads timed enemy spawns through SetTimedSpawnsFromCsv, adding no
 * conditions or actions of its own.
 */
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.ScreenScripting;

using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level1_2Gold : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

        }
    }
}
