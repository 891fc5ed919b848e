/*
 * Clears all buildings and spawns a FurBallBlue at 10 health against a WoodenGuyBlue. Four more
 * FurBallBlue are added further back. It then gives 1000 money and a fully upgraded Barracks
 * offering MoaiGuyBlue and MoaiGuyGreen.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitFurBallBlue : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.BuildMenu.ClearAllBuildings();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

		    Do.SpawnPlayerCreep("FurBallBlue", "FurBall");

            Do.SpawnEnemyCreep("WoodenGuyBlue");

            Do.AwardMoney(1000);

		    Do.SetCreepHealth("FurBall", 10);

            // The loop spawns at x = -25, -27, -29 and -31, setting PlayerBuildingStartX before
            // each spawn.
            float x = -25;

            for(int i = 0; i < 4; i++)
            {
                Do.GameScreen.PlayerBuildingStartX = x;
                Do.SpawnPlayerCreep("FurBallBlue");
                x -= 2;
            }

            CreateAndFullyUpgrade("Barracks");

            Do.BuildMenu.AddUnitToBuilding("MoaiGuyBlue");
            Do.BuildMenu.AddUnitToBuilding("MoaiGuyGreen");


		}
	}
}
