/*
 * Scripts level 2-2 with two lives and the catapult available from the start. Each If call sets a
 * condition, and the Do calls after it are the actions taken when that condition holds. Initialize
 * lays out the camera, buildings, mines and the MailBox crate under a time-zero trigger, then adds
 * the Intro, Part1 and Part2 sections. Part1 respawns the creep once, warns the player as lives
 * run out and sends waves by position. Part2 wins the level when the crate dies or the player
 * passes it.
 */
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Math;
using NewBaron.Screens;
using FlatRedBall.Input;
using NewBaron.ScreenScripting;
using NewBaron.Entities;

namespace NewBaron.Data.Levels
{
    class Level2_2Silver : GameScreenScriptEngine
    {
        /// <summary>
        /// PlayerCreep is a prefix that gets a try number appended; Crate names the MailBox whose
        /// death wins the level.
        /// </summary>
        string EnemyTurret = "EnemyTurret"; 
        string PlayerCreep = "PlayerCreep";
		string Crate = "Crate";
        string IntroComplete = "IntroComplete";
        string Part1Complete = "Part1Complete";

        /// <summary>
        /// GoalX is the crate's X and the right camera bound, TurretX places the enemy tower, and
        /// StartingSpawnLocation is the creep spawn X.
        /// </summary>
        float GoalX = 270; 
        float TurretX = 150;
        float StartingSpawnLocation = -30;
        /// <summary>
        /// With two tries, Part1 spawns PlayerCreep1 after PlayerCreep0 and loses when PlayerCreep1
        /// dies.
        /// </summary>
        int NumTries = 2;
        string SpawnLocation = "SpawnLocation";

        /// <summary>
        /// All three flags default to false, so every section runs; the next section re-enables the
        /// state of a skipped one.
        /// </summary>
        bool SkipIntro;
        bool SkipPart1;
        bool SkipPart2;

        public override void Initialize()
        {

            Do.BuildMenu.ClearAllBuildings();

            Do.GameScreen.PlayerBuildingStartX = -100;

            If.AtTime(0);

            Do.BuildMenu.DisableBuildingFrameInstance(2);
            // The camera range runs from -25 to 270.
            Do.Camera.SetBounds(StartingSpawnLocation + 5, GoalX);

            Do.AwardEnergy(999);

            Do.SpawnEnemyCreep("MailBox", Crate, GoalX);
			

            Do.BuildMenu.DisableBuildingFrameInstance(2);
            Do.BuildMenu.ClearAllBuildings();

            Do.BuildMenu.AddAbilityToBuilding("HoTSpell");
            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
			// The catapult is in the build menu from the start.
			Do.BuildMenu.AddAbilityToBuilding("Catapult");
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);

            Do.ContinuallyKillEnemiesPastX(GameScreen.PlayerBuildingStartX + 50);
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);

            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[1]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);

            // The start X is set first, so the tower is created at 150.
            Do.GameScreen.EnemyBuildingStartX = TurretX;
            Do.CreateEnemyBuilding("WeakTower", EnemyTurret);
            Do.FinishEnemyBuildingConstruction("WeakTower");

            // Losing all buildings doesn't end the level; Part1's creep check decides defeat.
            Do.GameScreen.LoseIfPlayerHasNoBuildings = false;
            Do.Hud.HideMoneyHud();
            Do.BuildMenu.HideBuildMenuButton();

            // Stores -30 under the key "SpawnLocation", which the creep spawns read by that key.
            Do.SetScriptVariable(this.SpawnLocation, StartingSpawnLocation);


            // Enemy mines sit between X 30 and 233.
            Do.CreateEnemyMine(30);
            Do.CreateEnemyMine(62);

            Do.CreateEnemyMine(90);
            Do.CreateEnemyMine(122);
            Do.CreateEnemyMine(126);
            Do.CreateEnemyMine(158);

            Do.CreateEnemyMine(168);
			
            Do.CreateEnemyMine(223);
            Do.CreateEnemyMine(233);

            for (int i = 0; i > 20; i++)
                Do.CreatePlayerMine(-50 - i, "mine");

            if (!SkipIntro)
                Intro();
            if (!SkipPart1)
                Part1();
            if (!SkipPart2)
                Part2();
        }

        private void Intro()
        {
            // Starts at X -35 with the HUD, unit building and ability casting off while the dialog
            // is up and the game is paused.
            Do.Camera.MoveTo(StartingSpawnLocation - 5, 0);
            Do.TutorialArrow.ShowTutorialArrow(1, -60, -50);
            Do.HideFogOfWar();
            HideAllHud();
            Do.Hud.SetCanBuildUnits(false);
            Do.Hud.SetCanCastAbilities(false);

            // The first life, PlayerCreep0, spawns at the stored X; an enemy waits at X 20.
            Do.SpawnPlayerCreep("MoaiGuyBlack", PlayerCreep + "0", SpawnLocation);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "", 20);
            
            
            Do.DialogBox.ShowDialogTop("intro0", "T_2-2_1");
            Do.PauseGame();

            If.DismissedDialog("intro0");
            Do.Camera.MoveTo(GoalX, .5f);
            Do.Camera.DisableCameraScroll();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.ShowDialogTop("intro1", "T_2-2_2");

            // The arrow appears only if the pan delay expires while intro1 is still open.
            Do.Time.RawDelay("pan", .5);
            If.AndGroup();
            If.Time.RawDelayExpired("pan");
            If.NotDismissedDialog("intro1");
            If.EndGroup();

            Do.TutorialArrow.ShowTutorialArrow(1, 8, -45);


            If.DismissedDialog("intro1");
            // Pans back to -20 for the last intro dialog.
            Do.Camera.MoveTo(StartingSpawnLocation + 10, .5f);

            Do.DialogBox.ShowDialogTop("intro2", "T_2-2_3Silver");

            Do.TutorialArrow.HideTutorialArrow(1);
            
            If.DismissedDialog("intro2");

            
			
			
            // Restores play but keeps the money HUD and the build menu button hidden.
            Do.UnpauseGame();
            ShowAllHud();
            Do.Hud.HideMoneyHud();
            Do.BuildMenu.HideBuildMenuButton();
            Do.Camera.EnableCameraScroll();
            Do.Hud.SetCanBuildUnits(true);
            Do.Hud.SetCanCastAbilities(true);

            
            Do.EnableState(IntroComplete);
          

            
            }

        private void Part1()
        {
            // Keeps IntroComplete set when Intro didn't run.
            if (SkipIntro)
                Do.EnableState(IntroComplete);


            // With NumTries = 2, the loop runs once, for i = 0: the death of PlayerCreep0 spawns
            // PlayerCreep1, clears cooldowns and enables the state PlayerCreep1.
            for (int i = 0; i < NumTries - 1; i++)
            {
                If.EnemyCreepIsDead(PlayerCreep + i);
                Do.SpawnPlayerCreep("MoaiGuyBlack", PlayerCreep + (i + 1), SpawnLocation);
                Do.EliminateCooldowns();
                Do.EnableState(PlayerCreep + (i + 1));
            }
            
            // The PlayerCreep1 state brings the "2Tries" warning after a half-second delay and a
            // pan to -30; PlayerCreep2 is waited for in the same way for "1Try".
            If.IsStateEnabled(PlayerCreep + 1);

            Do.Time.Delay("Delay1", .5);
            If.Time.DelayExpired("Delay1");
            Do.Camera.MoveTo(StartingSpawnLocation, .5f);
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("2Tries", "T_2-2_7");
            If.DismissedDialog("2Tries");
            Do.UnpauseGame();

            If.IsStateEnabled(PlayerCreep + 2);
            Do.Time.Delay("Delay2", .5);
            If.Time.DelayExpired("Delay2");
            Do.Camera.MoveTo(StartingSpawnLocation, .5f);
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("1Try", "T_2-2_8");
            If.DismissedDialog("1Try");
            Do.UnpauseGame();

            // NumTries - 1 is 1, so the death of PlayerCreep1 ends the level in defeat.
            If.EnemyCreepIsDead(PlayerCreep + (NumTries - 1));
            Do.EndLevelLose(LossReason.Defeat);

            // Waves spawn ahead of the player as they pass X 32, 60, 90 and 180.
            If.Player.HasReachedPosition(32);
            Do.SpawnEnemyCreep("SlugGreen", "", 55);
            Do.SpawnEnemyCreep("SlugGreen", "", 65);

            If.Player.HasReachedPosition(60);
            Do.SpawnEnemyCreep("SlugGreen", "", 85);
            Do.SpawnEnemyCreep("BombGuyRed", "", 115);

            If.Player.HasReachedPosition(90);
            Do.SpawnEnemyCreep("BombGuyBlack", "", 115);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "", 145);

            If.Player.HasReachedPosition(180);
            Do.SpawnEnemyCreep("SlugGreen", "", 245);
            Do.SpawnEnemyCreep("BombGuyBlack", "", 290);
            Do.SpawnEnemyCreep("BombGuyRed", "", 280);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "", 320);
            // Pauses and pans to 275 to show the last wave, then returns to 180 when the dialog
            // closes.
            Do.PauseGame();
            Do.Camera.MoveTo(275, .25f);
            Do.DialogBox.ShowDialogTop("massiveWave", "T_2-2_9");
           
            If.DismissedDialog("massiveWave");
            Do.Camera.MoveTo(180, .25f);
            Do.UnpauseGame();

            Do.EnableState(Part1Complete);

        }
        
        private void Part2()
        {
            // Keeps Part1Complete set when Part1 didn't run.
            if (SkipPart1)
                Do.EnableState(Part1Complete);


            // Either condition wins: the crate dying, or the player reaching 286 (GoalX + 16).
            If.OrGroup();
                If.EnemyCreepIsDead(Crate);
                If.Player.HasReachedPosition(GoalX + 16);
            If.EndGroup();
			
            // Clears the remaining enemies before the win; no profile unlock is made here.
            Do.KillAllEnemyCreeps();
            
            Do.EndLevelWin();


			


        }
    
    }
}
