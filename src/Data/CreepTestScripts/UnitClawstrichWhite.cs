/*
 * With gold earning stopped, a 1-health ClawstrichWhite faces a WoodenGuyBlack beside a fully
 * upgraded Armory. The next step runs at time 10 rather than on a death. It swaps the dialog,
 * kills Enemy1 and spawns a player BearRed against an enemy ClawstrichWhite.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitClawstrichWhite : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "Bird will die and lay an egg.  Egg will award gold");

		    Do.StopGoldEarning();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            CreateAndFullyUpgrade("Armory");


            Do.SpawnPlayerCreep("ClawstrichWhite", "Claw1");
            Do.SetCreepHealth("Claw1", 1);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "Enemy1");

            If.AtTime(10);


            Do.DialogBox.DismissCurrentDialog();
            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "Enemy bird will die and lay egg despite no hatchery, and subtract gold.");

            Do.KillCreep("Enemy1");


            Do.SpawnPlayerCreep("BearRed");

            Do.SpawnEnemyCreep("ClawstrichWhite");
		}
	}
}
