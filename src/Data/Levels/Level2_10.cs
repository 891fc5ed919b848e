/*
 * Sets up the level with timed spawns from the CSV, fog of war and a disabled build frame 2. It
 * rolls once at Initialize to decide whether a CrateMonster spawn at time 15 is registered at all.
 */
using FlatRedBall;

namespace NewBaron.Data.Levels
{
    class Level2_10 : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            
            SetTimedSpawnsFromCsv();
            
            If.True();
            Do.ShowFogOfWar();
            Do.BuildMenu.DisableBuildingFrameInstance(2);
            
            double chance = .4;
            // NextDouble returns a value in [0, 1), so the trap is added in about 40% of runs. For
            // example, a roll of 0.35 adds it and a roll of 0.41 does not.
            bool shouldTrap = FlatRedBallServices.Random.NextDouble() <= chance;
            
            if (shouldTrap) {
                If.AtTime(15);
                Do.SpawnEnemyCreep("CrateMonster");
            }
            
            // When the first building in BuildingOrder dies, a unit and a building are unlocked in
            // the profile.
            If.EnemyBuildingIsDead(NewBaron.DataTypes.BuildingInfo.BuildingOrder[0]);
            Do.Profile.UnlockUnit(GlobalContent.EnemyInfo["PorcupineBlue"]);
            Do.Profile.UnlockBuilding(GlobalContent.BuildingInfo["MilitarySchool"]);
        }
    }
}
