/*
 * Scripts a two-base level: the player's base at -8 faces a Moai-type base at 30 and a tent-type
 * base at 90, placed by setting EnemyBuildingStartX before each creation. Initialize registers an
 * optional intro, an optional phase against the nearer base, and an always-run final phase against
 * the farther one, each fed by continuous spawners that are removed once their base falls. The
 * named states IntroComplete and NestDestroyed link the phases, and a skipped phase's state is set
 * in the next phase's catch-up. A separate reminder walks the player through the Barracks build
 * menu if no level-4 Barracks exists at time 40.
 */
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using NewBaron.Actions.LevelActions;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level1_4 : GameScreenScriptEngine
    {
        string IntroComplete = "IntroComplete";
        string NestDestroyed = "nestDestroyed";

        /// <summary>
        /// SkipPart1 is true, so the intro is not registered and Part2 enables IntroComplete
        /// itself.
        /// </summary>
        bool SkipPart1 = true;
        bool SkipPart2 = false;
               
        string NorabBase = "norabBase";
        string SlugShellBase = "slugShellBase";


        /// <summary>
        /// Camera bounds, spawn positions and a camera pan are all derived from these two
        /// positions.
        /// </summary>
        float NorabBaseX = 90;
        float SlugShellBaseX = 30;

        public override void Initialize()
        {
            If.AtTime(0);

            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);

            Do.Camera.MoveTo(0, 0);
            Do.Camera.SetBounds(-8, NorabBaseX);

            Do.AwardMoney(200);
            Do.AwardEnergy(20);

            Do.HideFogOfWar();

            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);


            Do.GameScreen.PlayerBuildingStartX = -8;
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);

            // Each CreateEnemyBuilding uses the EnemyBuildingStartX set just before it, so the
            // start X is changed between the two creations.
            Do.GameScreen.EnemyBuildingStartX = SlugShellBaseX;
            Do.CreateEnemyBuilding("MoaiBase", SlugShellBase);
            Do.FinishEnemyBuildingConstruction("MoaiBase");

            Do.GameScreen.EnemyBuildingStartX = NorabBaseX;
            Do.CreateEnemyBuilding("TentBase", NorabBase);
            Do.FinishEnemyBuildingConstruction("TentBase");

            if (!SkipPart1)
            {
                Part1_Intro();
            }

            if (!SkipPart2)
            {
                Part2_KillSlugShellBase();
            }

            // Part3 has no skip flag and always registers.
            Part3_KillNorabBase();

            // Starting a level-4 Barracks upgrade sets SkipBarracksReminder, which blocks the
            // reminder below.
            If.IsUpgradingBuilding("Barracks", 4);
            Do.EnableState("SkipBarracksReminder");
            // At time 40, with no level-4 Barracks and no such upgrade begun, the reminder shows.
            If.AndGroup();
            If.AtTime(40);
            If.DoesntHaveBuilding("Barracks", 4);
            If.IsStateDisabled("SkipBarracksReminder");
            If.EndGroup();
            Do.EnableState("BarracksReminder");
            Do.DialogBox.ShowPersistentDialogTop("T_DemoLevel4_13");
            
            // The reminder completes the pending Barracks construction, grants exactly its
            // expansion cost as an int, and pauses until the menu tutorial is done.
            Do.FinishPlayerBuildingConstruction("Barracks");
            Do.EnableTutorial(TutorialType.BringUpBuildMenu);
            Do.BuildMenu.ShowBuildMenuButton();
            Do.TutorialArrow.ShowTutorialArrow(2, -340, -190);
            Do.AwardMoney((int)GlobalContent.BuildingInfo["Barracks"].ExpansionCost);
            Do.PauseGame();
            // Requiring BarracksReminder means this fires only after the reminder has run.
            If.AndGroup();
            If.IsTutorialFinished(TutorialType.BringUpBuildMenu);
            If.IsStateEnabled("BarracksReminder");
            If.EndGroup();
            Do.DialogBox.DismissPersistentDialog();
            Do.TutorialArrow.HideTutorialArrow(2);
            Do.TutorialArrow.ShowTutorialArrow(2, 290, 90);
            // After the menu is opened, a second tutorial waits for it to be closed before the
            // game resumes.
            Do.EnableTutorial(TutorialType.CloseBuildMenu);
            If.IsTutorialFinished(TutorialType.CloseBuildMenu);
            Do.UnpauseGame();
            Do.TutorialArrow.HideTutorialArrow(2);
        }

        private void Part1_Intro()
        {
            // Strips HUD controls, earning and the build button and pauses; all are restored after
            // the slug dies.
            Do.StopGoldEarning();
            Do.StopEnergyEarning();
            Do.Hud.HideEnergyHud();
            Do.Hud.HideMoneyHud();
            Do.BuildMenu.HideBuildMenuButton();
            Do.Hud.HidePauseButton();
            Do.Hud.SetCanBuildUnits(false);
            Do.Hud.SetCanCastAbilities(false);
            Do.PauseGame();
            // With the base at 30 and an offset of 25, the enemy stands at 55 and the slug at 50
            // with 20 health.
            float xOffset = 25;
            Do.SpawnEnemyCreep("WoodenGuyBlack", "dastardlyEnemy", SlugShellBaseX + xOffset);
            Do.SpawnPlayerCreep("SlugGreen", "innocentSlug", SlugShellBaseX + xOffset - 5);
            Do.SetCreepHealth("innocentSlug", 20);
            Do.DialogBox.ShowDialogTop("intro", "T_Lvl4_Intro1");
            If.DismissedDialog("intro");

            Do.Camera.MoveToFurthestLeftEnemy(.5f, -5);            
            Do.DialogBox.ShowDialogTop("Robucket", "T_Lvl4_Intro2");
            If.DismissedDialog("Robucket");
          
                       
            Do.UnpauseGame();
            // The multi-page dialog is shown with the game running, so the enemy can reach the
            // slug while it is read.
            Do.DialogBox.ShowDialogTop("newModel", "T_Lvl4_Intro3", "T_Lvl4_Intro6", "T_Lvl4_Intro7", "T_Lvl4_Intro8", "T_Lvl4_Intro9", "T_Lvl4_Intro14");

            // After the slug dies a one-unit raw delay runs before pausing; the restore step below
            // waits for both that delay and the dialog's dismissal.
            If.EnemyCreepIsDead("innocentSlug");
            Do.Time.RawDelay("innocentSlugDeadDelay", 1);
            Do.EnableState(IntroComplete);
            If.Time.RawDelayExpired("innocentSlugDeadDelay");
            Do.PauseGame();
            Do.Camera.MoveTo(0, .5f);
            If.AndGroup();
            If.Time.RawDelayExpired("innocentSlugDeadDelay");
            If.DismissedDialog("newModel");
            If.EndGroup();
           
            
            Do.UnpauseGame();
            Do.Hud.ShowEnergyHud();
            Do.Hud.ShowMoneyHud();
            Do.Hud.ShowPauseButton();
            Do.StartEnergyEarning();
            Do.StartGoldEarning();
            Do.Hud.SetCanBuildUnits(true);
            Do.Hud.SetCanCastAbilities(true);
            Do.BuildMenu.ShowBuildMenuButton();
            // The intro's enemy is removed before play begins.
            Do.KillCreep("dastardlyEnemy");
            Do.EnableState(IntroComplete);
        }

        private void Part2_KillSlugShellBase()
        {
            // With the intro skipped, IntroComplete is set here because the position trigger below
            // requires it.
            if (SkipPart1)
            {
                Do.EnableState(IntroComplete);
            }

            // csp3 starts at once and cspSlow after a five-unit delay; both are removed once the
            // nearer base dies.
            ContinuousSpawnPeriod csp3 = new ContinuousSpawnPeriod();
            csp3.Name = "part3SlugSpawner";
            csp3.AddCreepType("MoaiGuyGreen", 2);
            csp3.SpawnFrequency = 37;
            csp3.NumberToSpawn = 5;

            Do.AddContinuousSpawnPeriod(csp3);

            ContinuousSpawnPeriod cspSlow = new ContinuousSpawnPeriod();
            cspSlow.Name = "part2SlowSpawner";
            cspSlow.AddCreepType("MoaiGuyGreen", 1);
            cspSlow.SpawnFrequency = 60;
            cspSlow.NumberToSpawn = 5;
            string delayName = "part2SlowSpawnerDelay";
            Do.Time.Delay(delayName, 5);
            If.Time.DelayExpired(delayName);
            Do.AddContinuousSpawnPeriod(cspSlow);
            

            // Reaching x 20 (base at 30 minus 10) after the intro spawns one extra MoaiGuyGreen.
            If.AndGroup();
            If.IsStateEnabled(IntroComplete);
            If.Player.HasReachedPosition(SlugShellBaseX - 10);
            If.EndGroup();
            Do.SpawnEnemyCreep("MoaiGuyGreen");
            // Destroying the base named SlugShellBase raises NestDestroyed, which Part3's extra
            // bomber trigger needs.
            If.EnemyBuildingIsDead("ShellBase", SlugShellBase);
            Do.EnableState(NestDestroyed);

            Do.RemoveContinuousSpawnPeriod(csp3);
            Do.RemoveContinuousSpawnPeriod(cspSlow);
        }

        private void Part3_KillNorabBase()
        {
            // NestDestroyed is set here when Part2 is skipped, since the base-attack trigger below
            // requires it.
            if (SkipPart2)
            {
                Do.EnableState(NestDestroyed);
            }

            // After three units the camera pans to x 70 (base at 90 minus 20) and one WoodenGuyRed
            // and one BombGuyRed spawn.
            Do.Time.Delay("norabSpeechDelay", 3);
            If.Time.DelayExpired("norabSpeechDelay");

            Do.Camera.MoveTo(NorabBaseX - 20, .25f);
            Do.SpawnEnemyCreep("WoodenGuyRed");

            Do.SpawnEnemyCreep("BombGuyRed");

            // A WoodenGuyRed spawner with frequency 8 and 10 creeps starts now; a BombGuyRed one
            // with frequency 45 and 5 creeps follows a two-unit delay.
            ContinuousSpawnPeriod csp3 = new ContinuousSpawnPeriod();
            csp3.Name = "part3FrequentSpawner";
            csp3.AddCreepType("WoodenGuyRed", 1);
            csp3.SpawnFrequency = 8;
            csp3.NumberToSpawn = 10;

            Do.AddContinuousSpawnPeriod(csp3);

            ContinuousSpawnPeriod cspSlow = new ContinuousSpawnPeriod();
            cspSlow.Name = "part3SlowSpawner";
            cspSlow.AddCreepType("BombGuyRed", 1);
            cspSlow.SpawnFrequency = 45;
            cspSlow.NumberToSpawn = 5;
            string delayName = "part3SlowSpawnerDelay";
            Do.Time.Delay(delayName, 2);
            If.Time.DelayExpired(delayName);
            Do.AddContinuousSpawnPeriod(cspSlow);

            // Once the nearer base is gone, attacking the tent base spawns one extra BombGuyRed.
            If.AndGroup();
            If.IsStateEnabled(NestDestroyed);
            If.BuildingIsBeingAttacked(NorabBase);
            If.EndGroup();
            Do.SpawnEnemyCreep("BombGuyRed");
            // When this base falls, enemies are cleared, HoTSpell is unlocked, both spawners are
            // removed and the HUD is hidden before the win.
            If.EnemyBuildingIsDead("MoaiBase", NorabBase);
        
            Do.KillAllEnemyCreeps();
            Do.Profile.UnlockAbility("HoTSpell");                        

            Do.RemoveContinuousSpawnPeriod(csp3);
            Do.RemoveContinuousSpawnPeriod(cspSlow);
            HideAllHud();
            Do.EndLevelWin();
        }
    }
}
