/*
 * Runs one level's scripted play. After the base engine setup and the timed spawns read from CSV,
 * it may add one extra Elecorn spawn by chance. TestSetup fills the build menu with a fixed set of
 * units and abilities, and the Wave methods have empty bodies.
 */
using System;
using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities;
using FlatRedBall;
using FlatRedBall.Localization;

namespace NewBaron.Data.Levels
{
    class Level3_7
        : GameScreenScriptEngine
    {
        float TreasureChest1X = 50;
        float TreasureChest2X = 80;
        float TreasureChest3X = 100;

        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            // NextDouble returns a value in [0, 1), so a threshold of 0.3 gives about a 30%
            // chance. A roll of 0.25 spawns the Elecorn; a roll of 0.31 does not.
            double elecornChance = 0.3;
            bool spawnElecorn = FlatRedBallServices.Random.NextDouble() <= elecornChance;
            if (spawnElecorn)
            {
                // If.AtTime pairs with the Do call after it, so the Elecorn appears at time 15,
                // and only on rolls that passed.
                If.AtTime(15);
                Do.SpawnEnemyCreep("Elecorn");
            }
        }

        public void TestSetup()
        {
            // Adds seven units and three abilities (DirectDamageSpell, LandMine, Plant) by name.
            Do.BuildMenu.AddUnitToBuilding("BombGuyWhite");
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyBlack");
            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");

            Do.BuildMenu.AddUnitToBuilding("WoodenGuyWhite");
            Do.BuildMenu.AddUnitToBuilding("SlugBlack");
            Do.BuildMenu.AddAbilityToBuilding("LandMine");

            Do.BuildMenu.AddUnitToBuilding("ClawstrichWhite");
            Do.BuildMenu.AddUnitToBuilding("FurBallWhite");
            Do.BuildMenu.AddAbilityToBuilding("Plant");
            Do.BuildMenu.AddUnitToBuilding("PorcupineBlue");
        }

        public void Wave1()
        {
        }

        public void Wave2()
        {
        }

        public void Wave3()
        {
        }

        public void Wave4()
        {
        }

        public void Wave5()
        {
        }
    }
}
