/*
 * Spawns a FurBallWhite from -5 against a WoodenGuyRed at 5. More FurBallWhite are spawned from
 * -50: one at time 1 and five at time 7.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitFurBallWhite : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -5;
            Do.GameScreen.EnemyBuildingStartX = 5;

            Do.SpawnPlayerCreep("FurBallWhite");
            Do.SpawnEnemyCreep("WoodenGuyRed");

            If.AtTime(1);

            Do.GameScreen.PlayerBuildingStartX = -50;
		    Do.SpawnPlayerCreep("FurBallWhite");

            If.AtTime(7);

            // All five spawns below share this start value.
            Do.GameScreen.PlayerBuildingStartX = -50;
		    Do.SpawnPlayerCreep("FurBallWhite");
		    Do.SpawnPlayerCreep("FurBallWhite");
            Do.SpawnPlayerCreep("FurBallWhite");
            Do.SpawnPlayerCreep("FurBallWhite");
            Do.SpawnPlayerCreep("FurBallWhite");

		}
	}
}
