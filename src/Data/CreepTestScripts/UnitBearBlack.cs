/*
 * Gives 1000 money with gold earning stopped, builds Barracks and MilitarySchool up by hand and
 * adds three units to the build menu. A second step at time 3 spawns a BearBlack against a
 * SlugGreen.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitBearBlack : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.AwardMoney(1000);
            Do.StopGoldEarning();

            Do.GameScreen.EnemyBuildingStartX = 20;
            Do.GameScreen.PlayerBuildingStartX = -20;
            // Each building is created and then upgraded three times. Every UpgradePlayerBuilding
            // call is followed by a FinishPlayerBuildingConstruction call before the next upgrade
            // is issued.
            Do.CreatePlayerBuilding("Barracks");
            Do.FinishPlayerBuildingConstruction("Barracks");
            Do.UpgradePlayerBuilding("Barracks");
            Do.FinishPlayerBuildingConstruction("Barracks");
            Do.UpgradePlayerBuilding("Barracks");
            Do.FinishPlayerBuildingConstruction("Barracks");
            Do.UpgradePlayerBuilding("Barracks");
            Do.FinishPlayerBuildingConstruction("Barracks");



            Do.CreatePlayerBuilding("MilitarySchool");
            Do.FinishPlayerBuildingConstruction("MilitarySchool");
            Do.UpgradePlayerBuilding("MilitarySchool");
            Do.FinishPlayerBuildingConstruction("MilitarySchool");
            Do.UpgradePlayerBuilding("MilitarySchool");
            Do.FinishPlayerBuildingConstruction("MilitarySchool");
            Do.UpgradePlayerBuilding("MilitarySchool");
            Do.FinishPlayerBuildingConstruction("MilitarySchool");

            Do.BuildMenu.AddUnitToBuilding("MoaiGuyWhite");
            Do.BuildMenu.AddUnitToBuilding("MoaiGuyBlue");
            Do.BuildMenu.AddUnitToBuilding("BearBlack");
 
            // The fight starts only in this later timed step, after all of the time 0 building
            // setup above.
            If.AtTime(3);

            Do.SpawnPlayerCreep("BearBlack");
		    Do.SpawnEnemyCreep("SlugGreen");

		}
	}
}
