/*
 * Scripts level 3-2: a paused tutorial intro, then waves of timed eggs and a crate to destroy. At
 * time zero it sets up the build menu, money, camera bounds and three player buildings, spawns a
 * crate and a first egg, and spawns all five waves at once. After two intro dialogs,
 * KillIntroCreeps removes waves 2 to 5 by name, leaving wave 1. Later waves are sent again, gated
 * on the previous wave's egg and hatched types reaching zero. Destroying the crate adds the Plant
 * ability through a two-step build menu tutorial, and the level is won when the enemy owns no
 * units and the crate is dead.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Performance;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using FlatRedBall.Graphics.Particle;
using Microsoft.Xna.Framework;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace NewBaron.Data.Levels
{
	class Level3_2 : GameScreenScriptEngine
	{
		/// <summary>
		/// GoalX sets the right camera bound at GoalX + 40, which is 190 with this value.
		/// </summary>
		float GoalX = 150;
		float HiddenPlayerBaseStart = -100;
		float VisiblePlayerBaseStart;
		float CrateX = 135;
		float FirstEggX = 15;

		string Crate = "crate";
		string FirstEgg = "firstEgg";

		/// <summary>
		/// The wave counts also fix the creep names: wave creeps are named with the wave prefix
		/// plus 0 up to count minus 1, and KillIntroCreeps loops over the same counts to find them.
		/// </summary>
		int NumWave1Creeps = 5;
		int NumWave2Creeps = 6;
		int NumWave3Creeps = 6;
		int NumWave4Creeps = 6;
		int NumWave5Creeps = 12;

		string Wave1Name = "wave1_";
		string Wave2Name = "wave2_";
		string Wave3Name = "wave3_";
		string Wave4Name = "wave4_";
		string Wave5Name = "wave5_";

		string Wave1CreepType = "HatcheryEgg";
		string Wave2CreepType = "HatcheryEggMediumTimer";
		string Wave3CreepType = "HatcheryEggLongTimer";
		string Wave4CreepType = "HatcheryEggVeryLongTimer";
		string Wave5CreepType = "HatcheryEggMegaTimer";

		string Wave1CreepTypeHatched = "SlugBlue";
		string Wave2CreepTypeHatched = "SlugWhite";
		string Wave3CreepTypeHatched = "SlugGreen";
		string Wave4CreepTypeHatched = "SlugRed";
		string Wave5CreepTypeHatched = "SlugBlack";

		public override void Initialize()
		{
			base.Initialize();

			If.AtTime(0);

			Do.BuildMenu.ClearAllBuildings();
			AddUntisAndAbilities();

			Do.PauseGame();

			Do.Camera.MoveTo(10, 0);

			Do.Camera.SetBounds(0, GoalX + 40);

			Do.Hud.SetCanBuildUnits(false);
			Do.Hud.SetCanCastAbilities(false);

			HideAllHud();

			// Starting money is twice the base cost of WoodenGuyRed, taken from the enemy info
			// table.
			Do.AwardMoney(GlobalContent.EnemyInfo["WoodenGuyRed"].BaseCost * 2);

			// CaveBase and BuildingOrder[1] each get a room after construction, followed by a
			// second finish call; BuildingOrder[2] gets no room.
			Do.GameScreen.PlayerBuildingStartX = PlayerBaseX;
			Do.CreatePlayerBuilding("CaveBase");
			Do.FinishPlayerBuildingConstruction("CaveBase");
			Do.AddRoomToBuilding("CaveBase");
			Do.FinishPlayerBuildingConstruction("CaveBase");

			Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[1]);
			Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);
			Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[1]);
			Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);

			Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[2]);
			Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[2]);

			//create a crate
			Do.SpawnEnemyCreep("Crate", Crate, CrateX);

			Do.SpawnEnemyCreep("HatcheryEggShortTimer", FirstEgg, FirstEggX);

			// All five waves are spawned here. KillIntroCreeps later kills waves 2 to 5 by name,
			// and Wave2 to Wave5 spawn them again under the same names.
			Wave1();
			Wave2();
			Wave3();
			Wave4();
			Wave5();

			Do.Camera.MoveTo(CrateX, 3);

			// The raw delay of 3 matches the 3 passed to the camera move, holding the dialog back
			// until that time has passed.
			Do.Time.RawDelay("waitForCam", 3);
			If.Time.RawDelayExpired("waitForCam");

			Do.DialogBox.ShowDialogTop("intro1", "T_3-2_1");
			If.DismissedDialog("intro1");


			Do.Camera.MoveTo(FirstEggX, .5f);


			Do.UnpauseGame();

			//wait for egg to hatch
			Do.Time.Delay("firstEggDelay", 1.9);
			If.Time.DelayExpired("firstEggDelay");

			Do.PauseGame();

			Do.DialogBox.ShowDialogTop("intro2", "T_3-2_2");
			If.DismissedDialog("intro2");


			Do.UnpauseGame();

			Do.Hud.SetCanBuildUnits(true);
			Do.Hud.SetCanCastAbilities(true);

			ShowAllHud();

			//kill all intro creeps
			KillIntroCreeps();

			Do.ShowFogOfWar();

			//enable that the intro is complete
			//do not enable wave 2 just yet
			Do.EnableState("introComplete");

			//wait until dead and intro complete
			If.AndGroup();
			// Both the egg type and its matching hatched type must be at zero, so a wave counts as
			// cleared only when neither of its kinds remains.
			If.Enemy.OwnsExactlyNumberOfUnits(0, Wave1CreepType);
			If.Enemy.OwnsExactlyNumberOfUnits(0, Wave1CreepTypeHatched);
			If.IsStateEnabled("introComplete");
			If.EndGroup();

			//send next wave
			Wave2();
			Do.EnableState("wave2");

			//wait until wave 2 is dead
			If.AndGroup();
			If.Enemy.OwnsExactlyNumberOfUnits(0, Wave2CreepType);
			If.Enemy.OwnsExactlyNumberOfUnits(0, Wave2CreepTypeHatched);
			If.IsStateEnabled("wave2");

			//send next wave
			Wave3();
			Do.EnableState("wave3");

			//wait until wave 3 is dead
			If.AndGroup();
			If.Enemy.OwnsExactlyNumberOfUnits(0, Wave3CreepType);
			If.Enemy.OwnsExactlyNumberOfUnits(0, Wave3CreepTypeHatched);
			If.IsStateEnabled("wave3");
			If.EndGroup();

			//send next wave
			Wave4();
			Do.EnableState("wave4");

			//wait until wave 4 is dead
			If.AndGroup();
			If.Enemy.OwnsExactlyNumberOfUnits(0, Wave4CreepType);
			If.Enemy.OwnsExactlyNumberOfUnits(0, Wave4CreepTypeHatched);
			If.IsStateEnabled("wave4");
			If.EndGroup();

			//enable wave 5
			Do.EnableState("wave5");
			Wave5();

			//wait until the crate is less than its max hp
			If.EnemyHealthLessThan(Crate, GlobalContent.EnemyInfo["Crate"].BaseMaxHP);

			Do.Camera.MoveTo(CrateX, 0.5f);

			//wait for crate to be dead
			If.EnemyCreepIsDead(Crate);


			Do.PauseGame();

			Do.BuildMenu.AddAbilityToBuilding("Plant");
			
			//add an ability to heal him and show a little tutorial on using the heal ability
			Do.EnableTutorial(TutorialType.BringUpBuildMenu);

			Do.DialogBox.ShowDialogTop("recovered", "T_3-2_3", "T_3-2_4", "T_3-2_5", "T_3-2_6", "T_3-2_7");
			If.DismissedDialog("recovered");

			// Arrow id 1 is used for both tutorial steps; each step hides it before the next step
			// shows it at a new position.
			Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);

			Do.UnpauseGame();


			If.IsTutorialFinished(TutorialType.BringUpBuildMenu);

			Do.TutorialArrow.HideTutorialArrow(1);


			Do.EnableTutorial(TutorialType.CloseBuildMenu);

			Do.TutorialArrow.ShowTutorialArrow(1,90,-165);

			If.IsTutorialFinished(TutorialType.CloseBuildMenu);

			Do.TutorialArrow.HideTutorialArrow(1);

			//wait until all creeps are dead and the crate is healed
			If.AndGroup();
			If.Enemy.OwnsExactlyNumberOfUnits(0);
			If.EnemyCreepIsDead(Crate);
			If.EndGroup();

			Do.Profile.UnlockAbility("Plant");

			Do.EndLevelWin();
		}

		public void AddUntisAndAbilities()
		{

			Do.BuildMenu.AddUnitToBuilding("WoodenGuyGreen");
			Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
			Do.BuildMenu.AddUnitToBuilding("WoodenGuyBlack");
			Do.BuildMenu.AddUnitToBuilding("WoodenGuyBlue");
			Do.BuildMenu.AddUnitToBuilding("ClawstrichWhite");
			Do.BuildMenu.AddAbilityToBuilding("Catapult");
			Do.BuildMenu.AddUnitToBuilding("PorcupineBlue");
		}

		public void Wave1()
		{
			// Creep i lands at spawnStart plus i times a random value in [0, 1), so the five wave
			// 1 creeps fall from 30 up to below 34. The three mines sit at 30 + 5 plus 0, 5 and
			// 10, which is 35, 40 and 45.
			float spawnStart = 30;
			int numMines = 3;

			for (int i = 0; i < NumWave1Creeps; i++)
			{
				Do.SpawnEnemyCreep(Wave1CreepType, Wave1Name + i.ToString(), spawnStart + i * (float) FlatRedBallServices.Random.NextDouble());
			}

			//add 3 mines
			for (int i = 0; i < numMines; i++)
			{
				Do.CreateEnemyMine(spawnStart + NumWave1Creeps + i * 5);
			}

		}

		public void Wave2()
		{
			// The same layout as Wave1 starting at 60: creeps from 60 up to below 65, and mines at
			// 66, 71 and 76.
			float spawnStart = 60;
			int numMines = 3;

			for (int i = 0; i < NumWave2Creeps; i++)
			{
				Do.SpawnEnemyCreep(Wave2CreepType, Wave2Name + i.ToString(), spawnStart + i * (float)FlatRedBallServices.Random.NextDouble());
			}



			//add 3 mines
			for (int i = 0; i < numMines; i++)
			{
				Do.CreateEnemyMine(spawnStart + NumWave2Creeps + i * 5);
			}
		}


		public void Wave3()
		{
			float spawnStart = 90;
			int numMines = 3;

			for (int i = 0; i < NumWave3Creeps; i++)
			{
				Do.SpawnEnemyCreep(Wave3CreepType, Wave3Name + i.ToString(), spawnStart + i * (float)FlatRedBallServices.Random.NextDouble());
			}


			//add 3 mines
			for (int i = 0; i < numMines; i++)
			{
				Do.CreateEnemyMine(spawnStart + NumWave3Creeps + i * 5);
			}
		}

		public void Wave4()
		{
			// The mine offset adds 13 on top of the creep count, so the mines land at 139, 144 and
			// 149, well past the creeps at 120 up to below 125.
			float spawnStart = 120;
			int numMines = 3;

			for (int i = 0; i < NumWave4Creeps; i++)
			{
				Do.SpawnEnemyCreep(Wave4CreepType, Wave4Name + i.ToString(), spawnStart + i * (float)FlatRedBallServices.Random.NextDouble());
			}



			//add 3 mines
			for (int i = 0; i < numMines; i++)
			{
				Do.CreateEnemyMine(spawnStart + 13+ NumWave4Creeps + i * 5);
			}
		}

		public void Wave5()
		{
			// Wave 5 places 12 creeps from 160 up to below 171 and adds no mines.
			float spawnStart = 160;

			for (int i = 0; i < NumWave5Creeps; i++)
			{
				Do.SpawnEnemyCreep(Wave5CreepType, Wave5Name + i.ToString(), spawnStart + i * (float)FlatRedBallServices.Random.NextDouble());
			}


		}

		public void KillIntroCreeps()
		{
			// Only waves 2 to 5 are killed; wave 1 and the first egg are left standing.
			for (int i = 0; i < NumWave2Creeps; i++)
			{
				Do.KillCreep(Wave2Name + i.ToString());
			}

			for (int i = 0; i < NumWave3Creeps; i++)
			{
				Do.KillCreep(Wave3Name + i.ToString());
			}

			for (int i = 0; i < NumWave4Creeps; i++)
			{
				Do.KillCreep(Wave4Name + i.ToString());
			}

			for (int i = 0; i < NumWave5Creeps; i++)
			{
				Do.KillCreep(Wave5Name + i.ToString());
			}
		}
	}
}
