/*
 * Loads timed spawns from CSV, then uses an unconditional block to disable build frame instance 2
 * for the level.
 */
using FlatRedBall.Math.Geometry;
using NewBaron.Entities;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level2_8 : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.True();
                Do.BuildMenu.DisableBuildingFrameInstance(2);
            End();
        }
    }
}
