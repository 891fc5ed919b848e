/*
 * Sets up this variant of the level by running the base script setup and then loading its timed
 * enemy spawns from CSV data, with no other triggers.
 */
using FlatRedBall.Graphics.Animation;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Screens;
using FlatRedBall.Input;
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Screens;
using FlatRedBall.Math;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level1_4Gold : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();
        }
    }
}
