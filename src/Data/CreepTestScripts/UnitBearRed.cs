/*
 * Everything happens in the time 0 step. It clears all buildings and gives 300 money, then builds
 * a fully upgraded Barracks that offers BombGuyRed and WoodenGuyRed. A BearRed is spawned against
 * a SlugWhite.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitBearRed : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.BuildMenu.ClearAllBuildings();

            Do.AwardMoney(300);

            Do.GameScreen.EnemyBuildingStartX = 10;
            Do.GameScreen.PlayerBuildingStartX = -10;

            CreateAndFullyUpgrade("Barracks");

            Do.BuildMenu.AddUnitToBuilding("BombGuyRed");

            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");

            Do.SpawnPlayerCreep("BearRed");
		    Do.SpawnEnemyCreep("SlugWhite");

		}
	}
}
