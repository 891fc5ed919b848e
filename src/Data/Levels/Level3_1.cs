/*
 * Loads timed spawns from CSV and, at time 0, sets the camera swaying for the level.
 */
using FlatRedBall;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level3_1 : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            If.AtTime(0);
                Do.Camera.SetSwaying();
            End();
        }
    }
}
