/*
 * With energy earning stopped and a fully upgraded Armory, a 1-health ClawstrichRed meets a
 * WoodenGuyBlack. In the step gated on Claw1's death, Enemy1 is killed and a 5-health enemy
 * SlugGreen is spawned.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitClawstrichRed : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.StopEnergyEarning();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            CreateAndFullyUpgrade("Armory");


            Do.SpawnPlayerCreep("ClawstrichRed","Claw1");
            Do.SetCreepHealth("Claw1", 1);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "Enemy1");

            If.EnemyCreepIsDead("Claw1");

            Do.KillCreep("Enemy1");

            Do.SpawnEnemyCreep("SlugGreen", "Slug");
		    Do.SetCreepHealth("Slug", 5);

		}
	}
}
