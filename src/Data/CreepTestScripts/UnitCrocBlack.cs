/*
 * Sends a 40-health BombGuyBlack against a BombGuyBlue at time 0 and again at time 12. The second
 * round also spawns a CrocBlack, with the player start moved from -10 to -24 first.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitCrocBlack : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;
            Do.SpawnPlayerCreep("BombGuyBlack", "PlayerBomb1");
            Do.SpawnEnemyCreep("BombGuyBlue", "EnemyBomb1");
            Do.SetCreepHealth("PlayerBomb1", 40);

            If.AtTime(12);

            Do.SpawnPlayerCreep("BombGuyBlack", "PlayerBomb2");
            Do.SpawnEnemyCreep("BombGuyBlue", "EnemyBomb2");
            Do.SetCreepHealth("PlayerBomb2", 40);

            Do.GameScreen.PlayerBuildingStartX = -24;
            Do.SpawnPlayerCreep("CrocBlack");

		}
	}
}
