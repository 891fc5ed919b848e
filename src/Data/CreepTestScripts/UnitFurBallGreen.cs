/*
 * A FurBallGreen fights a 15-health WoodenGuyGreen. Once Enemy dies, Player is killed and
 * respawned under the same name. A second FurBallGreen spawns from -20, and a new WoodenGuyBlack
 * takes the name Enemy.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitFurBallGreen : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;
            Do.SpawnPlayerCreep("FurBallGreen", "Player");
            Do.SpawnEnemyCreep("WoodenGuyGreen", "Enemy");
		    Do.SetCreepHealth("Enemy",15);

		    If.EnemyCreepIsDead("Enemy");

		    Do.KillCreep("Player");

            Do.SpawnPlayerCreep("FurBallGreen", "Player");

            Do.GameScreen.PlayerBuildingStartX = -20;

            Do.SpawnPlayerCreep("FurBallGreen");

            Do.SpawnEnemyCreep("WoodenGuyBlack", "Enemy");



		}
	}
}
