/*
 * Scripts a level played against an enemy Moai base. Initialize runs only the shared setup and the
 * CSV spawn loader. OldLevel holds a hand-written script that sets the camera, the money, the
 * player base, three treasure chests and the enemy base, and then starts Wave1. Each wave adds
 * continuous spawn periods and If conditions, each followed by Do actions. Each wave calls the
 * next one as plain C#, so calling OldLevel builds the whole chain at once, and each later wave's
 * first actions come after that wave's AtTime check. TestSetup separately fills the build menu
 * with a fixed list of units and abilities.
 */
using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace NewBaron.Data.Levels
{
	class Level3_3 : GameScreenScriptEngine
	{
		#region Landmarks

		/// <summary>
		/// Never assigned in the shown code, so it keeps the float default of 0 and the player base
		/// is placed at x = 0.
		/// </summary>
		float PlayerBaseX;
		/// <summary>
		/// The enemy base sits at x = 130, past the last chest at 110, and OldLevel also derives
		/// the camera limit from it.
		/// </summary>
		float EnemyBaseX = 130;

		string EnemyBase = "EnemyBase";

		/// <summary>
		/// The chest positions also serve as trigger points: Wave1 to Wave3 spawn extra enemies
		/// when the player reaches chest 2 at 80 or chest 3 at 110.
		/// </summary>
		float TreasureChest1X = 50;
		float TreasureChest2X = 80;
		float TreasureChest3X = 110;

		#endregion
		
		#region Methods

		/// <summary>
		/// Calls only the base setup and the CSV spawn loader; OldLevel is not called from here.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			SetTimedSpawnsFromCsv();
		}

		/// <summary>
		/// Every action in this method follows the single AtTime(0) condition, so all of it belongs
		/// to the start of the level and ends by building the Wave1 chain.
		/// </summary>
		public void OldLevel()
		{
			If.AtTime(0);

			// With EnemyBaseX = 130 the bound set below runs from 0 to 120, so the chests at 50,
			// 80 and 110 lie inside it and the base at 130 lies outside it.
			Do.Camera.MoveTo(10,0);

			//lock the camera so the enemy base cannot be seen until we've reached it
			Do.Camera.SetBounds(0, EnemyBaseX - 10);

			Do.HideFogOfWar();

			// Starting money is twice the BaseCost of WoodenGuyRed from the enemy table, so
			// changing that unit's cost changes this level's opening budget.
			Do.AwardMoney(GlobalContent.EnemyInfo["WoodenGuyRed"].BaseCost * 2);

			//create player base at start pos
			Do.GameScreen.PlayerBuildingStartX = PlayerBaseX;
			// PlayerBuildingStartX is assigned before the base is created so that the base uses
			// it; the base's construction is then finished at once.
			Do.CreatePlayerBuilding("CaveBase");
			Do.FinishPlayerBuildingConstruction("CaveBase");

			Do.CreateTreasureChest(TreasureChest1X);
			Do.CreateTreasureChest(TreasureChest2X);
			Do.CreateTreasureChest(TreasureChest3X);

			//enemy base spawns
			Do.CreateEnemyBuilding("MoaiBase", EnemyBase, EnemyBaseX);

			Wave1();
		}
		#endregion

		#region TestSetup

		/// <summary>
		/// Clears the build menu and then adds entries one call at a time, with units and abilities
		/// mixed in a single sequence.
		/// </summary>
		public void TestSetup()
		{
			Do.BuildMenu.ClearAllBuildings();

			Do.BuildMenu.AddUnitToBuilding("WoodenGuyBlue");
			Do.BuildMenu.AddUnitToBuilding("MoaiGuyBlue");
			Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
			Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
			Do.BuildMenu.AddAbilityToBuilding("Catapult");
			Do.BuildMenu.AddUnitToBuilding("SlugRed");
			Do.BuildMenu.AddUnitToBuilding("ClawstrichBlue");
			Do.BuildMenu.AddUnitToBuilding("PorcupineBlue");
			Do.BuildMenu.AddAbilityToBuilding("Plant");
			Do.BuildMenu.AddUnitToBuilding("BearRed");

		}

		#endregion

		#region Waves

		public void Wave1()
		{

			// Two MoaiGuyWhite periods run side by side with three spawns each, six in all, at
			// frequencies of 22 and 23.
			ContinuousSpawnPeriod csppart1CSP1 = new ContinuousSpawnPeriod();
			csppart1CSP1.Name = "part1CSP1";
			csppart1CSP1.AddCreepType("MoaiGuyWhite", 1);
			csppart1CSP1.SpawnFrequency = 22;
			csppart1CSP1.NumberToSpawn = 3;
			Do.AddContinuousSpawnPeriod(csppart1CSP1);

			ContinuousSpawnPeriod cspPart1CSPl2 = new ContinuousSpawnPeriod();
			cspPart1CSPl2.Name = "part1CSP2";
			cspPart1CSPl2.AddCreepType("MoaiGuyWhite", 1);
			cspPart1CSPl2.SpawnFrequency = 23;
			cspPart1CSPl2.NumberToSpawn = 3;
			// Only this period sets SpawnRightAway to false; part1CSP1 leaves it at its default.
			cspPart1CSPl2.SpawnRightAway = false;
			Do.AddContinuousSpawnPeriod(cspPart1CSPl2);

			//wait until there is a creep at the second chest and the third chest to spawn some units
			If.Player.HasReachedPosition(TreasureChest2X);
			Do.SpawnEnemyCreep("MoaiGuyWhite");

			If.Player.HasReachedPosition(TreasureChest3X);
			Do.SpawnEnemyCreep("MoaiGuyWhite");

			//end condition
			If.EnemyBuildingIsDead("MoaiBase");
			// The win condition is registered inside Wave1, so it is in place from the first wave
			// rather than only after the last one.
			Do.EndLevelWin();

			//time delay of 1 minute spawns the next wave
			If.AtTime(60);
			// Wave2 runs here as plain C#, so its first SpawnEnemyCreep follows this AtTime(60)
			// condition.
			Wave2();
		}

		public void Wave2()
		{

			Do.SpawnEnemyCreep("MoaiGuyWhite");

			ContinuousSpawnPeriod cspPart2CSP1 = new ContinuousSpawnPeriod();
			cspPart2CSP1.Name = "part2CSP1";
			cspPart2CSP1.AddCreepType("BombGuyRed", 1);
			// Ten BombGuyRed at frequency 8, a higher frequency value than Wave1's 22 and 23.
			cspPart2CSP1.SpawnFrequency = 8;
			cspPart2CSP1.NumberToSpawn = 10;
			Do.AddContinuousSpawnPeriod(cspPart2CSP1);
			
			// Each AndGroup and EndGroup pair bundles the time check with a second condition and
			// ties the single spawn after it to that bundle; the three groups differ only in that
			// second condition.
			If.AndGroup();
			If.AtTime(60);
			If.Player.HasReachedPosition(TreasureChest2X);
			If.EndGroup();
			Do.SpawnEnemyCreep("BombGuyRed");

			If.AndGroup();
			If.AtTime(60);
			If.Player.HasReachedPosition(TreasureChest3X);
			If.EndGroup();
			Do.SpawnEnemyCreep("BombGuyRed");

			If.AndGroup();
			If.AtTime(60);
			If.BuildingIsBeingAttacked(EnemyBase);
			If.EndGroup();
			Do.SpawnEnemyCreep("BombGuyRed");

			If.AtTime(120);
			// Wave3 is chained at 120 seconds in the same way as Wave2 was at 60.
			Wave3();
		}

		public void Wave3()
		{
			Do.SpawnEnemyCreep("MoaiGuyWhite");
			Do.SpawnEnemyCreep("MoaiGuyWhite");

			// Two identical periods of four MoaiGuyWhite at frequency 15, eight spawns in all.
			ContinuousSpawnPeriod cspPart3CSP1 = new ContinuousSpawnPeriod();
			cspPart3CSP1.Name = "part3CSP1";
			cspPart3CSP1.AddCreepType("MoaiGuyWhite", 1);
			cspPart3CSP1.SpawnFrequency = 15;
			cspPart3CSP1.NumberToSpawn = 4;
			Do.AddContinuousSpawnPeriod(cspPart3CSP1);

			ContinuousSpawnPeriod cspPart3CSP2 = new ContinuousSpawnPeriod();
			cspPart3CSP2.Name = "part3CSP2";
			cspPart3CSP2.AddCreepType("MoaiGuyWhite", 1);
			cspPart3CSP2.SpawnFrequency = 15;
			cspPart3CSP2.NumberToSpawn = 4;
			Do.AddContinuousSpawnPeriod(cspPart3CSP2);

			If.AndGroup();
			If.AtTime(120);
			If.Player.HasReachedPosition(TreasureChest2X);
			If.EndGroup();
			Do.SpawnEnemyCreep("MoaiGuyWhite");

			If.AndGroup();
			If.AtTime(60);
			If.Player.HasReachedPosition(TreasureChest3X);
			If.EndGroup();
			Do.SpawnEnemyCreep("MoaiGuyWhite");

			// In this group an attack on the enemy base sends two BombGuyRed instead of the single
			// one in Wave2.
			If.AndGroup();
			If.AtTime(60);
			If.BuildingIsBeingAttacked(EnemyBase);
			If.EndGroup();
			Do.SpawnEnemyCreep("BombGuyRed");
			Do.SpawnEnemyCreep("BombGuyRed");

			If.AtTime(180);
			Wave4();
		}

		public void Wave4()
		{
			ContinuousSpawnPeriod cspPart4cps1 = new ContinuousSpawnPeriod();
			cspPart4cps1.Name = "part4CSP1";
			cspPart4cps1.AddCreepType("BombGuyRed", 1);
			cspPart4cps1.SpawnFrequency = 8;
			// Duration is set to positive infinity and NumberToSpawn is not set, so unlike the
			// counted periods in earlier waves these two have no finite end: BombGuyRed at
			// frequency 8 and MoaiGuyWhite at frequency 7.
			cspPart4cps1.Duration = double.PositiveInfinity;
			Do.AddContinuousSpawnPeriod(cspPart4cps1);


			ContinuousSpawnPeriod cspPart4CSP2 = new ContinuousSpawnPeriod();
			cspPart4CSP2.Name = "part4CSP2";
			cspPart4CSP2.AddCreepType("MoaiGuyWhite", 1);
			cspPart4CSP2.SpawnFrequency = 7;
			cspPart4CSP2.Duration = double.PositiveInfinity;
			Do.AddContinuousSpawnPeriod(cspPart4CSP2);

			If.AndGroup();
			If.AtTime(180);
			If.BuildingIsBeingAttacked(EnemyBase);
			If.EndGroup();
			// The largest reaction in the chain: four BombGuyRed at once when the enemy base is
			// attacked with the time condition at 180.
			Do.SpawnEnemyCreep("BombGuyRed");
			Do.SpawnEnemyCreep("BombGuyRed");
			Do.SpawnEnemyCreep("BombGuyRed");
			Do.SpawnEnemyCreep("BombGuyRed");

		}
		public void Wave5()
		{
		}
		#endregion
	}
}
