/*
 * Scripts a five-wave defense level in which money and energy come only from fixed grants, because
 * passive earning is stopped. Initialize positions the camera, grants a starting budget, fills the
 * build menu, builds three player buildings from PlayerBaseX, and then calls Wave1 to Wave5 in
 * order. Each wave kills ally creeps and draws resources down, spawns tagged enemies relative to
 * GoalX, and grants a budget priced from GlobalContent costs. It then runs two dialogs while
 * paused and waits for every tagged id to be dead plus a two-second delay. Wave5 ends the level
 * with a win.
 */
using System;
using FlatRedBall;

using NewBaron.ScreenScripting;
using NewBaron.Entities;

namespace NewBaron.Data.Levels
{
    class Level3_6Silver : GameScreenScriptEngine
    {
        #region Fields
        /// <summary>
        /// Spawns in this script run from GoalX - 15 = 150 up to GoalX + 40 = 205, which is the
        /// camera's right bound.
        /// </summary>
        private float GoalX = 165;
        private float VisiblePlayerBaseStart;
        private float HiddenPlayerBaseStart = -100;
        #endregion

        public override void Initialize()
        {
            base.Initialize();

            #region Set Up

            #region Initial Values
            // The setup actions below come after a time-zero condition, so they run at the start
            // of the level.
            If.AtTime(0);

            Do.Camera.MoveTo(10, 0);
            // With GoalX at 165, the camera is held between x = 0 and x = 205.
            Do.Camera.SetBounds(0, GoalX + 40);

            // With earning stopped, the player holds only what this method and each wave grant.
            Do.StopGoldEarning();
            Do.StopEnergyEarning();

            // Starting money is one BombGuyRed's base cost. Starting energy is one
            // DirectDamageSpell plus one Catapult, so the player can afford each of these once.
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost);
            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost);

            Do.HideFogOfWar();

            #endregion

            #region Data

            // The menu is cleared before the abilities and units below are added, so only those
            // eight entries are offered.
            Do.BuildMenu.ClearAllBuildings();


            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
            Do.BuildMenu.AddAbilityToBuilding("HoTSpell");
            // Catapult is on the menu here, and several grants in this script are priced to
            // include a Catapult.
            Do.BuildMenu.AddAbilityToBuilding("Catapult");
            Do.BuildMenu.AddAbilityToBuilding("Plant");

            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);

            Do.BuildMenu.AddUnitToBuilding("BombGuyRed");
            Do.BuildMenu.AddUnitToBuilding("SlugGreen");
            Do.BuildMenu.AddUnitToBuilding("PorcupineBlue");
            Do.BuildMenu.AddUnitToBuilding("PorcupineBlack");

            //###########################################
            

            Do.GameScreen.PlayerBuildingStartX = PlayerBaseX;

            // PlayerBuildingStartX was set just above, before the first building is created. Each
            // building is created and finished, then given three rooms, and each room is finished
            // before the next one is added.
            Do.CreatePlayerBuilding("CaveBase", "CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");
            Do.AddRoomToBuilding("CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");
            Do.AddRoomToBuilding("CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");
            Do.AddRoomToBuilding("CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");
            
            // The same BuildingOrder entry is used as both create arguments and in every room and
            // finish call, so the calls refer to one building.
            Do.CreatePlayerBuilding(DataTypes.BuildingInfo.BuildingOrder[1], DataTypes.BuildingInfo.BuildingOrder[1]);
            Do.FinishPlayerBuildingConstruction(DataTypes.BuildingInfo.BuildingOrder[1]);
            Do.AddRoomToBuilding(DataTypes.BuildingInfo.BuildingOrder[1]);
            Do.FinishPlayerBuildingConstruction(DataTypes.BuildingInfo.BuildingOrder[1]);
            Do.AddRoomToBuilding(DataTypes.BuildingInfo.BuildingOrder[1]);
            Do.FinishPlayerBuildingConstruction(DataTypes.BuildingInfo.BuildingOrder[1]);
            Do.AddRoomToBuilding(DataTypes.BuildingInfo.BuildingOrder[1]);
            Do.FinishPlayerBuildingConstruction(DataTypes.BuildingInfo.BuildingOrder[1]);
            
            Do.CreatePlayerBuilding(DataTypes.BuildingInfo.BuildingOrder[2], DataTypes.BuildingInfo.BuildingOrder[2]);
            Do.FinishPlayerBuildingConstruction(DataTypes.BuildingInfo.BuildingOrder[2]);
            Do.AddRoomToBuilding(DataTypes.BuildingInfo.BuildingOrder[2]);
            Do.FinishPlayerBuildingConstruction(DataTypes.BuildingInfo.BuildingOrder[2]);
            Do.AddRoomToBuilding(DataTypes.BuildingInfo.BuildingOrder[2]);
            Do.FinishPlayerBuildingConstruction(DataTypes.BuildingInfo.BuildingOrder[2]);
            Do.AddRoomToBuilding(DataTypes.BuildingInfo.BuildingOrder[2]);
            Do.FinishPlayerBuildingConstruction(DataTypes.BuildingInfo.BuildingOrder[2]);

            #endregion

            #region Level Scripting

            // Level Scripting
            Wave1();
            // Waves follow in script order, each after the previous wave's delay condition.
            Wave2();
            Wave3();
            Wave4();
            Wave5();
            
            #endregion

            #endregion
        }



        #region Waves
        /// <summary>
        /// Shows the intro with arrow 1, spawns four creeps under three ids, and waits until all
        /// three ids are dead.
        /// </summary>
        public void Wave1()
        {
            Do.DialogBox.ShowDialogBottom("intro", "T_3-6_0");

            // The arrow sits at (-320, 100) until the intro is dismissed and is hidden by the same
            // id 1.
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
            If.DismissedDialog("intro");
            Do.TutorialArrow.HideTutorialArrow(1);

            double chance = .5;
            // NextDouble returns a value in [0, 1). A draw of 0.5 or below spawns an Elecorn, and
            // a draw of 0.51 spawns a FurBallWhite. Either creep takes id wave1_1.
            if (FlatRedBallServices.Random.NextDouble() <= chance)
            {
                Do.SpawnEnemyCreep("Elecorn", "wave1_1", GoalX - 10);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave1_1", GoalX - 10);
            }
            

            Do.SpawnEnemyCreep("FurBallWhite", "wave1_2", GoalX);
            // Two FurBallGreen are spawned under the one id wave1_3 at x = 175. The kill check
            // below tests that id once.
            Do.SpawnEnemyCreep("FurBallGreen", "wave1_3", GoalX + 10);
            Do.SpawnEnemyCreep("FurBallGreen", "wave1_3", GoalX + 10);
            

            // The camera pans to the enemies before the game is paused for the wave dialog.
            Do.Camera.MoveToFurthestLeftEnemy(1, 0);


            Do.PauseGame();


            Do.DialogBox.ShowDialogTop("wave1", "T_3_6_Wave1");
            
            If.DismissedDialog("wave1");

            // Play resumes only when the wave dialog is dismissed. The camera then returns to
            // PlayerBaseX + 10.
            Do.UnpauseGame();


            Do.Camera.MoveTo(PlayerBaseX + 10, 1);


            //Wait for all the enemies to be killed
            If.AndGroup();
            // These ids must match the spawn ids exactly.
            If.EnemyCreepIsDead("wave1_1");
            If.EnemyCreepIsDead("wave1_2");
            If.EnemyCreepIsDead("wave1_3");
            If.EndGroup();


            //Give the player some time to settle
            Do.Time.Delay("Wave1Delay", 2);
            // This condition names the delay started just above. Each wave uses its own delay
            // name.
            If.Time.DelayExpired("Wave1Delay");
        }

        /// <summary>
        /// Ally creeps are killed and both pools are drawn down by 900 before this wave's grant.
        /// Later waves open the same way.
        /// </summary>
        public void Wave2()
        {
            Do.KillAllAllyCreeps();


            Do.AwardEnergy(-900);
            Do.AwardMoney(-900);

            Do.SpawnEnemyCreep("FurBallBlack", "wave2_1", GoalX + 8);
            Do.SpawnEnemyCreep("FurBallBlack", "wave2_2", GoalX + 10);
            Do.SpawnEnemyCreep("FurBallBlack", "wave2_3", GoalX + 5);
            

            // The money grant is two PorcupineBlue costs; a base cost of 60 would give 120. The
            // energy grant is one HoTSpell plus one Catapult.
            Do.AwardMoney(GlobalContent.EnemyInfo["PorcupineBlue"].BaseCost * 2);
            Do.AwardEnergy(GlobalContent.AbilityInfo["HoTSpell"].EnergyCost +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost);

            // The game is paused before the intro here and stays paused through both dialogs.
            Do.PauseGame();
            Do.DialogBox.ShowDialogBottom("intro2", "T_3-6_1");

            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);

            If.DismissedDialog("intro2");

            Do.Camera.MoveToFurthestLeftEnemy(1, 0);
            Do.DialogBox.ShowDialogTop("wave2", "T_3_6_Wave2");
            // The arrow is hidden only once the wave dialog is showing, after the camera has moved
            // to the enemies.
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
        /// Spawns four fur balls, at x = 155, 165, 170 and 175, under four distinct ids.
        /// </summary>
        public void Wave3()
        {
            Do.KillAllAllyCreeps();


            Do.AwardEnergy(-900);
            Do.AwardMoney(-900);

            Do.SpawnEnemyCreep("FurBallGreen", "wave3_1", GoalX - 10);
            Do.SpawnEnemyCreep("FurBallRed", "wave3_2", GoalX);
            Do.SpawnEnemyCreep("FurBallRed", "wave3_3", GoalX + 5);
            Do.SpawnEnemyCreep("FurBallGreen", "wave3_4", GoalX + 10);

            // The money grant is one PorcupineBlack. The energy grant is one DirectDamageSpell
            // plus one Catapult.
            Do.AwardMoney(GlobalContent.EnemyInfo["PorcupineBlack"].BaseCost);
            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost);
            
            Do.PauseGame();
            Do.DialogBox.ShowDialogBottom("intro3", "T_3-6_2");

            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);

            If.DismissedDialog("intro3");

            Do.Camera.MoveToFurthestLeftEnemy(1, 0);
            Do.DialogBox.ShowDialogTop("wave3", "T_3_6_Wave3");
            Do.TutorialArrow.HideTutorialArrow(1);
            If.DismissedDialog("wave3");

            Do.UnpauseGame();

            Do.Camera.MoveTo(PlayerBaseX + 10, 1);

            // The wave ends only when all four ids are dead.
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
        /// Spawns two random-type creeps and two FurBallBlue, then grants money and energy.
        /// </summary>
        public void Wave4()
        {
            Do.KillAllAllyCreeps();


            Do.AwardEnergy(-900);
            Do.AwardMoney(-900);



            double chance = .5;
            // A draw at or below 0.5 spawns two Elecorns, otherwise two FurBallWhite. The else
            // branch spawns wave4_2 first, but each id keeps its x: wave4_1 at 170 and wave4_2 at
            // 150.
            if (FlatRedBallServices.Random.NextDouble() <= chance)
            {
                Do.SpawnEnemyCreep("Elecorn", "wave4_1", GoalX + 5);
                Do.SpawnEnemyCreep("Elecorn", "wave4_2", GoalX - 15);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave4_2", GoalX - 15);
                Do.SpawnEnemyCreep("FurBallWhite", "wave4_1", GoalX + 5);
            }
            Do.SpawnEnemyCreep("FurBallBlue", "wave4_3", GoalX + 20);
            // GoalX + 40 puts this creep at x = 205, on the camera's right bound.
            Do.SpawnEnemyCreep("FurBallBlue", "wave4_4", GoalX + 40);
            
            // The money grant is two SlugGreen costs. The energy grant is two DirectDamageSpell
            // costs plus one Catapult.
            Do.AwardMoney(GlobalContent.EnemyInfo["SlugGreen"].BaseCost * 2);

            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost * 2 +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost);

            Do.PauseGame();
            Do.DialogBox.ShowDialogBottom("intro4", "T_3-6_3");
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
            If.DismissedDialog("intro4");


            // This call passes -22 as its second argument, where the earlier waves pass 0.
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
        /// Spawns fourteen creeps under twelve ids, grants money and energy, and ends the level
        /// after all twelve ids are dead and the delay expires.
        /// </summary>
        public void Wave5()
        {
            Do.KillAllAllyCreeps();


            Do.AwardEnergy(-900);
            Do.AwardMoney(-900);

            double chance = .6;

            // A draw at or below 0.6 spawns two Elecorns, otherwise two FurBallWhite. Both
            // branches use ids wave5_1 and wave5_10 at x = 157 and x = 183.
            if (FlatRedBallServices.Random.NextDouble() <= chance)
            {
                Do.SpawnEnemyCreep("Elecorn", "wave5_1", GoalX - 8);
                Do.SpawnEnemyCreep("Elecorn", "wave5_10", GoalX + 18);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave5_1", GoalX - 8);
                Do.SpawnEnemyCreep("FurBallWhite", "wave5_10", GoalX + 18);
            }

            // The remaining spawns are all FurBallWhite, packed between x = 164 and x = 189.
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_2", GoalX - 1);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_3", GoalX + 5);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_4", GoalX + 11);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_5", GoalX + 20);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_6", GoalX + 21);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_7", GoalX + 23);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_8", GoalX + 22);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_9", GoalX + 19);
            // Three creeps share id wave5_11 at x = 189. The group below tests that id once.
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_11", GoalX + 24);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_11", GoalX + 24);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_11", GoalX + 24);
            Do.SpawnEnemyCreep("FurBallWhite", "wave5_12", GoalX + 17);

            // The money grant is one BombGuyRed. The energy grant is two Plant costs plus one
            // Catapult and one HoTSpell.
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost);
            Do.AwardEnergy(GlobalContent.AbilityInfo["Plant"].EnergyCost * 2 +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost +
                GlobalContent.AbilityInfo["HoTSpell"].EnergyCost);

            Do.PauseGame();
            Do.DialogBox.ShowDialogBottom("intro5", "T_3-6_4");
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
            If.DismissedDialog("intro5");

            // This call passes -10 as its second argument.
            Do.Camera.MoveToFurthestLeftEnemy(1, -10);
            Do.DialogBox.ShowDialogTop("wave5", "T_3_6_Wave5");
            Do.TutorialArrow.HideTutorialArrow(1);
            If.DismissedDialog("wave5");

            Do.UnpauseGame();

            Do.Camera.MoveTo(PlayerBaseX + 10, 1);

            If.AndGroup();
            // The ids are listed by hand, so a spawn added to this wave needs its own check here.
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
            If.EndGroup();

            Do.Time.Delay("Wave5Delay", 2);
            If.Time.DelayExpired("Wave5Delay");

            // The win comes after the final delay condition, so it follows the death of all twelve
            // ids and the two-second wait.
            Do.EndLevelWin();
        }
        #endregion

    }
}
