/*
 * With energy earning stopped, a 1-health ClawstrichBlue meets a WoodenGuyBlack next to a fully
 * upgraded Armory. In the step gated on Claw1's death, the first dialog is dismissed and a second
 * is shown. Enemy1 is killed by name.
 */
using System.Linq;
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitClawstrichBlue : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "Bird will die and lay an egg");

		    Do.StopEnergyEarning();
            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            CreateAndFullyUpgrade("Armory");


            Do.SpawnPlayerCreep("ClawstrichBlue","Claw1");
            Do.SetCreepHealth("Claw1", 1);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "Enemy1");

            If.EnemyCreepIsDead("Claw1");

            Do.DialogBox.DismissCurrentDialog();
            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "User now has some energy from the egg.  We automatically killed the enemy.");

            Do.KillCreep("Enemy1");

		}
	}
}
