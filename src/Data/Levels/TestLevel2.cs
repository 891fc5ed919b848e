/*
 * Sets up a level with one Barracks per side, 120 starting money and a steady stream of SlugRed
 * enemies, and defines a helper for timed bursts of one creep type.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.TileGraphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities;
using NewBaron.Screens;


namespace NewBaron.Data.Levels
{
    class TestLevel2 : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        /// <summary>
        /// Adds one time condition per creep and moves the time forward by delay each round; for
        /// time 5, delay 2 and 3 creeps the spawns are set at 5, 7 and 9.
        /// </summary>
        private void CreepSurge(float time, float delay, int numCreeps, string creepType)
        {
            for (int i = 0; i < numCreeps; i++)
            {
                If.AtTime(time);
                Do.SpawnEnemyCreep(creepType);
                time += delay;
            }
        }

        public override void Initialize()
        {
            If.AtTime(0);

            Do.AwardMoney(120);
            Do.Camera.MoveTo(-60, 0);
            
            Do.CreatePlayerBuilding("Barracks");
            

            Do.CreateEnemyBuilding("Barracks");

            // Only multiples of 10 pass the check, so spawns are set at 20, 30 and so on up to
            // 990, which makes 98 spawns.
            for (int i = 20; i < 999; i++)
            {
                if (i % 10 == 0)
                {
                    If.AtTime(i);
                    Do.SpawnEnemyCreep("SlugRed");
                }
            }
        }
    }
}
