/*
 * Shows the red bomb's death damage. FirstBomb, at 20 health, is sent at four enemies.
 * FirstEnemy's health is set to 0 at time 7. At time 8, SecondBomb at 12 health faces a BearWhite.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitBombGuyRed : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);
            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "When bomb dies it does more damage.  More to units strong against");
            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            Do.SpawnPlayerCreep("BombGuyRed", "FirstBomb");
            Do.SetCreepHealth("FirstBomb", 20);

            Do.SpawnEnemyCreep("WoodenGuyRed", "FirstEnemy");
            Do.SpawnEnemyCreep("MoaiGuyWhite");
            Do.SpawnEnemyCreep("MoaiGuyRed");
            Do.SpawnEnemyCreep("Crate");


            // Both later steps are derived from nextTime: the health reset runs at 7 and the
            // second bomb at 7 + 1 = 8.
            const double nextTime = 7;
		    If.AtTime(nextTime);
            Do.SetCreepHealth("FirstEnemy", 0);

            
            If.AtTime(nextTime + 1);
            Do.SpawnPlayerCreep("BombGuyRed", "SecondBomb");

            Do.SetCreepHealth("SecondBomb", 12);

            Do.SpawnEnemyCreep("BearWhite", "FirstEnemy");



		}
	}
}
