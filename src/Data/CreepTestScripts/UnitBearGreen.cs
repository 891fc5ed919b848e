/*
 * Tests a slightly hurt green bear against waves of SlugWhite: one slug at first, then three more
 * next to a Barracks that offers HoTSpell. Single slugs follow, with the enemy start moved further
 * out each time. Steps are gated on the deaths of LastInGroup and KillRegularly; the last step
 * also adds Armory and MilitarySchool.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitBearGreen : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.DialogBox.ShowPreTranslatedDialogTop("", "Use the bandaid to heal the green bear.  It will hurt the white slugs");
            AfterThat();
            Do.AwardEnergy(1000);

            // x is the base offset for enemy starts: x + 4 = 6 here, x + 6 = 8 later and x + 12 =
            // 14 in the last step.
            float x = 2;

            Do.GameScreen.PlayerBuildingStartX = 0;
            Do.GameScreen.EnemyBuildingStartX = x + 4;
            Do.SpawnPlayerCreep("BearGreen", "Main");
            // Health is set to 95% of BearGreen's BaseMaxHP from GlobalContent.EnemyInfo, so the
            // bear starts below full.
            Do.SetCreepHealth("Main", GlobalContent.EnemyInfo["BearGreen"].BaseMaxHP * .95f);
		    Do.SpawnEnemyCreep("SlugWhite");

            // Player builds up to 4 room barracks and gets to purchase the HoT spell
            const string building = "Barracks";

            CreateAndFullyUpgrade(building);

            Do.BuildMenu.AddAbilityToBuilding("HoTSpell");

            Do.SpawnEnemyCreep("SlugWhite");
            Do.SpawnEnemyCreep("SlugWhite");
            Do.SpawnEnemyCreep("SlugWhite", "LastInGroup");

            If.EnemyCreepIsDead("LastInGroup");

            Do.GameScreen.EnemyBuildingStartX = x + 6;
            Do.SpawnEnemyCreep("SlugWhite", "KillRegularly");

            If.EnemyCreepIsDead("KillRegularly");

            CreateAndFullyUpgrade("Armory");
            CreateAndFullyUpgrade("MilitarySchool");
            Do.GameScreen.EnemyBuildingStartX = x + 12;

            Do.SpawnEnemyCreep("SlugWhite", "KillFast");
		}
	}
}
