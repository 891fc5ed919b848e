/*
 * Runs with energy and gold earning stopped. It spawns a WoodenGuyBlue and a MoaiGuyBlue for the
 * player, with third arguments -10 and -20, and one enemy WoodenGuyBlue.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.Levels
{
	internal class UnitMoaiGuyBlue : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);
            Do.DialogBox.ShowPreTranslatedDialogTop("", "Robucket will generate energy since he's close to moai guy");

            Do.StopEnergyEarning();
            Do.StopGoldEarning();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;


		    Do.SpawnPlayerCreep("WoodenGuyBlue", "", -10);

		    Do.SpawnPlayerCreep("MoaiGuyBlue", "", -20);

		    Do.SpawnEnemyCreep("WoodenGuyBlue");
		}
	}
}
