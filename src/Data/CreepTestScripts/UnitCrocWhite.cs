/*
 * Adds Catapult and ClawstrichWhite to the build menu and creates the building at
 * BuildingOrder[1]. That building gets UpgradePlayerBuildingTo4Rooms with the Armory info, then
 * its construction is finished. A ClawstrichWhite ally spawns from -40, a CrocWhite from 20, and a
 * 30-health WoodenGuyBlack as the enemy.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitCrocWhite : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.BuildMenu.AddAbilityToBuilding("Catapult");

            Do.BuildMenu.AddUnitToBuilding("ClawstrichWhite");

            Do.GameScreen.PlayerBuildingStartX = -40;
            Do.GameScreen.EnemyBuildingStartX = 15;

            Do.CreatePlayerBuilding(NewBaron.DataTypes.BuildingInfo.BuildingOrder[1]);
            Do.UpgradePlayerBuildingTo4Rooms(GlobalContent.BuildingInfo["Armory"]);
            Do.FinishPlayerBuildingConstruction(NewBaron.DataTypes.BuildingInfo.BuildingOrder[1]);


            Do.SpawnPlayerCreep("ClawstrichWhite", "Ally");

            Do.GameScreen.PlayerBuildingStartX = 20;

            Do.SpawnPlayerCreep("CrocWhite","Croc");
            // The ally's health is set only after the croc has been spawned.
            Do.SetCreepHealth("Ally", 10);


            Do.SpawnEnemyCreep("WoodenGuyBlack", "Wooden");
            Do.SetCreepHealth("Wooden", 30);


		}
	}
}
