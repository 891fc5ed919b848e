/*
 * Loads the level's timed spawns from CSV and disables build frame 2 in an unconditional block. At
 * time 0 it lays five enemy mines. When the enemy building at index 0 of
 * BuildingInfo.BuildingOrder dies, it unlocks the LandMine ability in the profile.
 */
using FlatRedBall;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level2_7 : GameScreenScriptEngine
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
                Do.CreateEnemyMine(50);
                // Offsets are written as 50 plus a step, so the five mines sit at 13, 50, 65, 70
                // and 75.
                Do.CreateEnemyMine(50 + 15);
                Do.CreateEnemyMine(50 + 20);
                Do.CreateEnemyMine(50 + 25);
            End();
            If.EnemyBuildingIsDead(DataTypes.BuildingInfo.BuildingOrder[0]);
                Do.Profile.UnlockAbility("LandMine");
            End();
        }
    }
}
