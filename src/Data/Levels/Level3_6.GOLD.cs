/*
 * Scripts a five-wave defense level in which the player's money and energy come only from fixed
 * grants, because passive gold and energy earning are stopped at the start. Initialize sets the
 * camera, the starting grant and the build menu, builds three player buildings from PlayerBaseX,
 * then calls Wave1 through Wave5 in that order. Each wave method is a chain of If conditions and
 * Do actions: spawn tagged enemy creeps, show an intro dialog and a wave dialog, wait until every
 * tagged creep is dead, then wait out a two-second delay. GoalX is the anchor for the camera bound
 * and for every spawn position, and only Wave5 ends the level with a win.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;

using NewBaron.ScreenScripting;
using NewBaron.Entities;

namespace NewBaron.Data.Levels
{
    class Level3_6Gold : GameScreenScriptEngine
    {
        #region Fields
        /// <summary>
        /// Every spawn x is GoalX plus or minus an offset. In this script that runs from GoalX - 60
        /// = 105 in Wave5 up to GoalX + 50 = 215.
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
            // The setup actions below come after a time-zero condition, so they belong to the
            // start of the level.
            If.AtTime(0);

            Do.Camera.MoveTo(10, 0);
            // With GoalX at 165, the camera is held between x = 0 and x = 205.
            Do.Camera.SetBounds(0, GoalX + 40);

            // With both kinds of earning stopped, the grants in this method and in each wave are
            // the player's whole budget.
            Do.StopGoldEarning();
            Do.StopEnergyEarning();

            // Starting money is one BombGuyRed's base cost. Starting energy is one
            // DirectDamageSpell plus one Catapult. Both are read from GlobalContent, so the budget
            // follows any change to those costs.
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost);
            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost);

            Do.HideFogOfWar();

            #endregion

            #region Data

            // The menu is cleared first, so only the four abilities and four units added below can
            // be built.
            Do.BuildMenu.ClearAllBuildings();


            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
            Do.BuildMenu.AddAbilityToBuilding("HoTSpell");
            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell2");
            Do.BuildMenu.AddAbilityToBuilding("Plant");

            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);

            Do.BuildMenu.AddUnitToBuilding("BombGuyRed");
            Do.BuildMenu.AddUnitToBuilding("SlugGreen");
            Do.BuildMenu.AddUnitToBuilding("PorcupineBlue");
            Do.BuildMenu.AddUnitToBuilding("PorcupineBlack");

            //###########################################
            

            Do.GameScreen.PlayerBuildingStartX = PlayerBaseX;

            // PlayerBuildingStartX is assigned just above, before any building is created. Each
            // building is created and finished, then gets three rooms, and each room is finished
            // before the next one is added.
            Do.CreatePlayerBuilding("CaveBase", "CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");
            Do.AddRoomToBuilding("CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");
            Do.AddRoomToBuilding("CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");
            Do.AddRoomToBuilding("CaveBase");
            Do.FinishPlayerBuildingConstruction("CaveBase");
            
            // The second and third buildings come from BuildingOrder slots 1 and 2. The same entry
            // is passed for both create arguments and for every room and finish call, so all of
            // these calls name one building.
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
            // The waves are added in script order, so each wave's steps follow the previous wave's
            // delay condition.
            Wave2();
            Wave3();
            Wave4();
            Wave5();
            
            #endregion

            #endregion
        }



        #region Waves
        /// <summary>
        /// Shows the intro with the tutorial arrow, then spawns five creeps under three ids and
        /// waits for all three ids to be dead.
        /// </summary>
        public void Wave1()
        {
            Do.DialogBox.ShowDialogBottom("intro", "T_3-6_0");

            // Arrow 1 is placed at (-320, 100) and stays up until the intro is dismissed. The same
            // id 1 is used to hide it.
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
            If.DismissedDialog("intro");
            Do.TutorialArrow.HideTutorialArrow(1);

            double chance = .5;
            // NextDouble returns a value in [0, 1). A draw of 0.5 or below spawns an Elecorn and a
            // higher draw spawns a FurBallWhite. Both branches use id wave1_1, so the kill check
            // below needs no branch.
            if (FlatRedBallServices.Random.NextDouble() <= chance)
            {
                Do.SpawnEnemyCreep("Elecorn", "wave1_1", GoalX - 10);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave1_1", GoalX - 10);
            }
            // Two creeps are spawned under id wave1_2 and two under wave1_3, and the group below
            // checks each id once.
            Do.SpawnEnemyCreep("FurBallRed", "wave1_2", GoalX);
            Do.SpawnEnemyCreep("FurBallRed", "wave1_2", GoalX);
            Do.SpawnEnemyCreep("FurBallGreen", "wave1_3", GoalX + 10);
            Do.SpawnEnemyCreep("FurBallGreen", "wave1_3", GoalX + 10);
            

            // The camera pans to the enemies while play is still running, and the game is paused
            // only after that, for the wave dialog.
            Do.Camera.MoveToFurthestLeftEnemy(1, 0);


            Do.PauseGame();


            Do.DialogBox.ShowDialogTop("wave1", "T_3_6_Wave1");
            
            If.DismissedDialog("wave1");

            // Play resumes only after the wave dialog is dismissed. The camera then moves to 10
            // units right of PlayerBaseX.
            Do.UnpauseGame();


            Do.Camera.MoveTo(PlayerBaseX + 10, 1);


            //Wait for all the enemies to be killed
            If.AndGroup();
            // These ids must match the ones passed to SpawnEnemyCreep exactly.
            If.EnemyCreepIsDead("wave1_1");
            If.EnemyCreepIsDead("wave1_2");
            If.EnemyCreepIsDead("wave1_3");
            If.EndGroup();


            //Give the player some time to settle
            Do.Time.Delay("Wave1Delay", 2);
            // This condition names the delay started on the line above, and each wave uses its own
            // delay name.
            If.Time.DelayExpired("Wave1Delay");
        }

        /// <summary>
        /// Waves 2 to 5 open the same way. Ally creeps are killed, and energy and money are each
        /// drawn down by 900 before the wave's own grant is added.
        /// </summary>
        public void Wave2()
        {
            Do.KillAllAllyCreeps();


            Do.AwardEnergy(-900);
            Do.AwardMoney(-900);

            Do.SpawnEnemyCreep("FurBallBlack", "wave2_1", GoalX + 8);
            Do.SpawnEnemyCreep("FurBallBlack", "wave2_2", GoalX + 10);
            Do.SpawnEnemyCreep("FurBallBlack", "wave2_3", GoalX + 5);
            

            // The money grant is one PorcupineBlue plus 35, so a base cost of 100 would give 135.
            // The energy grant is one HoTSpell plus one Catapult.
            Do.AwardMoney(GlobalContent.EnemyInfo["PorcupineBlue"].BaseCost + 35);
            Do.AwardEnergy(GlobalContent.AbilityInfo["HoTSpell"].EnergyCost +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost);

            // Unlike Wave1, the game is paused before the intro dialog and stays paused through
            // both dialogs.
            Do.PauseGame();
            Do.DialogBox.ShowDialogBottom("intro2", "T_3-6_1");

            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);

            If.DismissedDialog("intro2");

            Do.Camera.MoveToFurthestLeftEnemy(1, 0);
            Do.DialogBox.ShowDialogTop("wave2", "T_3_6_Wave2");
            // The arrow is hidden only once the wave dialog is open, after the camera has moved to
            // the enemies.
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
        /// Spawns six creeps under six distinct ids. No money is granted after the 900 draw-down,
        /// so energy is the only grant for this wave.
        /// </summary>
        public void Wave3()
        {
            Do.KillAllAllyCreeps();


            Do.AwardEnergy(-900);
            Do.AwardMoney(-900);

            Do.SpawnEnemyCreep("ClawstrichBlue", "wave3_1", GoalX);
            Do.SpawnEnemyCreep("BombGuyRed", "wave3_2", GoalX - 30);
            Do.SpawnEnemyCreep("MoaiGuyRed", "wave3_3", GoalX - 20);
            Do.SpawnEnemyCreep("WoodenGuyRed", "wave3_4", GoalX - 25);
            Do.SpawnEnemyCreep("MoaiGuyRed", "wave3_5", GoalX + 10);
            Do.SpawnEnemyCreep("WoodenGuyRed", "wave3_6", GoalX + 20);

            // Energy here is five DirectDamageSpell costs plus one Plant cost. For example, costs
            // of 20 and 50 would give 150.
            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost*5 +
                GlobalContent.AbilityInfo["Plant"].EnergyCost);
            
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

            If.AndGroup();
            If.EnemyCreepIsDead("wave3_1");
            If.EnemyCreepIsDead("wave3_2");
            If.EnemyCreepIsDead("wave3_3");
            If.EnemyCreepIsDead("wave3_4");
            If.EnemyCreepIsDead("wave3_5");
            If.EnemyCreepIsDead("wave3_6");
            If.EndGroup();

            Do.Time.Delay("Wave3Delay", 2);
            If.Time.DelayExpired("Wave3Delay");


        }
        public void Wave4()
        {
            Do.KillAllAllyCreeps();


            Do.AwardEnergy(-900);
            Do.AwardMoney(-900);



            double chance = .7;
            // A draw at or below 0.7 spawns two Elecorns, otherwise two FurBallWhite. The else
            // branch spawns wave4_2 first, but each id keeps the same x in both branches: 140 for
            // wave4_1 and 150 for wave4_2.
            if (FlatRedBallServices.Random.NextDouble() <= chance)
            {
                Do.SpawnEnemyCreep("Elecorn", "wave4_1", GoalX - 25);
                Do.SpawnEnemyCreep("Elecorn", "wave4_2", GoalX - 15);
            }
            else
            {
                Do.SpawnEnemyCreep("FurBallWhite", "wave4_2", GoalX - 15);
                Do.SpawnEnemyCreep("FurBallWhite", "wave4_1", GoalX - 25);
            }
            Do.SpawnEnemyCreep("BombGuyRed", "wave4_3", GoalX + 20);
            Do.SpawnEnemyCreep("BombGuyRed", "wave4_4", GoalX + 40);
            
            // The money grant is one BombGuyRed. The energy grant is two DirectDamageSpell costs
            // plus one Catapult.
            Do.AwardMoney(GlobalContent.EnemyInfo["BombGuyRed"].BaseCost);

            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost * 2 +
                GlobalContent.AbilityInfo["Catapult"].EnergyCost);

            Do.PauseGame();
            Do.DialogBox.ShowDialogBottom("intro4", "T_3-6_3");
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
            If.DismissedDialog("intro4");


            // This call passes -22 as its second argument, where Waves 1 to 3 pass 0.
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
        /// Only energy is drawn down here; this method makes no negative money award. Nine creeps
        /// are spawned, and each id is recorded in allEnemies as it is spawned.
        /// </summary>
        public void Wave5()
        {
            Do.KillAllAllyCreeps();


            Do.AwardEnergy(-900);

            // This list drives the kill checks below. A spawn added to this wave without its Add
            // call would be left out of the group.
            var allEnemies = new List<string>();

            Do.SpawnEnemyCreep("ClawstrichWhite", "wave5_1", GoalX + 11);
            allEnemies.Add("wave5_1");

            Do.SpawnEnemyCreep("WoodenGuyWhite", "wave5_2", GoalX - 50);
            allEnemies.Add("wave5_2");

            Do.SpawnEnemyCreep("WoodenGuyWhite", "wave5_3", GoalX - 55);
            allEnemies.Add("wave5_3");

            // The ids are not in numeric order, since wave5_8 is the fourth spawn. The list holds
            // them in spawn order.
            Do.SpawnEnemyCreep("ClawstrichBlue", "wave5_8", GoalX + 5);
            allEnemies.Add("wave5_8");

            Do.SpawnEnemyCreep("MoaiGuyWhite", "wave5_4", GoalX - 60);
            allEnemies.Add("wave5_4");

            Do.SpawnEnemyCreep("BombGuyBlack", "wave5_5", GoalX - 60);
            allEnemies.Add("wave5_5");

            Do.SpawnEnemyCreep("WoodenGuyBlack", "wave5_6", GoalX + 40);
            allEnemies.Add("wave5_6");

            Do.SpawnEnemyCreep("WoodenGuyBlack", "wave5_7", GoalX + 50);
            allEnemies.Add("wave5_7");

            Do.SpawnEnemyCreep("BearRed", "wave5_9", GoalX + 45);
            allEnemies.Add("wave5_9");

            // The money grant is one SlugGreen. The energy grant is three DirectDamageSpell costs
            // plus two DirectDamageSpell2 costs.
            Do.AwardMoney(GlobalContent.EnemyInfo["SlugGreen"].BaseCost);
            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost*3 +
                GlobalContent.AbilityInfo["DirectDamageSpell2"].EnergyCost*2);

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

            If.AndGroup();
            // Adds one EnemyCreepIsDead check per recorded id, all inside the same group.
            foreach (string e in allEnemies)
            {
                If.EnemyCreepIsDead(e);
            }
            If.EndGroup();

            Do.Time.Delay("Wave5Delay", 2);
            If.Time.DelayExpired("Wave5Delay");

            // The win comes after the final delay condition, so it follows the death of all nine
            // ids and the two-second wait.
            Do.EndLevelWin();
        }
        #endregion

    }
}
