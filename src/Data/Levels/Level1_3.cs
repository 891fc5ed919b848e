/*
 * Scripts the level that introduces the direct-damage spell as a chain of If conditions, each
 * followed by the Do actions it gates. Initialize sets up one player base with no enemy building,
 * then registers up to three parts in order. The first is an intro where a crate and two statue
 * creeps appear, the second a guided tutorial for buying the Barracks upgrade and casting the
 * spell, and the third a kill-count mission fed by continuous spawners. The parts share named
 * state flags, and each part after the first recreates the setup a skipped earlier part would have
 * left. The level is won after the required black Moai kills.
 */
using FlatRedBall.Audio;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level1_3 : GameScreenScriptEngine
    {
        /// <summary>
        /// Setting a Skip flag leaves that part's triggers unregistered, and the next part then
        /// runs its own catch-up setup under the same flag.
        /// </summary>
        bool SkipPart1 = false;
        bool SkipPart2_AbilityTutorial = false;
        bool skipPart3_ResearchMoaiGuys = false;

        /// <summary>
        /// Script names for specific creeps; later triggers find the creeps by these strings, so a
        /// spawn and its checks must use the same name.
        /// </summary>
        string Crate = "crate";
        string FirstSlug = "FirstSlug";

        string MoaiGuy1 = "MoaiGuy1";
        string MoaiGuy2 = "MoaiGuy2";
        string MoaiGuy3 = "MoaiGuy3";

        /// <summary>
        /// State flags raised with EnableState; TrapSprung, MoaiGuyDead and AbilityTutorialFinished
        /// are read back by IsStateEnabled groups, which lets a trigger wait on progress made
        /// elsewhere.
        /// </summary>
        string IntroFinished = "introFinished";
        string CrateDead = "CrateDead";
        string TrapSprung = "trapSprung";
        string AbilityTutorial = "AbilityTutorial";
        string AbilityTutorialFinished = "AbilityTutorialFinished";

        /// <summary>
        /// The objective text and the win condition both read this value, so they stay in step; the
        /// black spawner's 12 creeps exceed it.
        /// </summary>
        int RequiredMoaiGuys = 10;
        string MoaiGuyDead = "MoaiGuyDead";

        public override void Initialize()
        {
            // AtTime(0) gates the setup below to the level's start.
            If.AtTime(0);

            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);

            Do.Camera.MoveTo(13, 0);
            Do.Camera.SetBounds(0, 70);

            Do.StopEnergyEarning();
            // The 200 is the opening budget; gold earning starts in Part1 after the intro dialog,
            // and energy stays off until the ability tutorial or the Part3 catch-up starts it.
            Do.AwardMoney(200);

            Do.HideFogOfWar();

            Do.BuildMenu.ClearAllBuildings();
            // Only WoodenGuyRed is buildable here; DirectDamageSpell is added later by Part1 or by
            // the skip branches.
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");

            Do.Hud.HideEnergyHud();

            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);


            // The start X is set before CreatePlayerBuilding, since the building is placed at the
            // value current when it is created.
            Do.GameScreen.PlayerBuildingStartX = 0;
            Do.CreatePlayerBuilding("ShellBase");
            Do.FinishPlayerBuildingConstruction("ShellBase");

            // No enemy building is created in this level; Part3 calls
            // SetShouldSpawnEvenIfNoEnemyBase so its spawners still produce creeps.
            Do.GameScreen.EnemyBuildingStartX = 100;



            if (!SkipPart1)
            {
                Part1();
            }

            // Part2 and Part3 each test the preceding Skip flag, so switching a part off also
            // switches on the replacement setup in the next one.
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
            // The build menu button stays hidden until the statue ambush, when it is shown along
            // with the spell.
            Do.BuildMenu.HideBuildMenuButton();

                       
            // The crate stands at x 35, where the camera pans during the intro and again after the
            // crate dies.
            Do.SpawnEnemyCreep("Crate", Crate, 35);

            // The game stays paused while the camera pans to the crate and the first dialog is
            // read, then resumes with gold earning on.
            Do.PauseGame();
            Do.Time.RawDelay("rawDelay1", 1);
            If.Time.RawDelayExpired("rawDelay1");
            Do.Camera.MoveTo(35, .5f);
            Do.DialogBox.ShowDialogTop("intro2", "T_1-3_1");
            If.DismissedDialog("intro2");

            Do.Hud.SetCanBuildUnits(true);   
            Do.StartGoldEarning();
            Do.UnpauseGame();
            Do.EnableState(IntroFinished);
            Do.Camera.MoveTo(13, .25f);
            

            If.EnemyCreepIsDead(Crate);
            Do.DialogBox.ShowDialogTop("crateDead", "T_1-3_2");
            Do.PauseGame();
            Do.Camera.MoveTo(35, 1);
            Do.EnableState(CrateDead);

            If.DismissedDialog("crateDead");
            Do.DialogBox.ShowDialogTop("what's that sound", "T_1-3_3");
            Do.Audio.PlaySound(GameScreen.rustling);
            Do.UnpauseGame();

            // Reaching x 37 springs the trap: smoke puffs at 49 and 57, the camera pans to 49, and
            // after a one-unit delay two black Moai appear at those same spots.
            If.Player.HasReachedPosition(37);
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 49, 1.5f, 1f, 2.5, TimerType.AbsoluteTime);
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 57, 1.5f, 1f, 2.5, TimerType.AbsoluteTime);
            string puffdelay = "Puff of smoke delay";
            Do.Camera.MoveTo(49, .2f);
            Do.Time.Delay(puffdelay, 1f);
            If.Time.DelayExpired(puffdelay);

            Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy1, 49);
            Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy2, 57);

            // Each statue's health equals the spell's base damage, so one base-damage cast matches
            // a statue's full health.
            Do.SetCreepHealth(MoaiGuy1, GlobalContent.AbilityInfo["DirectDamageSpell"].BaseDamage);
            Do.SetCreepHealth(MoaiGuy2, GlobalContent.AbilityInfo["DirectDamageSpell"].BaseDamage);

            Do.EnableState(TrapSprung);
            // Both the trap flag and a player creep attacking must hold; the fight then runs three
            // more units before the statue dialog opens.
            If.AndGroup();
            If.IsStateEnabled(TrapSprung);
            If.IsAnyPlayerCreepAttacking();
            If.EndGroup();
            string attackDelay = "waitForMoaiGuysToAttack";
            Do.Time.Delay(attackDelay, 3);
            If.Time.DelayExpired(attackDelay);
            Do.DialogBox.ShowDialogTop("Statue1", "T_1-3_4", "T_1-3_5");
            // The showAttack raw delay starts with the dialog, and the pause at the end of this
            // method fires once its four units expire.
            Do.Time.RawDelay("showAttack", 4);
            If.DismissedDialog("Statue1");

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop("T_1-3_6");
            Do.EnableTutorial(TutorialType.BringUpBuildMenu);
            Do.EnableState(AbilityTutorial);
            Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);
            // Grants exactly the Barracks expansion cost, truncated to int (150.9 becomes 150),
            // which Part2 then waits on being spent on the upgrade.
            Do.AwardMoney((int)GlobalContent.BuildingInfo["Barracks"].ExpansionCost);

            // Menu closing stays locked until Part2 sees the Barracks upgrade start, then
            // EnableBuildMenuClosing restores it.
            Do.BuildMenu.DisableBuildMenuClosing();
            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");

            Do.BuildMenu.ShowBuildMenuButton();
            If.Time.RawDelayExpired("showAttack");
            Do.PauseGame();            
        }

        private void Part2_AbilityTutorial()
        {
            // Catch-up for a skipped Part1: repeats its tutorial setup and pause, and spawns both
            // statues at 97 with one player WoodenGuyRed at 95.
            if (SkipPart1)
            {
                Do.EnableTutorial(TutorialType.BringUpBuildMenu);
                Do.EnableState(AbilityTutorial);
                Do.TutorialArrow.ShowTutorialArrow(1, -340, -190);
                Do.AwardMoney((int)GlobalContent.BuildingInfo["Barracks"].ExpansionCost);
                Do.BuildMenu.DisableBuildMenuClosing();
                Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");
                Do.PauseGame();
                Do.Hud.HideEnergyHud();

                Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy2, 97);
                Do.SpawnEnemyCreep("MoaiGuyBlack", MoaiGuy1, 97);
                Do.SpawnPlayerCreep("WoodenGuyRed", "", 95);


            }


            // Each step below waits on a player action before the next hint: open the menu, start
            // the level-2 Barracks upgrade, let it finish, select the spell, cast it.
            If.IsTutorialFinished(TutorialType.BringUpBuildMenu);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.DismissPersistentDialog();

            // The same arrow id 1 is reused for every hint, moved by showing it again with new
            // screen coordinates.
            Do.TutorialArrow.ShowTutorialArrow(1, 95, 90);
            Do.DialogBox.ShowDialogBottom("spellTutorial1", "T_1-3_7", "T_1-3_8");
            If.DismissedDialog("spellTutorial1");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            
            Do.DialogBox.ShowPersistentDialogBottom("T_1-3_9");
            Do.TutorialArrow.ShowTutorialArrow(1, 290, 90);

            // Waits for the level-2 Barracks upgrade to begin, then restores normal text and lets
            // the menu close.
            If.IsUpgradingBuilding("Barracks", 2);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.Camera.MoveTo(13, .5f);
            Do.DialogBox.DismissPersistentDialog();

            Do.BuildMenu.EnableBuildMenuClosing();
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 100);
            Do.DialogBox.ShowDialogBottom("energy2", "T_1-3_10", "T_1-3_11");

            // Grants four casts' worth of energy: with an EnergyCost of 5 this awards 20, while
            // the skip branch in Part3 grants one cast's worth.
            Do.AwardEnergy(GlobalContent.AbilityInfo["DirectDamageSpell"].EnergyCost*4);
            Do.Hud.ShowEnergyHud();
            Do.StartEnergyEarning();

            If.DismissedDialog("energy2");

            Do.TutorialArrow.HideTutorialArrow(1);

            Do.UnpauseGame();         

            // HasBuilding fires once the level-2 construction completes, later than the
            // IsUpgradingBuilding check above.
            If.HasBuilding("Barracks", 2);
            Do.DialogBox.ShowDialogTop("constructionDone", "T_1-3_12");
            Do.PauseGame();
            If.DismissedDialog("constructionDone");
            Do.TutorialArrow.ShowTutorialArrow(1, 45, 180);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogBottom("T_1-3_13");
            // IsAbilityActive waits for the spell to be selected; HasUsedAbility below waits for
            // the actual cast.
            If.IsAbilityActive("DirectDamageSpell");
            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.ShowPersistentDialogTop("T_1-3_14");
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.UnpauseGame();

            Do.Camera.MoveToFurthestLeftEnemy(.3f,0);
            

            If.HasUsedAbility("DirectDamageSpell");
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("justUsedSpell", "T_1-3_15");
            If.DismissedDialog("justUsedSpell");
            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("justUsedSpell2", "T_1-3_16");
            If.DismissedDialog("justUsedSpell2");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogTop("justUsedSpell3", "T_1-3_17");
            If.DismissedDialog("justUsedSpell3");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("justUsedSpell4", "T_1-3_18");
            If.DismissedDialog("justUsedSpell4");

            
            // Part3's mission objective waits on this flag, set only after the four follow-up
            // dialogs are dismissed.
            Do.EnableState(AbilityTutorialFinished);
            Do.UnpauseGame();
        }

        private void Part3_ResearchMoaiGuys()
        {
            // Catch-up for a skipped tutorial: grants the spell, finishes the Barracks upgrade at
            // once, spawns the statues at 97 and 105, and raises AbilityTutorialFinished so the
            // objective below can trigger.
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

                Do.EnableState(AbilityTutorialFinished);
            }


            // Either statue dying is enough to record MoaiGuyDead.
            If.OrGroup();
            If.EnemyCreepIsDead(MoaiGuy1);
            If.EnemyCreepIsDead(MoaiGuy2);
            If.EndGroup();
            
            
            Do.EnableState(MoaiGuyDead);
            // The objective needs both a statue death and the finished tutorial, so a statue
            // killed mid-tutorial does not start the mission early.
            If.AndGroup();
            If.IsStateEnabled(MoaiGuyDead);
            If.IsStateEnabled(AbilityTutorialFinished);
            If.EndGroup();
            Do.Time.Delay("deathAnimDelay", 1.5f);
            If.Time.DelayExpired("deathAnimDelay");

            Do.PauseGame();
            Do.DialogBox.ShowDialogTop("missionObjective", "T_1-3_19");
            If.DismissedDialog("missionObjective");

            Do.ObjectiveText.SetEnemyKillRequirement("MoaiGuyBlack", RequiredMoaiGuys);
            Do.UnpauseGame();
            // The black spawner is added at once; the two green spawners are built here but added
            // only after their stagger delays.
            ContinuousSpawnPeriod csp = new ContinuousSpawnPeriod();
            csp.Name = "moaiGuyBlackSpawner";
            csp.AddCreepType("MoaiGuyBlack", 1);
            csp.SpawnFrequency = 18;
            csp.NumberToSpawn = 12;
            Do.AddContinuousSpawnPeriod(csp);
            ContinuousSpawnPeriod csp2 = new ContinuousSpawnPeriod();
            csp2.Name = "part3SlugSpawner";
            csp2.AddCreepType("MoaiGuyGreen", 1);
            csp2.SpawnFrequency = 20;
            csp2.NumberToSpawn = 6;
            ContinuousSpawnPeriod csp3 = new ContinuousSpawnPeriod();
            csp3.Name = "part3SlugSpawner2";
            csp3.AddCreepType("MoaiGuyGreen", 2);
            csp3.SpawnFrequency = 20;
            csp3.NumberToSpawn = 4;

            // Both delays start together: csp3 is gated on the 10-unit one and csp2 on the 5-unit
            // one.
            Do.Time.Delay("cspStaggerDelay", 10);
            Do.Time.Delay("cspStaggerDelay1", 5);
            Do.SetShouldSpawnEvenIfNoEnemyBase(true);
            If.Time.DelayExpired("cspStaggerDelay");

            Do.AddContinuousSpawnPeriod(csp3);


            If.Time.DelayExpired("cspStaggerDelay1");

            Do.AddContinuousSpawnPeriod(csp2);

            // Reaching the kill count clears remaining enemies and stops spawning; after the
            // victory dialog the spell is unlocked in the profile before the level ends.
            If.HasKilledXEnemies("MoaiGuyBlack", RequiredMoaiGuys);          

            Do.KillAllEnemyCreeps();
            Do.DialogBox.ShowDialogTop("VICTORY", "T_1-3_20", "T_1-3_21");
            Do.StopAllEnemySpawns();
            If.DismissedDialog("VICTORY");
          
            Do.Profile.UnlockAbility("DirectDamageSpell");
            Do.EndLevelWin();
        }
    }
}
