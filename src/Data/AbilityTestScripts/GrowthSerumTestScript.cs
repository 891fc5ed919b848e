/*
 * Sets up a growth serum check. A player bear at 50 health gets GrowthSerum and faces an enemy
 * bear. The step gated on Enemy1's death shows a dialog and spawns four more unnamed enemy bears.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.AbilityTestScripts
{
	internal class GrowthSerumTestScript : GameScreenScriptEngine
	{
		public override void Initialize()
		{

 If.AtTime(0);

 Do.GameScreen.EnemyBuildingStartX = 10;
 Do.GameScreen.PlayerBuildingStartX = -20;
 Do.SpawnPlayerCreep("BearGreen", "Player1");
 Do.SetCreepHealth("Player1", 50);


 Do.SpawnEnemyCreep("BearGreen", "Enemy1");
 
 Do.Ability.UseOn("GrowthSerum", "Player1");
 
 If.EnemyCreepIsDead("Enemy1");

 Do.DialogBox.ShowPreTranslatedDialogTop("", "Bear will now die - make sure sinking looks okay with growth serum");
 
 for (int i = 0; i < 4; i++)
 {
     Do.SpawnEnemyCreep("BearGreen");
 }

		}
	}
}
