/*
 * Builds a stress level: large starting money, the camera moved to -60, and player Barracks and
 * Armory each given three extra rooms. An enemy Barracks is placed, four red wooden creeps are
 * queued through CreepSurge, and one more follows every 7 seconds.
 */
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Scripting;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.ScreenScripting;
using NewBaron.Screens;
namespace NewBaron.Data.Levels
{
    class UnitTestLevel : GameScreenScriptEngine
    {
        /// <summary>
        /// Queues numCreeps enemy spawns, each behind its own time condition, starting at time and
        /// spaced by delay. For example, time 0, delay 2 and 3 creeps give spawns at 0, 2 and 4.
        /// </summary>
        private void CreepSurge(float time, float delay, int numCreeps, string creepType)
        {
            for(int i = 0; i < numCreeps; i++)
            {
                If.AtTime(time);
                Do.SpawnEnemyCreep(creepType);
                time += delay;
            }
        }

        public override void Initialize()
        {
            If.AtTime(0);

            Do.AwardMoney(100000);

            Do.Camera.MoveTo(-60, 0f);

            Do.CreatePlayerBuilding("Barracks", "PlayerBarracks");
            Do.AddRoomToBuilding("PlayerBarracks");
            Do.AddRoomToBuilding("PlayerBarracks");
            Do.AddRoomToBuilding("PlayerBarracks");

            Do.CreatePlayerBuilding("Armory", "PlayerArmory");
            Do.AddRoomToBuilding("PlayerArmory");
            Do.AddRoomToBuilding("PlayerArmory");
            Do.AddRoomToBuilding("PlayerArmory");

            Do.CreateEnemyBuilding("Barracks");

            CreepSurge(0, endLevelTransitionTime, 4, "WoodenGuyRed");

            // Multiples of 7 from 7 to 476, giving 68 timed spawns.
            for(int i = 7; i < 480; i++)
            {
                if(i % 7 == 0)
                {
                    If.AtTime(i);
                    Do.SpawnEnemyCreep("WoodenGuyRed");
                }
            }
        }
    }
}
