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
    /// <summary>
    /// Silver version of battle 8, with about a 0.5 chance of the spawn at time 55.
    /// </summary>
    class Level3_8Silver
        : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            double elecornChance = 0.5;
            // The comparison is <=, so 0.5 gives about an even chance.
            bool spawnElecorn = FlatRedBallServices.Random.NextDouble() <= elecornChance;
            if (spawnElecorn)
            {
                If.AtTime(55);
                Do.SpawnEnemyCreep("Elecorn");
            }
        }
    }
}
