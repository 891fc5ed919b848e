/*
 * Scripts the level as a run of trigger blocks, each opened by an If call and followed by the Do
 * actions for it, with AfterThat and AfterTime splitting a block into later steps. Initialize
 * calls DoNormalLevelLogic, which registers the whole level in play order: an enemy building at
 * time zero, a cutscene once a building falls, a fight against the boss creep named GiantNora, and
 * a win when it dies. Timed gaps pair a named RawDelay with a RawDelayExpired condition of the
 * same name. JustSpawnBoss, together with AddTestUnitsToBuildings, builds a shorter script that
 * goes straight to the boss.
 */
using FlatRedBall;
using FlatRedBall.Input;
using Microsoft.Xna.Framework;

using NewBaron.DataTypes;
using NewBaron.Entities;
using NewBaron.ScreenScripting;
using NewBaron.Entities.GeneralGui;
using NewBaron.Screens;
using NewBaron;

namespace NewBaron.Data.Levels
{
    class Level3_10 : GameScreenScriptEngine
    {
        /// <summary>
        /// Places the first three BuildingOrder entries as player buildings, each created, finished
        /// and upgraded to four rooms, then spawns GiantNora at 140 as the Story boss. Its ending
        /// matches the one in DoNormalLevelLogic, minus the explosion prop and sounds.
        /// </summary>
        void JustSpawnBoss()
        {
            var onceEver = If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = 0;

            AddTestUnitsToBuildings();
            // Both arguments are the same BuildingOrder key, and the upgrade looks that key up in
            // GlobalContent.BuildingInfo; BuildingOrder needs at least three entries for these
            // three buildings.
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0], BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            Do.UpgradePlayerBuildingTo4Rooms(GlobalContent.BuildingInfo[BuildingInfo.BuildingOrder[0]]);

            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[1], BuildingInfo.BuildingOrder[1]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);
            Do.UpgradePlayerBuildingTo4Rooms(GlobalContent.BuildingInfo[BuildingInfo.BuildingOrder[1]]);

            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[2], BuildingInfo.BuildingOrder[2]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[2]);
            Do.UpgradePlayerBuildingTo4Rooms(GlobalContent.BuildingInfo[BuildingInfo.BuildingOrder[2]]);


            Do.SpawnEnemyCreep("GiantNora", "GiantNora", 140);
            Do.SetBossReference("GiantNora", "Story");

            If.IsBossShowingDeathAnimation();
            HideAllHud();
            Do.Camera.MoveToBossPosition(.5f);
            Do.Camera.DisableCameraScroll();
            Do.KillAllAllyCreeps();
            AfterThat();
            Do.StartBossDeathAnimationAfterTime(.5f);

            If.EnemyCreepIsDead("GiantNora");
            Do.EndLevelWin();
        }

        /// <summary>
        /// Clears the build menu, then adds seven units and three abilities in the order written.
        /// </summary>
        void AddTestUnitsToBuildings()
        {
            Do.BuildMenu.ClearAllBuildings();
            Do.BuildMenu.AddUnitToBuilding("WoodenGuyRed");
            Do.BuildMenu.AddAbilityToBuilding("DirectDamageSpell");

            Do.BuildMenu.AddUnitToBuilding("WoodenGuyGreen");
            Do.BuildMenu.AddUnitToBuilding("MoaiGuyBlack");

            Do.BuildMenu.AddUnitToBuilding("SlugGreen");
            Do.BuildMenu.AddUnitToBuilding("ClawstrichBlue");

            Do.BuildMenu.AddUnitToBuilding("ClawstrichWhite");
            Do.BuildMenu.AddAbilityToBuilding("Plant");

            Do.BuildMenu.AddUnitToBuilding("BearGreen");
            Do.BuildMenu.AddAbilityToBuilding("GrowthSerum");
        }

        /// <summary>
        /// Timed spawns are set from CSV before the first trigger is added; the time-zero block
        /// builds and finishes the enemy MilitarySchool at 500 and hides the fog of war.
        /// </summary>
        void DoNormalLevelLogic()
        {
            SetTimedSpawnsFromCsv();
            var onceEver = If.AtTime(0);
            Do.CreateEnemyBuilding("MilitarySchool", "dummyBuilding", 500);
            Do.FinishEnemyBuildingConstruction("MilitarySchool");
            Do.ContinuallyKillPlayerUnitsPastX(450);
            Do.HideFogOfWar();

            // Destroying the building keyed by the first BuildingOrder entry starts the cutscene:
            // income, spawns, timers, HUD, building and casting are turned off, and all creeps
            // die. The block before dialog 10 restores HUD, building, casting, camera scroll,
            // upgrading and income, but the timers, skull meter and enemy spawns stay off.
            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            Do.StopGoldEarning();
            Do.StopEnergyEarning();
            Do.StopAllEnemySpawns();
            Do.KillAllEnemyCreeps();
            Do.KillAllAllyCreeps();
            Do.StopScriptingTimer();
            Do.HideLevelTimer();
            Do.HideSkullMeter();
            HideAllHud();
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
            Do.Hud.SetCanBuildUnits(false);
            Do.Hud.HideMiniMap();
            Do.Hud.SetCanCastAbilities(false);
            Do.Camera.MoveTo(130, .5f);
            Do.Camera.DisableCameraScroll();

            // RawDelay starts a named countdown, and the RawDelayExpired condition with the same
            // name opens the next block, so the two strings must stay identical.
            Do.Time.RawDelay("delay1", 1.0d);
            var delay1 = If.Time.RawDelayExpired("delay1");
            // Enemy fighting AI is off for the scripted walk-ins, on only for the 1.0 delay2
            // window while Baron runs to 15, and off again until dialog 10 is dismissed.
            Do.GameScreen.SetEnemyFightingAiEnabled(false);
            Do.SpawnEnemyCreep("Nora", "Nora", 167);
            Do.WalkTo("Nora", 140);
            AfterThat();

            Do.SpawnPlayerCreep("Baron", "Baron", -10);
            Do.Camera.MoveToForAfterThat(0, 1f);
            Do.AnimateCreep("Nora", "IdleLeft");
            AfterThat();

            Do.WalkTo("Baron", 10);
            AfterThat();

            Do.AnimateCreep("Baron", "DropRight", 1);
            Do.Time.RawDelay("delay3", .4f);
            var delay3 = If.Time.RawDelayExpired("delay3");
            Do.CreatePlayerCatapult(15, 85);
            Do.WalkTo("Baron", 3);
            AfterThat();

            Do.AnimateCreep("Baron", "IdleRight", 1);
            AfterThat();
            Do.GameScreen.SetEnemyFightingAiEnabled(true);
            Do.RunTo("Baron", 15);
            Do.Time.RawDelay("delay2", 1.0d);
            var delay2 = If.Time.RawDelayExpired("delay2");
            Do.GameScreen.SetEnemyFightingAiEnabled(false);
            Do.Camera.MoveToForAfterThat(130, 7f);
            AfterThat();
            // delay4 and landingShake start together, so the shake fires after 1.05 and Baron's
            // talk block after 2.0, about 0.95 later.
            Do.Time.RawDelay("delay4", 2.0d);
            Do.Time.RawDelay("landingShake", 1.05f);
            var shake = If.Time.RawDelayExpired("landingShake");
            Do.Camera.Shake(2, 1, .1f);
            var delay4 = If.Time.RawDelayExpired("delay4");

            Do.AnimateCreep("Baron", "TalkRight");

            // Bubble handles are ints later passed to Props.RemoveProp; each call takes the
            // current handle and its result is stored back, so RemoveProp always gets the latest
            // one.
            int bubble = Do.ShowSpeechBubble("Baron");
            Do.DialogBox.ShowDialogTop("1", "T_3-10_1", "T_3-10_2");
            AfterThat();
            bubble = Do.ShowExclamationBubble("Baron", bubble);

            Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
            Do.DialogBox.ShowDialogTop("3", "T_3-10_3");
            AfterThat();

            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 97);
            Do.RunTo("Smartlee", 108);
            bubble = Do.ShowSpeechBubble("Nora", bubble);
            Do.DialogBox.SetTextStyle(TextStyle.Normal);

            Do.AnimateCreep("Nora", "TalkPotionLeft");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.DialogBox.ShowDialogTop("4", "T_3-10_4");

            AfterThat();
            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
            bubble =  Do.ShowExclamationBubble("Nora", bubble);
            Do.Audio.PlaySound(GlobalContent.Ding);
            Do.DialogBox.ShowDialogTop("5", "T_3-10_5");
            AfterThat();
            Do.Audio.FadeMusicOut(3);
            Do.AnimateCreep("Nora", "DrinkingLeft");
            Do.Time.RawDelay("delay5", 1.0d);
            Do.Props.RemoveProp(bubble);
            var delay5 = If.Time.RawDelayExpired("delay5");
            // -1 is passed as the earlier handle because Smartlee has no bubble yet.
            int smartleeBubble = Do.PlayCharacterSurprise("Smartlee", -1);
            Do.AnimateCreep("Smartlee", "TalkRight");

            Do.DialogBox.ShowDialogTop("6", "T_3-10_6");
            AfterThat();

            Do.AnimateCreep("Smartlee", "RunRight", 2);
            Do.Time.RawDelay("delay6", .5);
            bubble = Do.PlayCharacterSurprise("Baron", bubble);
            Do.AnimateCreep("Baron", "RunRight", 1);

            Do.DialogBox.ShowDialogTop("7", "T_3-10_7");
            AfterThat();
            Do.Time.RawDelay("delay7", .5);
            var delay6 = If.Time.RawDelayExpired("delay6");
            smartleeBubble = Do.PlayCharacterSurprise("Smartlee", smartleeBubble);

            var delay7 = If.Time.RawDelayExpired("delay7");
            Do.AnimateCreep("Nora", "BreakPotionLeft", 1);
            // glassBreak (1) and delay8 (2.0) start together with BreakPotionLeft. At 1 the glass
            // sound plays and growShakeDelay adds 0.2, so the camera shakes at about 1.2; at 2.0
            // the green explosions appear and Nora starts growing.
            Do.Time.RawDelay("glassBreak", 1);
            Do.Time.RawDelay("delay8", 2.0d);
            var glassBreak = If.Time.RawDelayExpired("glassBreak");
            Do.Time.RawDelay("growShakeDelay", .2f);
            Do.Audio.PlaySound(GameScreen.glassbreak);
            var growShakeDelay = If.Time.RawDelayExpired("growShakeDelay");
            Do.Camera.Shake(2.25f, 2, .7f);
            var delay8 = If.Time.RawDelayExpired("delay8");
            // The three explosion handles are kept in separate variables so all of them can be
            // removed together once Nora reaches GiantIdleLeft1, 0.25 + 0.5 + 0.5 = 1.25 after
            // they appear.
            int effectNora = Do.Props.ShowProp("ExplodeGreen", 0, 1, "Nora");
            int effectNora2 = Do.Props.ShowProp("ExplodeGreen", 2, 3, "Nora");
            Do.AnimateCreep("Nora", "GrowingLeft1");
            int effectGiantNora = Do.Props.ShowProp("ExplodeGreen", 2, 3, "GiantNora");
            Do.Time.RawDelay("delay9", .25f);
            var delay10 = If.Time.RawDelayExpired("delay10");
            bubble = Do.PlayCharacterSurprise("Baron", bubble);
            var delay9 = If.Time.RawDelayExpired("delay9");
            Do.Ability.UseOn("GrowthSerum", "Nora");
            Do.Audio.PlaySound(GameScreen.grow1);
            Do.Time.RawDelay("growDelay1", .5);
            var growDelay1 = If.Time.RawDelayExpired("growDelay1");
            Do.AnimateCreep("Nora", "GrowingLeft2");
            Do.Time.RawDelay("growDelay2", .5);
            var growDelay2 = If.Time.RawDelayExpired("growDelay2");
            Do.AnimateCreep("Nora", "GiantIdleLeft1");
            Do.Audio.PlaySound(GameScreen.thunder_2);
            Do.Props.RemoveProp(effectNora);
            Do.Props.RemoveProp(effectNora2);
            Do.Props.RemoveProp(effectGiantNora);

            Do.Time.RawDelay("growDelay3", 1.5);
            var growDelay3 = If.Time.RawDelayExpired("growDelay3");
            Do.DialogBox.SetTextStyle(TextStyle.Angry);
            Do.Audio.PlaySound(GameScreen.haha1);
            Do.DialogBox.ShowDialogTop("8", "T_3-10_8");
            AfterThat();
            
            Do.Time.RawDelay("delay10", .5f);
            smartleeBubble = Do.PlayCharacterSurprise("Smartlee", smartleeBubble);
            Do.AnimateCreep("Baron", "RunRight", 1);
            Do.AnimateCreep("Smartlee", "RunRight", 2);
            
            Do.DialogBox.ShowDialogTop("9", "T_3-10_9");
            AfterThat();

            Do.Time.RawDelay("delay11", 2f);

            Do.Props.RemoveProp(bubble);
            Do.Props.RemoveProp(smartleeBubble);
            Do.ExitCameraLeftRunning("Baron");
            Do.ExitCameraLeftRunning("Smartlee");
            Do.Time.RawDelay("delay12", .5f);
            var delay12 = If.Time.RawDelayExpired("delay12");

            Do.Audio.PlaySong(GameScreen.FinalBoss);
            // After delay12, both are moved to x 999 while Nora turns giant; the creep clear
            // before dialog 10 then removes them along with Nora.
            Do.ForceMoveToPosition(999, "Baron");
            Do.ForceMoveToPosition(999, "Smartlee");
            Do.AnimateCreep("Nora", "GiantIdleLeft2");
            Do.Time.RawDelay("delay13", 1.0d);
            var delay13 = If.Time.RawDelayExpired("delay13");
            Do.Camera.MoveToForAfterThat(0, 1f);
            AfterThat();

            ShowAllHud();
            Do.Hud.SetCanBuildUnits(true);
            Do.Hud.ShowMiniMap();
            Do.Hud.SetCanCastAbilities(true);
            Do.Camera.EnableCameraScroll();
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(true);
            Do.StartGoldEarning();
            Do.StartEnergyEarning();

            Do.ForceMoveToPosition(999, "Nora");
            Do.KillAllCreepsSkipDeathAnimation();
            // The game stays paused until the DismissedDialog("10") block unpauses it, so the id
            // here and the one checked there must match; the boss spawns only after that.
            Do.PauseGame();
            Do.DialogBox.ShowDialogBottom("10", "T_3-10_10", "T_3-10_11", "T_3-10_12");

            If.DismissedDialog("10");
            Do.UnpauseGame();
            Do.GameScreen.SetEnemyFightingAiEnabled(true);
            Do.SpawnEnemyCreep("GiantNora", "GiantNora", 140);
            Do.SetBossReference("GiantNora", "Story");

            // After the camera reaches the boss, the shake, explosion prop and delayed death
            // animation start together. The noooo sound plays 0.5 later and the prop is removed 2
            // after that; the win still waits for EnemyCreepIsDead on GiantNora.
            If.IsBossShowingDeathAnimation();
            Do.Audio.PlaySound(GameScreen.med_explode);
            HideAllHud();
            Do.Hud.HideAll();
            Do.Camera.MoveToBossPosition(.5f);
            Do.Camera.DisableCameraScroll();
            Do.KillAllAllyCreeps();
            AfterThat();

            Do.Camera.Shake(2, 15, .1f);
            int explode1 = Do.Props.ShowProp("Explode", 0, 2, "GiantNora");
            Do.StartBossDeathAnimationAfterTime(.5f);
            Do.Audio.PlaySound(GameScreen.large_explode);
            Do.Time.RawDelay("noDelay", .5f);
            var noDelay = If.Time.RawDelayExpired("noDelay");
            Do.Audio.PlaySound(GameScreen.noooo);
            AfterTime(2);
            Do.Props.RemoveProp(explode1);
            If.EnemyCreepIsDead("GiantNora");
            Do.EndLevelWin();
        }

        

        public override void Initialize()
        {
            base.Initialize();
            DoNormalLevelLogic();
        }
    }
}
