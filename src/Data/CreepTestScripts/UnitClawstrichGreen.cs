/*
 * With energy earning stopped and a fully upgraded Armory, a 1-health ClawstrichGreen meets a
 * WoodenGuyBlack. After Claw1 dies, Enemy1 is killed. A second round then spawns a 5-health player
 * slug and bear from -20, an EggGreen, and a 5-health enemy BearWhite.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitClawstrichGreen : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.StopEnergyEarning();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            CreateAndFullyUpgrade("Armory");


            Do.SpawnPlayerCreep("ClawstrichGreen","Claw1");
            Do.SetCreepHealth("Claw1", 1);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "Enemy1");

            If.EnemyCreepIsDead("Claw1");

            Do.KillCreep("Enemy1");

		    Do.GameScreen.PlayerBuildingStartX = -20;
		    Do.SpawnPlayerCreep("SlugGreen", "Slug");
            Do.SetCreepHealth("Slug", 5);

            Do.SpawnPlayerCreep("BearWhite", "Bear");
            Do.SetCreepHealth("Bear", 5);

            Do.SpawnPlayerCreep("EggGreen", "", 8);

            Do.SpawnEnemyCreep("BearWhite", "EnemyBear");
            Do.SetCreepHealth("EnemyBear", 5);
		}
	}
}
