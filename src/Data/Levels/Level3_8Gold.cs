/*
 * Runs the gold variant of the level: CSV timed spawns plus a 95% chance of one Elecorn at time
 * 95. Level3_8 uses 0.3 at 15 and Level3_8Silver uses 0.5 at 55.
 */
using System;
using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities;
using FlatRedBall;
using FlatRedBall.Localization;


using System;
using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities;
using FlatRedBall.Localization;

namespace NewBaron.Data.Levels
{
    class Level3_8Gold
        : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            // With 0.95, only rolls above 0.95 skip the spawn, about one run in twenty.
            double elecornChance = 0.95;
            bool spawnElecorn = FlatRedBallServices.Random.NextDouble() <= elecornChance;
            if (spawnElecorn)
            {
                If.AtTime(95);
                Do.SpawnEnemyCreep("Elecorn");
            }
        }
    }
}
