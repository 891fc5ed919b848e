/*
 * Runs the base setup, then loads timed spawns from CSV data.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level1_3Gold : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();
        }

    }
}
