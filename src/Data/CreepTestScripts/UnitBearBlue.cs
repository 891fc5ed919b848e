/*
 * With energy earning stopped, a BearBlue fights one SlugGreen. Once FirstSlug is dead, the dialog
 * is swapped, 1500 energy is awarded and a second slug is spawned.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitBearBlue : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "The bear will do regular damage to the green slug");
            Do.StopEnergyEarning();

            Do.GameScreen.EnemyBuildingStartX = 7;
            Do.GameScreen.PlayerBuildingStartX = 2;

            Do.SpawnPlayerCreep("BearBlue");
		    Do.SpawnEnemyCreep("SlugGreen","FirstSlug");

            If.EnemyCreepIsDead("FirstSlug");

            Do.DialogBox.DismissCurrentDialog();
            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "Adding tons of energy makes the bear super powerful");
            Do.DialogBox.DismissDialogAfter(4);

            Do.AwardEnergy(1500);


            // Moved from 7 to 10 before the second spawn, so the second slug is spawned under the
            // later value.
            Do.GameScreen.EnemyBuildingStartX = 10;
            Do.SpawnEnemyCreep("SlugGreen");
		}
	}
}
