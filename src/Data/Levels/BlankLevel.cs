using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    /// <summary>
    /// A Script for a Level 
    /// </summary>
    class BlankLevel : GameScreenScriptEngine
    {
        /// <summary>
        /// Queues one spawn per creep, each delay seconds after the last; for example time 10,
        /// delay 2, three creeps spawns at 10, 12 and 14. Zero creeps queues nothing.
        /// </summary>
        void CreepSurge(float time, float delay, int numCreeps, string creepType)
        {
            for (int i = 0; i < numCreeps; i++)
            {
                If.AtTime(time);
                Do.SpawnEnemyCreep(creepType);
                // Only the local copy changes, so the caller's time is not moved on.
                time = time + delay;
            }
        }


        public override void Initialize()
        {

            // Initial event (the event happens at time 0)
            If.AtTime(0);
            Do.AwardMoney(120);
            Do.Camera.MoveTo(-60, 0);
            Do.CreatePlayerBuilding("Barracks");
            Do.CreateEnemyBuilding("Barracks");

        }// End of Initialize
    }
}
