/*
 * Starts the level with timed spawns and fog of war. It then rolls once, with a 0.7 chance, to
 * decide whether to register a CrateMonster spawn at time 40.
 */
using FlatRedBall;

namespace NewBaron.Data.Levels
{
    class Level2_10Gold : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            
            SetTimedSpawnsFromCsv();
            
            If.True();
            Do.ShowFogOfWar();

            double chance = .7;
            bool shouldTrap = FlatRedBallServices.Random.NextDouble() <= chance;
            
            if (shouldTrap) {
                If.AtTime(40);
                Do.SpawnEnemyCreep("CrateMonster");
            }
        }
    }
}
