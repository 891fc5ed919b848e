/*
 * Gives 1000 money with gold earning stopped and fully upgrades Barracks, Armory and
 * MilitarySchool. CrocGreen is offered at once. The other units join the build menu in timed steps
 * at 5, 10 and 15.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitCrocGreen : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);
            Do.AwardMoney(1000);
            Do.StopGoldEarning();


            CreateAndFullyUpgrade("Barracks");
	        CreateAndFullyUpgrade("Armory");
	        CreateAndFullyUpgrade("MilitarySchool");

            Do.BuildMenu.AddUnitToBuilding("CrocGreen");

            If.AtTime(5);
            Do.BuildMenu.AddUnitToBuilding("MoaiGuyGreen");
            Do.BuildMenu.AddUnitToBuilding("BombGuyGreen");

            If.AtTime(10);
            Do.BuildMenu.AddUnitToBuilding("SlugGreen");

            If.AtTime(15);
            Do.BuildMenu.AddUnitToBuilding("PorcupineGreen");

		}
	}
}
