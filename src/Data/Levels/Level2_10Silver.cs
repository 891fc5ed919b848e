/*
 * Runs the level with timed spawns and fog of war, and rolls once with a 0.6 chance to add a
 * CrateMonster spawn at time 25. The level is won when the first enemy building in BuildingOrder
 * is dead.
 */
using FlatRedBall;

namespace NewBaron.Data.Levels
{
    class Level2_10Silver : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            
            SetTimedSpawnsFromCsv();
            
            If.True();
            Do.ShowFogOfWar();
            
            double chance = .6;
            bool shouldTrap = FlatRedBallServices.Random.NextDouble() <= chance;
            
            if (shouldTrap) {
                If.AtTime(25);
                Do.SpawnEnemyCreep("CrateMonster");
            }
            
            If.EnemyBuildingIsDead(NewBaron.DataTypes.BuildingInfo.BuildingOrder[0]);
            Do.EndLevelWin();
            
        }
    }
}
