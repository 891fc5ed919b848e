/*
 * Sets up a test level once it reaches time 0. It places five base buildings at stepped start
 * positions and finishes each one. It builds Armory and MilitarySchool with one extra room each,
 * adds the Plant ability to the build menu and grants 5000 energy. base.Initialize runs before any
 * of these steps are added.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using NewBaron.Entities;
using NewBaron.DataTypes.Spawning;

namespace NewBaron.Data.Levels
{
    class SizeTestLevel : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        EntireLevelSpawns mSpawns = new EntireLevelSpawns();

        public override void Initialize()
        {

            base.Initialize();

            If.AtTime(0);

            // The start X moves up by 10 for each base type, from PlayerBaseX to PlayerBaseX + 40,
            // and each value is set just before its CreatePlayerBuilding call.
            Do.GameScreen.PlayerBuildingStartX = this.PlayerBaseX;

            Do.CreatePlayerBuilding("TreeBase");
            Do.FinishPlayerBuildingConstruction("TreeBase");


            Do.GameScreen.PlayerBuildingStartX = this.PlayerBaseX + 10;
            Do.CreatePlayerBuilding("TentBase");
            Do.FinishPlayerBuildingConstruction("TentBase");

            Do.GameScreen.PlayerBuildingStartX = this.PlayerBaseX + 20;
            Do.CreatePlayerBuilding("ShipBase");
            Do.FinishPlayerBuildingConstruction("ShipBase");

            Do.GameScreen.PlayerBuildingStartX = this.PlayerBaseX + 30;
            Do.CreatePlayerBuilding("CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");

            Do.GameScreen.PlayerBuildingStartX = this.PlayerBaseX + 40;
            Do.CreatePlayerBuilding("SkullBase");
            Do.FinishPlayerBuildingConstruction("SkullBase");

            // No new start X is assigned for Armory or MilitarySchool.
            Do.CreatePlayerBuilding("Armory");
            Do.AddRoomToBuilding("Armory");
            Do.FinishPlayerBuildingConstruction("Armory");

            Do.CreatePlayerBuilding("MilitarySchool");
            Do.AddRoomToBuilding("MilitarySchool");
            Do.FinishPlayerBuildingConstruction("MilitarySchool");

            Do.BuildMenu.AddAbilityToBuilding("Plant");

            Do.AwardEnergy(5000);
        }
    }
}
