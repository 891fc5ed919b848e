/*
 * Loads timed spawns from CSV and disables build frame 2. At time 0 it lays six enemy mines at 13,
 * 18, 23, 65, 70 and 75: two groups of three, spaced 5 apart.
 */
using FlatRedBall;
using NewBaron.Performance;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level2_9 : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();
            If.True();
                Do.BuildMenu.DisableBuildingFrameInstance(2);
            End();

            If.AtTime(0);
                Do.CreateEnemyMine(13);
                Do.CreateEnemyMine(13 + 5);
                Do.CreateEnemyMine(13 + 10);
                Do.CreateEnemyMine(50 + 15);
                Do.CreateEnemyMine(50 + 20);
                Do.CreateEnemyMine(50 + 25);
            End();
        }
    }
}
