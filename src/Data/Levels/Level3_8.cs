/*
 * Runs one level's scripted play: the base setup and CSV timed spawns, then a 30% chance of one
 * Elecorn at time 15. TestSetup adds a fixed set of units and abilities to the build menu, and the
 * Wave methods have empty bodies.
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
    class Level3_8
        : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            SetTimedSpawnsFromCsv();

            // For example, NextDouble gives 0.12, which is at most 0.3, so the Elecorn is
            // scheduled. A roll of 0.8 schedules nothing.
            double elecornChance = 0.3;
            bool spawnElecorn = FlatRedBallServices.Random.NextDouble() <= elecornChance;
            if (spawnElecorn)
            {
                If.AtTime(15);
                Do.SpawnEnemyCreep("Elecorn");
            }
        }

        public void TestSetup()
        {
            // Adds seven units and two abilities, LandMine and Plant, by name.
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyGreen");

            Do.BuildMenu.AddUnitToBuilding("MoaiGuyRed");
            Do.BuildMenu.AddAbilityToBuilding("LandMine");
            Do.BuildMenu.AddUnitToBuilding("SlugGreen");

            Do.BuildMenu.AddUnitToBuilding("ClawstrichRed");
            Do.BuildMenu.AddAbilityToBuilding("Plant");
            Do.BuildMenu.AddUnitToBuilding("BearRed");
            Do.BuildMenu.AddUnitToBuilding("FurBallWhite");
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
