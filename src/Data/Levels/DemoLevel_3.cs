/*
 * Scripts a spell-tutorial level as a sequence of If conditions, each followed by the Do actions
 * that belong to it. Initialize sets up the camera, money, HUD and player base, then calls each
 * part unless its skip flag is set. Part1 has the player kill a crate, springs two MoaiGuyBlack
 * whose health equals the spell's base damage, and opens the build menu with the spell added.
 * Part2_AbilityTutorial teaches the room upgrade, gives energy and waits for the spell to be cast.
 * Part3_ResearchMoaiGuys waits for the first moai death and the AbilityTutorialFinished state,
 * then runs spawners until RequiredMoaiGuys are killed, and ends with unlocks and a win. When a
 * part is skipped, the next part sets up the state it would have left.
 */
using System;
using System.Linq;

using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Localization;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;

using NewBaron.Actions;
using NewBaron.Actions.LevelActions;
using NewBaron.Screens;
using NewBaron.DataTypes;
using LevelActions = NewBaron.Actions.LevelActions;

namespace NewBaron.Data.Levels
{
    class DemoLevel_3 : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        #region String Constants

        /// <summary>
        /// Name of the crate creep; Part1 spawns it with this name and waits on EnemyCreepIsDead
        /// with the same string.
        /// </summary>
        string Crate = "crate";
        string FirstSlug = "FirstSlug";
        string MoaiGuy1 = "MoaiGuy1";
        string MoaiGuy2 = "MoaiGuy2";
        string MoaiGuy3 = "MoaiGuy3";

        /// <summary>
        /// State names passed to EnableState; TrapSprung, MoaiGuyDead and AbilityTutorialFinished
        /// are also checked by later IsStateEnabled groups.
        /// </summary>
        string IntroFinished = "introFinished";
        string CrateDead = "CrateDead";
        string TrapSprung = "trapSprung";
        string AbilityTutorial = "AbilityTutorial";
        string AbilityTutorialFinished = "AbilityTutorialFinished";
        string MoaiGuyDead = "MoaiGuyDead";

        /// <summary>
        /// Used three times: for the objective text, for the kill wait, and as the base of the
        /// black-moai spawn count (10 + 2 = 12).
        /// </summary>
        int RequiredMoaiGuys = 10;

        #endregion

        /// <summary>
        /// Each flag keeps the matching part from registering; the parts that follow read these
        /// flags to supply the setup the skipped part would have done.
        /// </summary>
        bool SkipPart1;
        bool SkipPart2_AbilityTutorial;
        bool skipPart3_ResearchMoaiGuys;
        public override void Initialize()
        {
            If.AtTime(0);

            // Set up a whole load of things
            Do.Camera.MoveTo(13, 0);
            // The bounds end at 70 while EnemyBuildingStartX is 100, and no enemy building is
            // created in this level.
            Do.Camera.SetBounds(0, 70);

            // Energy earning and its HUD stay off until Part2 awards energy and starts earning.
            Do.StopEnergyEarning();
            Do.AwardMoney(200);
            Do.HideFogOfWar();
            // The building list is cleared, so WoodenGuyRed is the only unit until the spell and
            // BombGuyRed are added in Part1.
            Do.BuildMenu.ClearAllBuildings();
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");

            Do.Hud.HideEnergyHud();
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);

            // set up player building stuff
            Do.GameScreen.PlayerBuildingStartX = 0;
            // The first entry of BuildingInfo.BuildingOrder is used as the player base, created
            // and finished in the same step.
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            Do.GameScreen.EnemyBuildingStartX = 100;

            // The parts run in order, and any of them can be left out through its flag.
            if (!SkipPart1)
            {
                Part1();
            }

            if (!SkipPart2_AbilityTutorial)
            {
                Part2_AbilityTutorial();
            }

            if (!skipPart3_ResearchMoaiGuys)
            {
                Part3_ResearchMoaiGuys();
            }
        }

        private void Part1()
        {
            Do.BuildMenu.HideBuildMenuButton();

            // Places the crate at x 35, which is where the camera pans after the first dialog.
            Do.SpawnEnemyCreep("Crate", Crate, 35);

            Do.DialogBox.ShowDialogTop("intro1", new string[] { 
                "T_Lvl3_Intro1"
            });

            // The game is paused for the intro and unpaused once intro2 is dismissed.
            Do.PauseGame();

            const string rawDelay1 = "rawDelay1";
            // A 1-second delay runs before the camera pans to the crate, while the intro dialog is
            // already showing.
            Do.Time.RawDelay(rawDelay1, 1.0);

            If.Time.RawDelayExpired(rawDelay1);
            Do.Camera.MoveTo(35, .5f);

            If.DismissedDialog("intro1");

            Do.DialogBox.ShowDialogTop("intro2", new string[] { 
                "T_Lvl3_Intro2"
            });

            If.DismissedDialog("intro2");

            // resume gold generation mechanics
            Do.Hud.SetCanBuildUnits(true);
            // Unit building and gold earning begin only after both intro dialogs are dismissed.
            Do.StartGoldEarning();
            Do.UnpauseGame();
            Do.EnableState(IntroFinished);

            // Wait for the player to kill the crate guy
            Do.Camera.MoveTo(13, .25f);
            If.EnemyCreepIsDead(Crate);
            Do.DialogBox.ShowDialogTop("crateDead", new string [] {
                "T_Lvl3_Crate1", "T_Lvl3_Crate2"
            });

            Do.PauseGame();
            // After the crate dies the game pauses and the camera pans back to x 35 while the
            // crate dialogs are shown.
            Do.Camera.MoveTo(35, 1f);

            Do.EnableState(CrateDead);

            If.DismissedDialog("crateDead");
            Do.UnpauseGame();

            // Creates the environmental hazard
            If.Player.HasReachedPosition(37);

            // create some smoke puffs
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 49, 1.5f, 1f, 2.5, TimerType.AbsoluteTime);
            // Smoke puffs play at x 49 and x 57, the same positions where the two moai guys spawn
            // once the 1-second puff delay ends.
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 57, 1.5f, 1f, 2.5, TimerType.AbsoluteTime);

            const string puffDelay = "Puff of smoke delay";

            // concentrating on where the goodies are coming from?
            Do.Camera.MoveTo(49, .2f);
            // The camera moves to x 49 and the 1-second delay gives the puffs time to show before
            // the spawns.
            Do.Time.Delay(puffDelay, 1);
            
            If.Time.DelayExpired(puffDelay );

            // spawn our stuff
            Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy1, 49);
            Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy2, 57);
            // Each moai guy's health is set to the spell's BaseDamage, so one hit for that amount
            // equals its whole health.
            Do.SetCreepHealth(MoaiGuy1, GlobalContent.AbilityInfo["DirectDamageSpell"].BaseDamage);
            Do.SetCreepHealth(MoaiGuy2, GlobalContent.AbilityInfo["DirectDamageSpell"].BaseDamage);

            // wait for them to attack
            Do.EnableState(TrapSprung);

            // TrapSprung is enabled just before this group, so the attack check only counts after
            // the moai guys exist.
            If.AndGroup();
            If.IsStateEnabled(TrapSprung);
            If.IsAnyPlayerCreepAttacking();
            If.EndGroup();

            const string waitForMoaiGuysToAttack = "waitForMoaiGuysToAttack";
            // Waits 3 seconds after a player creep starts attacking before the statue dialog is
            // shown.
            Do.Time.Delay(waitForMoaiGuysToAttack, 3);
            If.Time.DelayExpired(waitForMoaiGuysToAttack);

            // inform the player
            Do.DialogBox.ShowDialogTop("Statue1", new string[] {
                "T_Lvl3_MoaGuy1", 
                "T_Lvl3_MoaGuy3"
                
            });

            const string showAttack = "showAttack";
            // The 4-second raw delay starts while the statue dialog is up; Part1's last step waits
            // on it and then pauses the game.
            Do.Time.RawDelay(showAttack, 4);
            
            If.DismissedDialog("Statue1");

            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop(new string[] {
                "T_Lvl3_MoaGuy4"
            });

            // show spell tutorial
            Do.EnableTutorial(LevelActions.TutorialType.BringUpBuildMenu);
            // AbilityTutorial is enabled together with the build-menu tutorial that Part2 waits
            // on.
            Do.EnableState(AbilityTutorial);
            Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);

            // Gives the Barracks ExpansionCost as a whole amount (for example 149.6 becomes 150)
            // so the player can afford the second room.
            Do.AwardMoney(FlatRedBall.Math.MathFunctions.RoundToInt((float)GlobalContent.BuildingInfo[BuildingInfo.BuildingKeys.Barracks].ExpansionCost));
            Do.BuildMenu.DisableBuildMenuClosing();

            // The spell and BombGuyRed are added while menu closing is blocked, so they are in the
            // menu the player is about to open.
            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
            Do.BuildMenu.AddUnitToBuilding("BombGuyRed");

            Do.BuildMenu.ShowBuildMenuButton();

            If.Time.RawDelayExpired(showAttack);

            Do.PauseGame();
        }

        private void Part2_AbilityTutorial()
        {
            // Setup for starting at Part2: the tutorial, the money, the spell and two moai guys at
            // x 97 facing one WoodenGuyRed at x 95.
            if (SkipPart1)
            {
                Do.EnableTutorial(LevelActions.TutorialType.BringUpBuildMenu);
                Do.EnableState(AbilityTutorial);
                Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);

                Do.AwardMoney(FlatRedBall.Math.MathFunctions.RoundToInt((float)GlobalContent.BuildingInfo[BuildingInfo.BuildingKeys.Barracks].ExpansionCost));
                Do.BuildMenu.DisableBuildMenuClosing();

                Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");

                Do.PauseGame();

                Do.Hud.HideEnergyHud();

                // Test an ability tutorial
                Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy2, 97);
                Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy1, 97);

                // The player creep is spawned with an empty name because no later step looks it
                // up.
                Do.SpawnPlayerCreep("WoodenGuyRed", "", 95);
            }

            // BEGIN ABILITY LESSON
            If.IsTutorialFinished(LevelActions.TutorialType.BringUpBuildMenu);

            // Runs once the build-menu tutorial is finished, whether that tutorial was enabled by
            // Part1 or by the skip setup above.
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.DismissPersistentDialog();
            Do.TutorialArrow.ShowTutorialArrow(1, 95, 90);
            Do.DialogBox.ShowDialogBottom("spellTutorial1", new string[] { 
                "T_Lvl3_BuildMenu1"
            });

            If.DismissedDialog("spellTutorial1");
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogBottom(new string[] {
                "T_Lvl3_BuildMenu4"
            });

            Do.TutorialArrow.ShowTutorialArrow(1, 290, 90);

            // Fires when the Barracks upgrade to two rooms starts, not when it ends.
            If.IsUpgradingBuilding(BuildingInfo.BuildingKeys.Barracks, 2);
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            Do.Camera.MoveTo(13, .5f);
            Do.DialogBox.DismissPersistentDialog();
            Do.BuildMenu.EnableBuildMenuClosing();
            Do.TutorialArrow.HideTutorialArrow(1);
            
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);

            // finally pay out with energy
            Do.DialogBox.ShowDialogBottom("energy2", new string[] { 
                "T_Lvl3_AbilityIntro2", "T_Lvl3_AbilityIntro3"
            });

            // Awards four times the spell's EnergyCost and starts energy earning while the energy
            // dialog is up.
            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost * 4);
            Do.Hud.ShowEnergyHud();
            Do.StartEnergyEarning();

            If.DismissedDialog("energy2");

            Do.TutorialArrow.HideTutorialArrow(1);
            Do.UnpauseGame();

            // PLAYER STARTS THE CONSTRUCTION

            If.HasBuilding(BuildingInfo.BuildingKeys.Barracks, 2);
            // Shown once the second room is built; the game then stays paused until the dialog is
            // dismissed.
            Do.DialogBox.ShowDialogTop("constructionDone", new string[] { 
                "T_Lvl3_AbilityIntro5"
            });

            Do.PauseGame();

            If.DismissedDialog("constructionDone");

            Do.TutorialArrow.ShowTutorialArrow(1, 45, 180);
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogBottom(
                new string[] { 
                "T_Lvl3_AbilityIntro6"
            });

            // IsAbilityActive is met first and HasUsedAbility after it; this part waits on each in
            // turn.
            If.IsAbilityActive("DirectDamageSpell");
            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.ShowPersistentDialogTop(
                new string[] {
                "T_Lvl3_AbilityIntro7"
            });

            Do.TutorialArrow.HideTutorialArrow(1);
            Do.UnpauseGame();

            // AFTER THE ABILITY IS USED
            Do.Camera.MoveToFurthestLeftEnemy(.3f, 0);
            // Waits until the spell has been cast, with the camera moved to the furthest-left
            // enemy.
            If.HasUsedAbility("DirectDamageSpell");

            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("justUsedSpell", new string[] { 
                "T_Lvl3_AbilityIntro8"
            });

            If.DismissedDialog("justUsedSpell");

            Do.PauseGame();

            Do.DialogBox.ShowDialogTop("justUsedSpell2", new string[] {
                "T_Lvl3_AbilityIntro9"
            });

            If.DismissedDialog("justUsedSpell2");
            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);

            Do.DialogBox.ShowDialogTop("justUsedSpell3", new string[] {
                "T_Lvl3_AbilityIntro10"
            });

            If.DismissedDialog("justUsedSpell3");

            Do.DialogBox.SetTextColor(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
            // Part3 waits on this state, so the moai-death step cannot run before this lesson
            // ends.
            Do.EnableState(AbilityTutorialFinished);
            Do.UnpauseGame();
        }

        /// <summary>
        /// The part where the player needs to kill the required number of moai guys.
        /// </summary>
        private void Part3_ResearchMoaiGuys()
        {
            // Setup for starting at Part3: the Barracks is upgraded and finished, energy for one
            // cast is given, and moai guys are placed at x 97 and x 105.
            if (SkipPart2_AbilityTutorial)
            {
                Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
                Do.UpgradePlayerBuilding("Barracks");
                Do.FinishPlayerBuildingConstruction("Barracks");
                Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost);
                Do.Hud.ShowEnergyHud();
                Do.StartEnergyEarning();
                Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy2, 97);
                Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy1, 105);

                Do.SpawnPlayerCreep("WoodenGuyRed", "", 95);
                // Enabled directly here because Part2 is skipped and would otherwise never set it.
                Do.EnableState(AbilityTutorialFinished);
            }

            // Either of the two named moai guys dying is enough.
            If.OrGroup();
            If.EnemyCreepIsDead(MoaiGuy1);
            If.EnemyCreepIsDead(MoaiGuy2);
            If.EndGroup();

            // Wait for a moaiguy to die
            Do.EnableState(MoaiGuyDead);
            // MoaiGuyDead is enabled right before this group, so this records the death and waits
            // until the ability tutorial is finished too.
            If.AndGroup();
            If.IsStateEnabled(MoaiGuyDead);
            If.IsStateEnabled(AbilityTutorialFinished);
            If.EndGroup();

            const string deathAnimDelay = "deathAnimDelay";

            // A 1.5 delay before the pause and the objective dialog.
            Do.Time.Delay(deathAnimDelay, 1.5);
            If.Time.DelayExpired(deathAnimDelay);

            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("missionObjective", new string[] {
                "T_Lvl3_ResearchStatues0"
            });

            If.DismissedDialog("missionObjective");
            // Sets the on-screen goal to 10 MoaiGuyBlack kills, with the count starting at 0.
            Do.ObjectiveText.SetEnemyKillRequirement("MoaiGuyBlack",RequiredMoaiGuys, 0);
            Do.UnpauseGame();

            // Set up CSPs
            var moaiSpawner = new ContinuousSpawnPeriod();
            moaiSpawner.Name = "moaiGuyBlackSpawner";
            moaiSpawner.AddCreepType("MoaiGuyBlack", 1.0f);
            moaiSpawner.SpawnFrequency = 18;
            // 12 black moai guys are spawned, two more than the 10 required kills.
            moaiSpawner.NumberToSpawn = RequiredMoaiGuys + 2;

            Do.AddContinuousSpawnPeriod(moaiSpawner);

            var defender1Spawner = new ContinuousSpawnPeriod();
            defender1Spawner.Name = "part3SlugSpawner";
            // Both defender spawners use MoaiGuyGreen as their only creep type, with weights 1.0
            // and 2.0, 6 and 4 spawns, and SpawnFrequency 20 each.
            defender1Spawner.AddCreepType("MoaiGuyGreen", 1.0f);
            defender1Spawner.SpawnFrequency = 20;
            defender1Spawner.NumberToSpawn = 6;

            var defender2Spawner = new ContinuousSpawnPeriod();
            defender2Spawner.Name = "part3SlugSpawner2";
            defender2Spawner.AddCreepType("MoaiGuyGreen", 2.0f);
            defender2Spawner.SpawnFrequency = 20;
            defender2Spawner.NumberToSpawn = 4;

            // Stagger the defenders' creations
            const string cspStaggerDelay = "cspStaggerDelay";
            const string cspStaggerDelay1 = "cspStaggerDelay1";
            // The 10 and 5 delays are started in the same step, so both are measured from the same
            // moment.
            Do.Time.Delay(cspStaggerDelay, 10);
            Do.Time.Delay(cspStaggerDelay1,5);
            // Set before the defender spawners are added, since this level has no enemy base.
            Do.SetShouldSpawnEvenIfNoEnemyBase(true);
            
            If.Time.DelayExpired(cspStaggerDelay);
            Do.AddContinuousSpawnPeriod(defender2Spawner);
            
            // Waits on the second stagger delay started above.
            If.Time.DelayExpired(cspStaggerDelay1);
            Do.AddContinuousSpawnPeriod(defender1Spawner);

            // Wait for the required moai guys to be dead
            If.HasKilledXEnemies("MoaiGuyBlack", RequiredMoaiGuys);

            // Get rid of the enemies
            Do.KillAllEnemyCreeps();

            // Show a victory dialog
            Do.DialogBox.ShowDialogTop("VICTORY", new string[] { 
                "T_Lvl3_End1",
                "T_Lvl3_End2"
            });

            // Once the victory dialog is dismissed, the spell and the Armory building are unlocked
            // and the level ends in a win.
            If.DismissedDialog("VICTORY");

            Do.Profile.UnlockAbility("DirectDamageSpell");
            Do.Profile.UnlockBuilding(GlobalContent.BuildingInfo[BuildingInfo.BuildingKeys.Armory]);
            Do.EndLevelWin();
        }
    }
}
