/*
 * Runs the gold variant of the level: the CSV timed spawns plus a 70% chance of one Elecorn at
 * time 65. Level3_7 uses 0.3 at 15 and Level3_7Silver uses 0.4 at 20.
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
    class Level3_7Gold
        : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            // A roll of 0.69 still spawns. Only rolls above 0.7, about 30% of runs, skip it.
            double elecornChance = 0.7;
            bool spawnElecorn = FlatRedBallServices.Random.NextDouble() <= elecornChance;
            if (spawnElecorn)
            {
                If.AtTime(65);
                Do.SpawnEnemyCreep("Elecorn");
            }
        }
    }
}
