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
