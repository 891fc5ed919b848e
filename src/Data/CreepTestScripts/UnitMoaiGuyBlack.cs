/*
 * Two WoodenGuyRed on each side fight, with the player's pair spawned from x = -13. A MoaiGuyBlack
 * is then spawned from x - 10 = -23.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitMoaiGuyBlack : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            float x = -13;
		    Do.GameScreen.EnemyBuildingStartX = 10;
            Do.GameScreen.PlayerBuildingStartX = x;


		    Do.SpawnPlayerCreep("WoodenGuyRed");
            Do.SpawnPlayerCreep("WoodenGuyRed");
		    Do.SpawnEnemyCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");

		    Do.GameScreen.PlayerBuildingStartX = x - 10;
            Do.SpawnPlayerCreep("MoaiGuyBlack");



		}
	}
}
