/*
 * Stops energy earning and awards 140 energy, then runs CrocBlue against SlugBlack twice. After
 * Slug2 dies, Croc2 is killed and a fully upgraded Barracks gets DirectDamageSpell. Croc3 then
 * meets Slug3.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitCrocBlue : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);
            Do.StopEnergyEarning();
            Do.AwardEnergy(140);
            Do.SpawnPlayerCreep("CrocBlue","Croc2");
            Do.SpawnEnemyCreep("SlugBlack","Slug2");
            If.EnemyCreepIsDead("Slug2");
            Do.KillCreep("Croc2");

            CreateAndFullyUpgrade("Barracks");

            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");



            Do.SpawnPlayerCreep("CrocBlue", "Croc3");
            Do.SpawnEnemyCreep("SlugBlack", "Slug3");
		}
	}
}
