/*
 * Runs with energy and gold earning stopped. A WoodenGuyGreen from -6 faces a BearRed at 7. A
 * 10-health BombGuyGreen starts from x = -37, and another WoodenGuyGreen from x - 8 = -45.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.Levels
{
	internal class UnitBombGuyGreen : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

		    Do.StopEnergyEarning();
            Do.StopGoldEarning();

            Do.GameScreen.PlayerBuildingStartX = -6;
            Do.GameScreen.EnemyBuildingStartX = 7;

            Do.SpawnPlayerCreep("WoodenGuyGreen");


            Do.SpawnEnemyCreep("BearRed");
            float x = -37;

            Do.GameScreen.PlayerBuildingStartX = x;

            Do.SpawnPlayerCreep("BombGuyGreen", "Bomb");
		    Do.SetCreepHealth("Bomb", 10);

            Do.GameScreen.PlayerBuildingStartX = x - 8;
            Do.SpawnPlayerCreep("WoodenGuyGreen", "1");

		}
	}
}
