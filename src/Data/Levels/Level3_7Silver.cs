/*
 * Runs the silver variant of the level: the CSV timed spawns plus a 40% chance of one Elecorn at
 * time 20. This sits between Level3_7 (0.3 at 15) and Level3_7Gold (0.7 at 65).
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
    class Level3_7Silver
        : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            // The roll is made once per Initialize, so a run gets either the Elecorn at 20 or
            // none.
            double elecornChance = 0.4;
            bool spawnElecorn = FlatRedBallServices.Random.NextDouble() <= elecornChance;
            if (spawnElecorn)
            {
                If.AtTime(20);
                Do.SpawnEnemyCreep("Elecorn");
            }
        }
    }
}
