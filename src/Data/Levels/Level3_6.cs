/*
 * Fixed-resource puzzle level. At time zero it locks the build menu to four abilities and four
 * units, stops all gold and energy income, and prebuilds three player buildings with their rooms
 * finished. Five wave methods then queue their triggers in order. Each wave clears the player's
 * allied creeps, spawns named enemies placed relative to GoalX, awards a set amount of money and
 * energy, and shows paused dialogs. The wave finishes only when all of its named enemies are dead
 * and a 2-second delay has expired, and that condition gates the next wave's actions. The last
 * wave ends the level as a win.
 */
using System;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.Screens;
using NewBaron.DataTypes;
namespace NewBaron.Data.Levels
{
    internal class Level3_6 : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
		/// <summary>
		/// Reference x position for every enemy spawn, and it also fixes the camera's right bound
		/// at GoalX + 40 = 205.
		/// </summary>
		float GoalX = 165;

        float VisiblePlayerBaseStart;
        float HiddenPlayerBaseStart = -100;

	public override void Initialize()
	{
			base.Initialize();

                        // All setup runs once at time zero, before the first wave's triggers.
                        If.AtTime(0);
                        Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
                        Do.Camera.MoveTo(10, 0);
                        // Limits camera scrolling to x 0 through 205, which covers the player base
                        // and the enemy spawn area around GoalX.
                        Do.Camera.SetBounds(0, GoalX + 40);

                        // With income stopped, the only money and energy in this level come from
                        // the AwardMoney and AwardEnergy calls in each wave, so those amounts set
                        // how hard each wave is.
                        Do.StopGoldEarning();
                        Do.StopEnergyEarning();

                        Do.HideFogOfWar();

                        // The menu is cleared before the eight entries are added, so the player
                        // can build only these four abilities and four units.
                        Do.BuildMenu.ClearAllBuildings();
			Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
			Do.BuildMenu.AddAbilityToBuilding("HoTSpell");
			Do.BuildMenu.AddAbilityToBuilding("Catapult");
			Do.BuildMenu.AddAbilityToBuilding("Plant");
			Do.BuildMenu.AddUnitToBuilding("BombGuyRed");
			Do.BuildMenu.AddUnitToBuilding("SlugGreen");
			Do.BuildMenu.AddUnitToBuilding("PorcupineBlue");
			Do.BuildMenu.AddUnitToBuilding("PorcupineBlack");

        // The start x must be set before the first CreatePlayerBuilding call so that CaveBase is
        // placed at PlayerBaseX.
        Do.GameScreen.PlayerBuildingStartX = PlayerBaseX;

        Do.CreatePlayerBuilding("CaveBase", "CaveBase");

        // add 3 rooms
        Do.FinishPlayerBuildingConstruction("CaveBase"); // finish initial construction
        // Each added room is finished right away, so the building is never left part-built when
        // the next room is requested or when the wave starts.
        Do.AddRoomToBuilding("CaveBase");
        Do.FinishPlayerBuildingConstruction("CaveBase");
        Do.AddRoomToBuilding("CaveBase");
        Do.FinishPlayerBuildingConstruction("CaveBase");
        Do.AddRoomToBuilding("CaveBase");
        Do.FinishPlayerBuildingConstruction("CaveBase");

        // The second and third buildings take both their name and their type from BuildingOrder
        // entries 1 and 2, and they get the same room sequence as CaveBase.
        Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[1], BuildingInfo.BuildingOrder[1]);

        // add 3 rooms
        Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]); // finish initial construction
        Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[1]);
        Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);
        Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[1]);
        Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);
        Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[1]);
        Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);

        Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[2], BuildingInfo.BuildingOrder[2]);

        // add 3 rooms
        Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[2]); // finish initial construction
        Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[2]);
        Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[2]);
        Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[2]);
        Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[2]);
        Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[2]);
        Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[2]);

        // Each wave only adds its steps to the script, so calling all five here queues them in
        // order, and the DelayExpired check at the end of each wave holds back the next.
        Wave1();
		Wave2();
		Wave3();
		Wave4();
		Wave5();
}

                                                  

		/// <summary>
		/// First wave: three enemies, and the money and energy to answer them.
		/// </summary>
		public void Wave1()
		{
            // The money equals twice BombGuyRed's BaseCost, so a BaseCost of 50 would award 100,
            // and the energy equals two casts of DirectDamageSpell.
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost*2);
            Do.AwardEnergy(2*GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost);

			Do.DialogBox.ShowDialogBottom("intro", "T_3-6_0");
			// Tutorial arrow 1 is shown at (-320, 100) while the intro dialog is up and is hidden
			// once it is dismissed.
			Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
			If.DismissedDialog("intro");
			Do.TutorialArrow.HideTutorialArrow(1);

            // NextDouble returns a value in [0, 1), so a check of <= .30 spawns an Elecorn about
            // 30% of the time.
            double percentTimeForElecorn = .30;
            bool isSpawningElecorn = FlatRedBallServices.Random.NextDouble() <= percentTimeForElecorn;
            if (isSpawningElecorn)
            {
                // Both branches use the name wave1_1, so the death check below works whichever
                // creep was spawned; the Elecorn stands at 157 and the FurBallWhite at 160.
                Do.SpawnEnemyCreep("Elecorn", "wave1_1", GoalX - 8);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave1_1", GoalX - 5);
            }

            // The two green furballs stand at 175 and 178.
            Do.SpawnEnemyCreep("FurBallGreen", "wave1_2", GoalX + 10);
              Do.SpawnEnemyCreep("FurBallGreen", "wave1_3", GoalX + 13);
            // The camera shows the leftmost enemy while the game is paused on the wave dialog, and
            // play resumes only after that dialog is dismissed.
            Do.Camera.MoveToFurthestLeftEnemy();
            Do.DialogBox.ShowDialogTop("wave1", "T_3_6_Wave1");
            Do.PauseGame();
			If.DismissedDialog("wave1");
            Do.UnpauseGame();

            // The camera returns to the player side after the preview.
            Do.Camera.MoveTo(PlayerBaseX + 10, 1);

			// The AND group makes the wave complete only when all three named enemies are dead.
			If.AndGroup();
			If.EnemyCreepIsDead("wave1_1");
			If.EnemyCreepIsDead("wave1_2");
            If.EnemyCreepIsDead("wave1_3");
			If.EndGroup();

            // The named 2-second delay adds a pause after the last kill, and its expiry is what
            // lets Wave2's steps run.
            Do.Time.Delay("Wave1Delay", 2);
			If.Time.DelayExpired("Wave1Delay");
		}


		/// <summary>
		/// Second wave: three black furballs at 170 to 175.
		/// </summary>
		public void Wave2()
		{
            // Allied creeps left from the previous wave are killed first, so each wave starts with
            // only what the new award buys.
            Do.KillAllAllyCreeps();
			Do.SpawnEnemyCreep("FurBallBlack", "wave2_1", GoalX+8);
			Do.SpawnEnemyCreep("FurBallBlack", "wave2_2", GoalX+10);
			Do.SpawnEnemyCreep("FurBallBlack", "wave2_3", GoalX+5);

            // The money is three times PorcupineBlue's BaseCost, and the energy is one HoTSpell
            // plus one DirectDamageSpell.
            Do.AwardMoney(GlobalContent.EnemyInfo["PorcupineBlue"].BaseCost * 3);
            Do.AwardEnergy(GlobalContent.AbilityInfo["HoTSpell"].EnergyCost + GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost);

			// Unlike Wave1, the pause starts before the intro dialog, so the intro and the enemy
			// preview both happen while the game is paused.
			Do.PauseGame();
			Do.DialogBox.ShowDialogBottom("intro2", "T_3-6_1");
			Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
			If.DismissedDialog("intro2");

			Do.Camera.MoveToFurthestLeftEnemy();


			Do.DialogBox.ShowDialogTop("wave2", "T_3_6_Wave2");
			// The arrow stays up through the intro and is hidden once the wave dialog is shown.
			Do.TutorialArrow.HideTutorialArrow(1);
			If.DismissedDialog("wave2");
			Do.UnpauseGame();

            Do.Camera.MoveTo(PlayerBaseX + 10, 1);

			If.AndGroup();
			If.EnemyCreepIsDead("wave2_1");
			If.EnemyCreepIsDead("wave2_2");
			If.EnemyCreepIsDead("wave2_3");
			If.EndGroup();

            Do.Time.Delay("Wave2Delay", 2);
			If.Time.DelayExpired("Wave2Delay");
		}

		/// <summary>
		/// Third wave: two red furballs at 155 and 165 and two green ones at 170 and 175, all four
		/// needed dead to finish.
		/// </summary>
		public void Wave3()
		{
            Do.KillAllAllyCreeps();
			Do.SpawnEnemyCreep("FurBallRed", "wave3_1", GoalX - 10);
			Do.SpawnEnemyCreep("FurBallRed", "wave3_2", GoalX);
			Do.SpawnEnemyCreep("FurBallGreen", "wave3_3", GoalX + 5);
			Do.SpawnEnemyCreep("FurBallGreen", "wave3_4", GoalX + 10);

            // The money is two of PorcupineBlack's BaseCost, and the energy is one
            // DirectDamageSpell plus one Catapult.
            Do.AwardMoney(GlobalContent.EnemyInfo["PorcupineBlack"].BaseCost * 2);
            Do.AwardEnergy(
                GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost + 
                GlobalContent.AbilityInfo["Catapult"].EnergyCost
                );

			Do.PauseGame();
			Do.DialogBox.ShowDialogBottom("intro3", "T_3-6_2");
			Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
			If.DismissedDialog("intro3");

			Do.Camera.MoveToFurthestLeftEnemy();

			Do.DialogBox.ShowDialogTop("wave3", "T_3_6_Wave3");
			Do.TutorialArrow.HideTutorialArrow(1);
			If.DismissedDialog("wave3");
			Do.UnpauseGame();

            Do.Camera.MoveTo(PlayerBaseX + 10, 1);

			If.AndGroup();
			If.EnemyCreepIsDead("wave3_1");
			If.EnemyCreepIsDead("wave3_2");
			If.EnemyCreepIsDead("wave3_3");
			If.EnemyCreepIsDead("wave3_4");
			If.EndGroup();
            Do.Time.Delay("Wave3Delay", 2);
			If.Time.DelayExpired("Wave3Delay");
		}

		/// <summary>
		/// Fourth wave: a 40% roll for the first enemy, then one white and two blue furballs.
		/// </summary>
		public void Wave4()
		{
            Do.KillAllAllyCreeps();

            double percentTimeForElecorn = .40;
            bool isSpawningElecorn = FlatRedBallServices.Random.NextDouble() <= percentTimeForElecorn;
            if (isSpawningElecorn)
            {
                // The Elecorn spawns at GoalX + 8 = 173, while the FurBallWhite spawns at GoalX -
                // 5 = 160, so the roll changes both the creep type and its position.
                Do.SpawnEnemyCreep("Elecorn", "wave4_1", GoalX + 8);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave4_1", GoalX - 5);
            }
            
            Do.SpawnEnemyCreep("FurBallWhite", "wave4_2", GoalX + 5);
			// The blue furballs start well to the right, at 199 and 209.
			Do.SpawnEnemyCreep("FurBallBlue", "wave4_3", GoalX + 34);
			Do.SpawnEnemyCreep("FurBallBlue", "wave4_4", GoalX + 44);

            // The money is three of SlugGreen's BaseCost, and the energy is two DirectDamageSpell
            // casts plus one Catapult.
            Do.AwardMoney(GlobalContent.EnemyInfo["SlugGreen"].BaseCost * 3);
            Do.AwardEnergy(
                2*GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost
                );

			Do.PauseGame();
			Do.DialogBox.ShowDialogBottom("intro4", "T_3-6_3");
			Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
			If.DismissedDialog("intro4");

			// The extra arguments, 1 and -22, change how the camera frames the leftmost enemy
			// compared with the earlier waves' plain call.
			Do.Camera.MoveToFurthestLeftEnemy(1, -22);

			Do.DialogBox.ShowDialogTop("wave4", "T_3_6_Wave4");
			Do.TutorialArrow.HideTutorialArrow(1);
			If.DismissedDialog("wave4");
			Do.UnpauseGame();

            Do.Camera.MoveTo(PlayerBaseX + 10, 1);

			If.AndGroup();
			If.EnemyCreepIsDead("wave4_1");
			If.EnemyCreepIsDead("wave4_2");
			If.EnemyCreepIsDead("wave4_3");
			If.EnemyCreepIsDead("wave4_4");
			If.EndGroup();

            Do.Time.Delay("Wave4Delay", 2);
			If.Time.DelayExpired("Wave4Delay");
		}

		/// <summary>
		/// Final wave: thirteen names spread between 157 and 189, two 50% Elecorn rolls, and the
		/// level win once all are dead.
		/// </summary>
		public void Wave5()
		{
            Do.KillAllAllyCreeps();

            // The chance is 50% here, and it is used for two separate draws: one for wave5_1 and
            // one for wave5_12.
            double percentTimeForElecorn = .50;

            bool isSpawningElecorn = FlatRedBallServices.Random.NextDouble() <= percentTimeForElecorn;
            if (isSpawningElecorn)
            {
                Do.SpawnEnemyCreep("Elecorn", "wave5_1", GoalX - 8);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave5_1", GoalX - 8);
            }
            
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_1", GoalX - 8);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_2", GoalX - 1);
			Do.SpawnEnemyCreep("FurBallWhite", "wave5_3", GoalX + 5);
			Do.SpawnEnemyCreep("FurBallWhite", "wave5_4", GoalX + 11);
            // The later spawns crowd into 183 to 189, so most of this wave arrives together.
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_5", GoalX + 20);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_6", GoalX + 21);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_7", GoalX + 23);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_8", GoalX + 22);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_9", GoalX + 19);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_10", GoalX + 18);
			Do.SpawnEnemyCreep("FurBallWhite", "wave5_11", GoalX + 24);

            // This is a fresh NextDouble draw that does not depend on the first roll, so zero, one
            // or two Elecorns can appear.
            isSpawningElecorn = FlatRedBallServices.Random.NextDouble() <= percentTimeForElecorn;
            if (isSpawningElecorn)
            {
                Do.SpawnEnemyCreep("Elecorn", "wave5_12", GoalX + 24);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave5_12", GoalX + 24);
            }
            
			Do.SpawnEnemyCreep("FurBallWhite", "wave5_13", GoalX + 24);

            // The money is three of BombGuyRed's BaseCost.
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost * 3);
            // The energy sums to five Plant casts: three times the cost plus two more, so a cost
            // of 10 would give 50.
            Do.AwardEnergy(
                3*GlobalContent.AbilityInfo["Plant"].EnergyCost +
                GlobalContent.AbilityInfo["Plant"].EnergyCost +
                GlobalContent.AbilityInfo["Plant"].EnergyCost
                );

			Do.PauseGame();
			Do.DialogBox.ShowDialogBottom("intro5", "T_3-6_4");
			Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
			If.DismissedDialog("intro5");

			Do.Camera.MoveToFurthestLeftEnemy(1, -10);

			Do.DialogBox.ShowDialogTop("wave5", "T_3_6_Wave5");
			Do.TutorialArrow.HideTutorialArrow(1);
			If.DismissedDialog("wave5");
			Do.UnpauseGame();

            Do.Camera.MoveTo(PlayerBaseX + 10, 1);

			// All thirteen names must be dead before the final delay starts.
			If.AndGroup();
			If.EnemyCreepIsDead("wave5_1");
			If.EnemyCreepIsDead("wave5_2");
			If.EnemyCreepIsDead("wave5_3");
			If.EnemyCreepIsDead("wave5_4");
			If.EnemyCreepIsDead("wave5_5");
			If.EnemyCreepIsDead("wave5_6");
			If.EnemyCreepIsDead("wave5_7");
			If.EnemyCreepIsDead("wave5_8");
			If.EnemyCreepIsDead("wave5_9");
			If.EnemyCreepIsDead("wave5_10");
			If.EnemyCreepIsDead("wave5_11");
			If.EnemyCreepIsDead("wave5_12");
			If.EnemyCreepIsDead("wave5_13");
			If.EndGroup();
            Do.Time.Delay("Wave5Delay", 2);
			If.Time.DelayExpired("Wave5Delay");
			// The win is declared only after the 2-second delay following the last kill.
			Do.EndLevelWin();
		}	}
}
