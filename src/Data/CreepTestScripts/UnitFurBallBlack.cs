/*
 * Spawns a FurBallBlack from -25, then a FurBallBlue from -10 with health set to 20. One enemy
 * WoodenGuyRed is also spawned, all in the time 0 step.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitFurBallBlack : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -25;
            Do.GameScreen.EnemyBuildingStartX = 10;
            Do.SpawnPlayerCreep("FurBallBlack");

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.SpawnPlayerCreep("FurBallBlue", "ReducedHP");
            Do.SetCreepHealth("ReducedHP", 20);
            Do.SpawnEnemyCreep("WoodenGuyRed");


		}
	}
}
