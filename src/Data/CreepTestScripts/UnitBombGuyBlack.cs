/*
 * Runs with fog of war hidden. A 1-health BombGuyBlack faces a 40-health WoodenGuyGreen. In the
 * step gated on Bomb1, FirstEnemy is killed and the setup repeats with Bomb2 and a fresh
 * WoodenGuyGreen. A WoodenGuyBlack is also spawned from -50.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitBombGuyBlack : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.HideFogOfWar();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;
            Do.SpawnPlayerCreep("BombGuyBlack", "Bomb1");
            Do.SetCreepHealth("Bomb1", 1);

            Do.SpawnEnemyCreep("WoodenGuyGreen","FirstEnemy");
            Do.SetCreepHealth("FirstEnemy", 40);

            If.EnemyCreepIsDead("Bomb1");

            Do.SpawnPlayerCreep("BombGuyBlack", "Bomb2");
		    Do.KillCreep("FirstEnemy");

            Do.SetCreepHealth("Bomb2", 1);
            Do.SpawnEnemyCreep("WoodenGuyGreen", "FirstEnemy");

            Do.GameScreen.PlayerBuildingStartX = -50;
            Do.SpawnPlayerCreep("WoodenGuyBlack");

		}
	}
}
