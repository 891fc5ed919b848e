/*
 * Scripts level 2-2 with three lives. Each If call sets a condition, and the Do calls after it are
 * the actions taken when that condition holds. Initialize lays out the camera, the buildings, the
 * mines and the MailBox crate under a time-zero trigger, then adds the Intro, Part1 and Part2
 * sections. Intro runs the opening dialogs and a catapult lesson on mines. Part1 respawns the
 * player creep and sends waves as the player advances. Part2 wins the level when the crate dies or
 * the player passes it, and unlocks the catapult.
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
    class Level2_2 : GameScreenScriptEngine
    {
        /// <summary>
        /// Names used as keys. PlayerCreep is a prefix that gets a try number appended
        /// (PlayerCreep0, PlayerCreep1, and so on). Crate names the MailBox target whose death wins
        /// the level.
        /// </summary>
        string EnemyTurret = "EnemyTurret"; 
        string PlayerCreep = "PlayerCreep";
		string Crate = "Crate";
        string IntroComplete = "IntroComplete";
        string Part1Complete = "Part1Complete";

        /// <summary>
        /// World X positions: GoalX is where the crate spawns and is also the right camera bound,
        /// TurretX places the enemy tower, and StartingSpawnLocation is the player creep's spawn
        /// point.
        /// </summary>
        float GoalX = 270; 
        float TurretX = 150;
        float StartingSpawnLocation = -30;
        /// <summary>
        /// Part1 spawns NumTries - 1 replacement creeps and loses when creep number NumTries - 1
        /// dies, so a value of 3 gives PlayerCreep0 to PlayerCreep2.
        /// </summary>
        int NumTries = 3;
        /// <summary>
        /// Key of the script variable that holds the spawn X. SpawnPlayerCreep is passed this key,
        /// not the number.
        /// </summary>
        string SpawnLocation = "SpawnLocation";

        /// <summary>
        /// All three flags default to false, so every section runs. If one is set to true, the next
        /// section enables the state that the skipped one would have set.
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
            // The camera range runs from -25 (StartingSpawnLocation + 5) to 270 (GoalX).
            Do.Camera.SetBounds(StartingSpawnLocation + 5, GoalX);

            Do.AwardEnergy(999);

            // Part2 checks for the death of this crate by the name Crate.
            Do.SpawnEnemyCreep("MailBox", Crate, GoalX);
			

            Do.BuildMenu.DisableBuildingFrameInstance(2);
            Do.BuildMenu.ClearAllBuildings();

            Do.BuildMenu.AddAbilityToBuilding("HoTSpell");
            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);

            Do.ContinuallyKillEnemiesPastX(GameScreen.PlayerBuildingStartX + 50);
            // BuildingOrder[0] is finished, given one extra room and finished again so that the
            // room is completed too; BuildingOrder[1] gets a single finished building.
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            Do.AddRoomToBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);

            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[1]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);

            // The start X is set before the tower is created, so the tower stands at TurretX =
            // 150.
            Do.GameScreen.EnemyBuildingStartX = TurretX;
            Do.CreateEnemyBuilding("WeakTower", EnemyTurret);
            Do.FinishEnemyBuildingConstruction("WeakTower");

            // Losing all buildings doesn't end the level; in this script, defeat comes from
            // Part1's last-creep check.
            Do.GameScreen.LoseIfPlayerHasNoBuildings = false;
            Do.Hud.HideMoneyHud();
            Do.BuildMenu.HideBuildMenuButton();

            // Stores -30 under the key "SpawnLocation" for the creep spawns in Intro and Part1.
            Do.SetScriptVariable(this.SpawnLocation, StartingSpawnLocation);


            // Enemy mines sit along the route from X 30 to 233, several of them in close pairs.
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
            // Opens at X = -35 (StartingSpawnLocation - 5) with the HUD, unit building and ability
            // casting turned off while the first dialog is up and the game is paused.
            Do.Camera.MoveTo(StartingSpawnLocation - 5, 0);
            Do.TutorialArrow.ShowTutorialArrow(1, -60, -50);
            Do.HideFogOfWar();
            HideAllHud();
            Do.Hud.SetCanBuildUnits(false);
            Do.Hud.SetCanCastAbilities(false);

            // The first life is PlayerCreep0 at the stored spawn X; an enemy is also placed at X
            // 20.
            Do.SpawnPlayerCreep("MoaiGuyBlack", PlayerCreep + "0", SpawnLocation);
            Do.SpawnEnemyCreep("WoodenGuyBlack", "", 20);
            
            
            Do.DialogBox.ShowDialogTop("intro0", "T_2-2_1");
            Do.PauseGame();

            If.DismissedDialog("intro0");
            Do.Camera.MoveTo(GoalX, .5f);
            Do.Camera.DisableCameraScroll();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.ShowDialogTop("intro1", "T_2-2_2");

            // The arrow appears only if the half-second pan delay has run out while intro1 is
            // still open, so dismissing the dialog early skips it.
            Do.Time.RawDelay("pan", .5);
            If.AndGroup();
            If.Time.RawDelayExpired("pan");
            If.NotDismissedDialog("intro1");
            If.EndGroup();

            Do.TutorialArrow.ShowTutorialArrow(1, 8, -45);


            If.DismissedDialog("intro1");
            // Pans back to -20 (StartingSpawnLocation + 10) for the last intro dialog.
            Do.Camera.MoveTo(StartingSpawnLocation + 10, .5f);

            Do.DialogBox.ShowDialogTop("intro2", "T_2-2_3");

            Do.TutorialArrow.HideTutorialArrow(1);
            
            If.DismissedDialog("intro2");

            
			
			
            // Restores play but keeps the money HUD and the build menu button hidden, as
            // Initialize set them.
            Do.UnpauseGame();
            ShowAllHud();
            Do.Hud.HideMoneyHud();
            Do.BuildMenu.HideBuildMenuButton();
            Do.Camera.EnableCameraScroll();
            Do.Hud.SetCanBuildUnits(true);
            Do.Hud.SetCanCastAbilities(true);

            
            // Part1 enables the same state when Intro is skipped.
            Do.EnableState(IntroComplete);
          

            // The mines lesson fires once the player reaches X 8 while the profile reports
            // UnlockedCatapult as new; Part2 enables that profile state on a win.
            If.AndGroup();
            If.Player.HasReachedPosition(8);
            If.Profile.StateIsNew("UnlockedCatapult");
            If.EndGroup();
		
            

            Do.PauseGame();
            
			
            // Pans to the first mine at X 30 while paused, and the arrow waits for the pan delay
            // to expire.
            Do.Time.RawDelay("panMine", .5);
            Do.Camera.DisableCameraScroll();
            Do.Camera.MoveTo(30,.5f);
            Do.DialogBox.ShowDialogTop("mines", "T_2-2_4");
            If.Time.RawDelayExpired("panMine");
            Do.TutorialArrow.ShowTutorialArrow(1, 8, -70);
            If.DismissedDialog("mines");
            Do.DialogBox.ShowDialogBottom("mines1", "T_2-2_5");
            // The catapult ability is added to the build menu during the lesson.
            Do.BuildMenu.AddAbilityToBuilding("Catapult");
            Do.TutorialArrow.ShowTutorialArrow(1, 60, 182);
            If.DismissedDialog("mines1");
            // Emphasized text is used for the third dialog and reset to Normal after it, so later
            // dialogs keep the normal colour.
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogTop("mines2", "T_2-2_6");
            Do.TutorialArrow.ShowTutorialArrow(1, -100, -90);
            If.DismissedDialog("mines2");
            Do.UnpauseGame();
            Do.Camera.EnableCameraScroll();
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            Do.TutorialArrow.HideTutorialArrow(1);



            }

        private void Part1()
        {
            if (SkipIntro)
                Do.EnableState(IntroComplete);


            // With NumTries = 3, this loop runs for i = 0 and 1. PlayerCreep0 dying spawns
            // PlayerCreep1, and PlayerCreep1 dying spawns PlayerCreep2; each respawn also clears
            // cooldowns and enables a state named after the new creep.
            for (int i = 0; i < NumTries - 1; i++)
            {
                If.EnemyCreepIsDead(PlayerCreep + i);
                Do.SpawnPlayerCreep("MoaiGuyBlack", PlayerCreep + (i + 1), SpawnLocation);
                Do.EliminateCooldowns();
                Do.EnableState(PlayerCreep + (i + 1));
            }
            
            // The loop's states trigger the warnings. PlayerCreep1 brings "2Tries" and
            // PlayerCreep2 brings "1Try", each after a half-second delay, with a pause and a pan
            // back to -30.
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

            // The death of the last creep (PlayerCreep2 for 3 tries) ends the level in defeat.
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
            // Pauses and pans to 275 to show the last wave, then returns the camera to 180 once
            // the dialog is closed.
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


            // Either condition wins: the crate named Crate dying, or the player reaching 286
            // (GoalX + 16).
            If.OrGroup();
                If.EnemyCreepIsDead(Crate);
                If.Player.HasReachedPosition(GoalX + 16);
            If.EndGroup();
			
            // Clears the remaining enemies, then unlocks the catapult in the profile and sets the
            // state that Intro's mines lesson checks, before ending in a win.
            Do.KillAllEnemyCreeps();
            Do.Profile.UnlockAbility("Catapult");
            Do.Profile.EnableState("UnlockedCatapult");
            Do.EndLevelWin();


			


        }
    
    }
}
