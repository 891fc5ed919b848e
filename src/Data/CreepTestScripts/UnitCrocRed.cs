/*
 * Runs CrocRed against one MoaiGuyGreen in rounds, with more allied MoaiGuyRed each time: none,
 * then one, then five. After each round's enemy dies, the croc and its allies are killed by name
 * before the next round spawns. The last round pits the croc against three enemy MoaiGuyRed.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitCrocRed : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);
            Do.GameScreen.PlayerBuildingStartX = -8;
            Do.GameScreen.EnemyBuildingStartX = 10;

            Do.SpawnPlayerCreep("CrocRed", "Croc");
            Do.SpawnEnemyCreep("MoaiGuyGreen", "Wooden");
		    If.EnemyCreepIsDead("Wooden");

		    Do.KillCreep("Croc");


            // Every round's croc uses the name Croc; the previous one was killed just above.
            Do.SpawnPlayerCreep("CrocRed", "Croc");
            Do.SpawnEnemyCreep("MoaiGuyGreen", "Wooden2");
            Do.SpawnPlayerCreep("MoaiGuyRed", "1");
		    If.EnemyCreepIsDead("Wooden2");

		    Do.KillCreep("Croc");
            Do.KillCreep("1");


            // This round has five allies, named 11 through 55, and each is killed by name once
            // Wooden3 dies.
            Do.SpawnPlayerCreep("CrocRed", "Croc");
            Do.SpawnEnemyCreep("MoaiGuyGreen", "Wooden3");
            Do.SpawnPlayerCreep("MoaiGuyRed", "11");
            Do.SpawnPlayerCreep("MoaiGuyRed", "22");
            Do.SpawnPlayerCreep("MoaiGuyRed", "33");
            Do.SpawnPlayerCreep("MoaiGuyRed", "44");
            Do.SpawnPlayerCreep("MoaiGuyRed", "55");



            If.EnemyCreepIsDead("Wooden3");

            Do.KillCreep("Croc");
            Do.KillCreep("11");
            Do.KillCreep("22");
            Do.KillCreep("33");
            Do.KillCreep("44");
            Do.KillCreep("55");

            Do.SpawnPlayerCreep("CrocRed", "Croc");
            Do.SpawnEnemyCreep("MoaiGuyRed", "Wooden");
            Do.SpawnEnemyCreep("MoaiGuyRed", "Wooden");
            Do.SpawnEnemyCreep("MoaiGuyRed", "Wooden");


		}
	}
}
