/*
 * Spawns a FurBallBlue from -20, then a FurBallRed from -5 at time 4. At time 8, both are killed
 * by name, another FurBallRed is spawned and one MoaiGuyBlack enemy is added.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitFurBallRed : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -20;

            Do.SpawnPlayerCreep("FurBallBlue", "1");

            If.AtTime(4);
            Do.GameScreen.PlayerBuildingStartX = -5;

            Do.SpawnPlayerCreep("FurBallRed", "2");


            If.AtTime(8);

            Do.KillCreep("1");
            Do.KillCreep("2");

            Do.SpawnPlayerCreep("FurBallRed");

            Do.SpawnEnemyCreep("MoaiGuyBlack", "", 0);



		}
	}
}
