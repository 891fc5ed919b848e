/*
 * Runs with energy and gold earning stopped. A 1-health BombGuyWhite is sent at a SlugGreen. At
 * time 8, Slug1's health is set to 0 and a second 1-health bomb meets a SlugBlue. Each step shows
 * a dialog that is dismissed after 2.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.Levels
{
	internal class UnitBombGuyWhite : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "White bomb will die and the player will earn money");
            Do.DialogBox.DismissDialogAfter(2);

            Do.GameScreen.EnemyBuildingStartX = 15;
            Do.GameScreen.PlayerBuildingStartX = -15;
		    Do.StopEnergyEarning();
            Do.StopGoldEarning();
		    Do.SpawnPlayerCreep("BombGuyWhite", "Bomb1");
            Do.SetCreepHealth("Bomb1", 1);
		    Do.SpawnEnemyCreep("SlugGreen", "Slug1");

            If.AtTime(8);

            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "Colors bomb is strong against award more money");
            Do.DialogBox.DismissDialogAfter(2);

            Do.SetCreepHealth("Slug1", 0);

            Do.SpawnPlayerCreep("BombGuyWhite", "Bomb2");
            Do.SetCreepHealth("Bomb2", 1);
            
            Do.SpawnEnemyCreep("SlugBlue", "Slug2");
		}
	}
}
