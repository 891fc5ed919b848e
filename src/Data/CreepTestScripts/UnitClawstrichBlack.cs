/*
 * Builds a fully upgraded Armory and spawns a 1-health ClawstrichBlack against a WoodenGuyBlack.
 * Enemy1 is killed in the step gated on Claw1's death.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitClawstrichBlack : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            CreateAndFullyUpgrade("Armory");


            Do.SpawnPlayerCreep("ClawstrichBlack","Claw1");
            Do.SetCreepHealth("Claw1", 1);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "Enemy1");

            If.EnemyCreepIsDead("Claw1");

            Do.KillCreep("Enemy1");

		}
	}
}
