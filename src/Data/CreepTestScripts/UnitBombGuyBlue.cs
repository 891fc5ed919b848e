/*
 * Gives 1000 energy and a fully upgraded MilitarySchool with the Plant ability. It then pairs a
 * 1-health BombGuyBlue with an enemy BearWhite. In the step gated on Bomb1, Enemy1's health is set
 * to 0 and a second 1-health bomb meets an enemy BearRed.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitBombGuyBlue : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.AwardEnergy(1000);

            Do.DialogBox.ShowPreTranslatedDialogTop("ID", "Cast wall of fire somewhere (not on the bear) to start the cooldown");

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;
            CreateAndFullyUpgrade("MilitarySchool");
            Do.BuildMenu.AddAbilityToBuilding("Plant");


            Do.SpawnPlayerCreep("BombGuyBlue","Bomb1", 0);
            Do.SetCreepHealth("Bomb1", 1);

            Do.SpawnEnemyCreep("BearWhite","Enemy1", 15);

            If.EnemyCreepIsDead("Bomb1");

            Do.SetCreepHealth("Enemy1", 0);

            Do.SpawnPlayerCreep("BombGuyBlue", "Bomb2");
            Do.SetCreepHealth("Bomb2", 1);

            Do.SpawnEnemyCreep("BearRed", "Enemy2", 20);

		}
	}
}
