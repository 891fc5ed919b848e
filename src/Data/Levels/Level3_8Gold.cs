using System;
using NewBaron.ScreenScripting;
using NewBaron.Entities.Ability;
using NewBaron.Entities.Ally;
using NewBaron.Entities.Boss;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities.Unit;
using NewBaron.Levels;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.ScreenScripting.Carriers;
using NewBaron.ScreenScripting.Properties;
using NewBaron.ScreenScripting.Time;
using NewBaron.ScreenScripting.Audio;
using NewBaron.ScreenScripting.Cameras;
using NewBaron.Entities;
using NewBaron.ScreenScripting.BuildMenu;
using FlatRedBall;
using FlatRedBall.Localization;


using System;
using NewBaron.ScreenScripting;
using NewBaron.Entities.Ability;
using NewBaron.Entities.Ally;
using NewBaron.Entities.Boss;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities.Unit;
using NewBaron.Levels;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.ScreenScripting.Carriers;
using NewBaron.ScreenScripting.Properties;
using NewBaron.ScreenScripting.Time;
using NewBaron.ScreenScripting.Audio;
using NewBaron.ScreenScripting.Cameras;
using NewBaron.Entities;
using NewBaron.ScreenScripting.BuildMenu;
using FlatRedBall.Localization;

namespace NewBaron.Data.Levels
{
    /// <summary>
    /// Gold version of battle 8, with about a 0.95 chance of the spawn at time 95.
    /// </summary>
    class Level3_8Gold
        : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            double elecornChance = 0.95;
            // The roll is made only once. Even at 0.95, about 1 run in 20 gets no extra enemy.
            bool spawnElecorn = FlatRedBallServices.Random.NextDouble() <= elecornChance;
            if (spawnElecorn)
            {
                If.AtTime(95);
                Do.SpawnEnemyCreep("Elecorn");
            }
        }
    }
}
