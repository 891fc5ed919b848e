/*
 * Runs the base initialization, then loads timed spawns from CSV, with no scripted events.
 */
using FlatRedBall;

namespace NewBaron.Data.Levels
{
    class Level2_7Gold : ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();
        }
    }
}
