/*
 * Pits a BearWhite against Moai enemies across three steps. The first has a 100-health MoaiGuyBlue
 * and a MoaiGuyGreen started at 28. After EndOfDamageAbsorb dies, another MoaiGuyGreen comes with
 * 1000 more money. After that one dies, a Barracks offers MoaiGuyRed, the bear drops to 1 health
 * and one more MoaiGuyGreen spawns.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitBearWhite : GameScreenScriptEngine
	{
		public override void Initialize()
		{

            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.SpawnPlayerCreep("BearWhite", "MainBear");

            Do.GameScreen.EnemyBuildingStartX = 4;
		    Do.SpawnEnemyCreep("MoaiGuyBlue","First");

            Do.SetCreepHealth("First", 100);

            Do.AwardMoney(200);
            Do.GameScreen.EnemyBuildingStartX = 28;
		    Do.SpawnEnemyCreep("MoaiGuyGreen","EndOfDamageAbsorb");

		    If.EnemyCreepIsDead("EndOfDamageAbsorb");
            
            Do.AwardMoney(1000);
            Do.SpawnEnemyCreep("MoaiGuyGreen","KillWithIncreasedGold");

            If.EnemyCreepIsDead("KillWithIncreasedGold");

            CreateAndFullyUpgrade("Barracks");
            
            Do.BuildMenu.AddUnitToBuilding("MoaiGuyRed");

            Do.SetCreepHealth("MainBear", 1);

            Do.SpawnEnemyCreep("MoaiGuyGreen","KillWithIncreasedGold");

		}
	}
}
