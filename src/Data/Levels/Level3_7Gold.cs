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
    /// Gold version of the battle, with a higher chance of about 0.7 and a later spawn at 65.
    /// </summary>
    class Level3_7Gold
        : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            double elecornChance = 0.7;
            // The roll happens once per Initialize, so a retry can give a different result.
            bool spawnElecorn = FlatRedBallServices.Random.NextDouble() <= elecornChance;
            if (spawnElecorn)
            {
                If.AtTime(65);
                Do.SpawnEnemyCreep("Elecorn");
            }
        }
    }
}
