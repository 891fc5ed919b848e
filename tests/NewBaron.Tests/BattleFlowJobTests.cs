/*
 * Drives whole battles through the shared GameFixture and checks what a player sees and what is
 * saved: the pause menu and its options, a script's own pause, the win and loss panels with their
 * unlock notices, and the cutscenes before and after a level. The static Flow helpers wrap the
 * steps the tests repeat, such as clicking on the pause layer, killing spawned creeps, destroying
 * the enemy base, tapping unlock notices until Continue shows, and waiting until the next screen
 * has run. Each test starts its battle with Battle.Start, giving a level name and, where needed, a
 * change to the save, a mode or a cutscene. Because every test belongs to the "Game" collection,
 * they run one at a time on the same game and global data. The two tests that change shared
 * settings or level content restore them in finally blocks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.IO;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using NewBaron.Data;
using NewBaron.DataTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.Title;
using NewBaron.Screens;
using Xunit;

namespace NewBaron.Tests
{
    /// <summary>The battle's flow as a player meets it: its pause menu, its end, and its cutscenes.</summary>
    static class Flow
    {
        /// <summary>
        /// Reads a member of owner by its name through GameFixture.Field; the tests use it to reach
        /// parts such as menu buttons and the screen's mScript.
        /// </summary>
        public static T F<T>(object owner, string name) => GameFixture.Field<T>(owner, name);

        /// <summary>Clicks a part of the pause menu or its dialog, on the pause layer, and lets its click delay pass.</summary>
        public static void ClickPaused(GameFixture game, GameScreen screen, PositionedObject target)
        {
            // The pause menu and its dialog are clicked through the screen's PauseLayer, as the
            // layer name passed here shows.
            Battle.ClickOn(game, target, screen, "PauseLayer");
            game.Frames(15);
        }

        /// <summary>
        /// On the end-of-level panel the top scroll button is read as Retry and the bottom one as
        /// Continue.
        /// </summary>
        public static ScrollButton Retry(GameScreen screen) => F<ScrollButton>(screen.EndLevelEntityInstance, "TopButton");

        public static ScrollButton Continue(GameScreen screen) => F<ScrollButton>(screen.EndLevelEntityInstance, "BottomButton");

        /// <summary>Enemies of a kind come on and fall, each to the player's credit.</summary>
        public static void Kill(GameFixture game, GameScreen screen, string enemy, int count)
        {
            // Each creep is spawned by script, given one frame to come on, dealt damage equal to
            // its maximum health, and given two more frames, so each kill is counted before the
            // next creep spawns.
            for (int i = 0; i < count; i++)
            {
                var creep = screen.SpawnCreep(enemy, Direction.Left, ActionSource.Script);
                game.Frames(1);
                creep.TakeDamage(creep.MaximumHealth, null);
                game.Frames(2);
            }
        }

        public static void DestroyEnemyBase(GameFixture game, GameScreen screen)
        {
            game.Frames(2);
            // Assert.Single fails unless exactly one enemy building is a base, so a level with
            // none or with several stops the test here.
            var enemyBase = Assert.Single(screen.EnemyBuildings, building => building.BuildingInfo.IsBase);
            enemyBase.TakeDamage(enemyBase.MaximumHealth, null);
            // RunUntil's second argument is a limit in seconds, the same unit Watch passes on; the
            // level must end within 5.
            Assert.True(game.RunUntil(() => screen.HasLevelEnded, 5), "The level did not end");
        }

        /// <summary>
        /// Taps each unlock notice of the end of the level away once it is in place, until
        /// Continue shows; gives the names the notices showed.
        /// </summary>
        public static List<string> ThroughUnlocks(GameFixture game, GameScreen screen)
        {
            // The same notification panel shows each unlock in turn, so one reference is polled
            // throughout the loop.
            var note = screen.EndLevelEntityInstance.UnlockSlideInNotificationInstance;
            var shown = new List<string>();
            Assert.True(game.RunUntil(() =>
            {
                if (note.AbsoluteVisible && note.CurrentSlidePositionState == UnlockSlideInNotification.SlidePosition.SlidIn)
                {
                    // The panel overshoots its place as it slides in, and takes a tap once it has settled.
                    game.Frames(15);
                    shown.Add(note.NameDisplayText);
                    Battle.ClickOn(game, note, screen, "EndLevelUnlockLayer");
                    // Waiting until the panel leaves SlidIn stops the next pass of the loop from
                    // tapping the same notice again and recording its name twice.
                    Assert.True(game.RunUntil(() => note.CurrentSlidePositionState != UnlockSlideInNotification.SlidePosition.SlidIn, 2));
                }
                // The loop ends only once Continue is visible; with two unlocks, as after the
                // silver win, the list holds the rank notice and then the enemy's name.
                return Continue(screen).AbsoluteVisible;
            }, 30), "Continue did not show");
            return shown;
        }

        /// <summary>The next screen, once it runs.</summary>
        public static T Next<T>(GameFixture game, FlatRedBall.Screens.Screen from) where T : FlatRedBall.Screens.Screen
        {
            // The new screen must differ from the old one and have had Activity called more than
            // once, so its first frame is already past.
            Assert.True(game.RunUntil(() => game.CurrentScreen != from && game.CurrentScreen.ActivityCallCount > 1, 10), "Did not leave " + from.GetType().Name);
            // IsType fails when the running screen is of another type, and otherwise returns it as
            // T.
            return Assert.IsType<T>(game.CurrentScreen);
        }

        /// <summary>
        /// Gives the type name of the screen's mScript, such as Level2_5Post for the cutscene after
        /// 2_5, so a test can tell which script runs.
        /// </summary>
        public static string Script(GameScreen screen) => F<object>(screen, "mScript").GetType().Name;

        /// <summary>
        /// Watches a cutscene as a player does, tapping its dialogs and notices on, until it
        /// leaves the screen; false if it did not within the time.
        /// </summary>
        public static bool Watch(GameFixture game, GameScreen screen, double seconds, System.Action eachFrame = null)
        {
            // Non-persistent dialogs are tapped away with a click at the centre of the camera's
            // destination rectangle.
            var centre = Camera.Main.DestinationRectangle.Center;
            var note = screen.EndLevelEntityInstance.UnlockSlideInNotificationInstance;
            return game.RunUntil(() =>
            {
                // Checked first so that neither the callback nor any click acts on a screen that
                // has already been left.
                if (game.CurrentScreen != screen) return true;
                eachFrame?.Invoke();
                if (screen.DialogBoxInstance.Visible && !screen.DialogBoxInstance.IsPersistent)
                {
                    game.Click(centre.X, centre.Y);
                }
                else if (note.AbsoluteVisible && note.CurrentSlidePositionState == UnlockSlideInNotification.SlidePosition.SlidIn)
                {
                    // The same settle delay as in ThroughUnlocks; here there is no wait for the
                    // slide-out, and later frames check the panel again.
                    game.Frames(15);
                    Battle.ClickOn(game, note, screen, "EndLevelUnlockLayer");
                }
                return game.CurrentScreen != screen;
            }, seconds);
        }
    }

    /// <summary>
    /// The collection gives each test the shared GameFixture and keeps the tests from running in
    /// parallel with each other.
    /// </summary>
    [Collection("Game")]
    public class BattleFlowJobTests
    {
        readonly GameFixture mGame;

        public BattleFlowJobTests(GameFixture game)
        {
            mGame = game;
        }

        [Fact]
        public void PauseStopsTheBattleResumeGoesOnOptionsSaveOnOkAndExitAsksBeforeLeavingForTheLevelMenu()
        {
            var screen = Battle.Start(mGame, "2_5");
            var menu = Flow.F<PauseMenu>(screen, "PauseMenuInstance");
            var enemy = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            mGame.Frames(5);

            // While paused, 30 frames must leave the enemy's X unchanged, so the pause stops
            // movement as well as input.
            Battle.ClickOn(mGame, screen.PauseButton, screen);
            Assert.True(screen.IsPaused);
            Assert.True(mGame.RunUntil(() => menu.AbsoluteVisible, 2));
            var x = enemy.X;
            mGame.Frames(30);
            Assert.Equal(x, enemy.X);

            // The pause menu's TopButton resumes, and within 5 frames the enemy, spawned to the
            // left, has moved to a smaller X.
            Flow.ClickPaused(mGame, screen, Flow.F<ScrollButton>(menu, "TopButton"));
            Assert.False(screen.IsPaused);
            mGame.Frames(5);
            Assert.True(enemy.X < x);

            var settings = GlobalData.ProfileManager.RuntimeSettings;
            var before = settings.SoundEffectsOn;
            // The settings file is deleted before the toggle, so the checks can tell that the
            // click alone writes nothing and that OK writes the new value.
            string file = FileManager.GetUserFolder("global") + "RuntimeSettings.xml";
            try
            {
                Battle.ClickOn(mGame, screen.PauseButton, screen);
                Assert.True(mGame.RunUntil(() => menu.AbsoluteVisible, 2));
                Flow.ClickPaused(mGame, screen, Flow.F<ScrollButton>(menu, "MiddleButton"));
                var options = Flow.F<OptionsEntity>(menu, "OptionsEntityInstance");
                Assert.True(options.AbsoluteVisible);
                File.Delete(file);
                // The button chosen is the one that flips the current sound setting, whichever it
                // is.
                Flow.ClickPaused(mGame, screen, Flow.F<OptionsButton>(options, before ? "SoundsOffButton" : "SoundsOnButton"));
                Assert.Equal(!before, AudioManager.AreSoundEffectsEnabled);
                // The toggle reaches the AudioManager at once but is saved to disk only on OK.
                Assert.False(File.Exists(file));
                Flow.ClickPaused(mGame, screen, Flow.F<ScrollButton>(options, "OkButton"));
                Assert.Equal(!before, FileManager.XmlDeserialize<RuntimeSettings>(file).SoundEffectsOn);
                Assert.False(options.AbsoluteVisible);
                // Closing the options goes back to the pause menu, so the screen is still paused.
                Assert.True(screen.IsPaused);
            }
            finally
            {
                // The setting is put back in memory, in the engine and on disk, so later tests on
                // the shared fixture keep the sound state they had.
                settings.SoundEffectsOn = before;
                settings.ApplyToEngine();
                settings.Save();
            }

            var window = Flow.F<OkCancelWindow>(screen, "OkCancelWindowInstance");
            // The pause menu's BottomButton asks for confirmation first, showing the text
            // translated from T_EndLevel.
            Flow.ClickPaused(mGame, screen, Flow.F<ScrollButton>(menu, "BottomButton"));
            Assert.True(window.AbsoluteVisible);
            Assert.Equal(LocalizationManager.Translate("T_EndLevel"), window.MessageDisplayText);
            // Cancel closes only the window; the menu stays open and the screen is not left.
            Flow.ClickPaused(mGame, screen, Flow.F<ScrollButton>(window, "CancelButtonInstance"));
            Assert.False(window.AbsoluteVisible);
            Assert.True(menu.AbsoluteVisible);
            Assert.Same(screen, mGame.CurrentScreen);

            Flow.ClickPaused(mGame, screen, Flow.F<ScrollButton>(menu, "BottomButton"));
            // OK is clicked without ClickPaused's extra frames, so the closing transition can be
            // checked the moment it starts.
            Battle.ClickOn(mGame, Flow.F<ScrollButton>(window, "OkButtonInstance"), screen, "PauseLayer");
            Assert.True(screen.TransitionEntityInstance.IsSandwichClosing);
            Flow.Next<LevelSelectionMenuScreen>(mGame, screen);
        }

        [Fact]
        public void AScriptsPauseIsUndoneOnlyByAScriptAndHoldsOffThePauseMenu()
        {
            var screen = Battle.Start(mGame, "2_5");
            var menu = Flow.F<PauseMenu>(screen, "PauseMenuInstance");

            // As Do.PauseGame and Do.UnpauseGame do.
            screen.Pause(true);
            // The pause button is clicked while the script's pause holds; even after the click
            // delay, no pause menu appears.
            Battle.ClickOn(mGame, screen.PauseButton, screen);
            mGame.Frames(15);
            Assert.False(menu.AbsoluteVisible);
            // Unpause(false) leaves a script's pause in place; only Unpause(true) lifts it.
            screen.Unpause(false);
            Assert.True(screen.IsPaused);
            screen.Unpause(true);
            Assert.False(screen.IsPaused);

            // A pause of the player's own is undone by either.
            screen.Pause(false);
            screen.Unpause(false);
            Assert.False(screen.IsPaused);
        }

        [Fact]
        public void AWinInSilverAddsItsBonusToKillsAndExperienceThenShowsResearchRankAndUnlocksBeforeContinue()
        {
            // The save starts 9 experience below the next rank; the eight kills bring it to rankUp
            // - 1, one short, so only the bonus added at the win crosses it.
            int rankUp = (int)PlayerSave.ExperienceForLevel(1);
            var screen = Battle.Start(mGame, "2_5", save => save.Experience = rankUp - 9, mode: 1);
            var save = GlobalData.ProfileManager.PlayerSave;
            var enemy = GlobalContent.EnemyInfo["WoodenGuyWhite"];

            // Mode 1 is the silver run of 2_5, whose script is Level2_5Silver.
            Flow.Kill(mGame, screen, enemy.Name, 8);
            Assert.Equal(8, save.GetCreepUnlockStatusFor(enemy.Name).NumberOfKills);
            Assert.Equal(rankUp - 1, save.Experience);
            // Level2_5Silver ends with Do.EndLevelWin once the enemy's base falls.
            Flow.DestroyEnemyBase(mGame, screen);
            var end = screen.EndLevelEntityInstance;
            Assert.Equal(WinOrLoseOrPlaying.Win, screen.WinOrLoseOrPlaying);
            Assert.Equal(EndLevelEntity.VariableState.WinState, end.CurrentState);
            // Once the level has ended, the pause button is hidden.
            Assert.False(screen.PauseButton.Visible);

            // Silver adds a quarter of the level's kills and experience: 8 + 2 reach the unlock, and
            // the experience passes the next rank.
            Assert.Equal(enemy.UnlockRequirement, save.GetCreepUnlockStatusFor(enemy.Name).NumberOfKills);
            Assert.Equal(rankUp + 1, save.Experience);
            // The research panel lists a single display, for this enemy, set to grow to its unlock
            // requirement.
            var research = Flow.F<PositionedObjectList<ResearchDisplay>>(Flow.F<ResearchScroll>(end, "ResearchScrollInstance"), "ResearchDisplayList");
            Assert.Equal(enemy, Assert.Single(research).EnemyInfo);
            Assert.Equal(enemy.UnlockRequirement, research[0].DiscreteValueToGrowTo);

            // The rank notice comes before the enemy's unlock notice: rank 2 formatted into
            // T_RankX, then the enemy's translated display name.
            var shown = Flow.ThroughUnlocks(mGame, screen);
            Assert.Equal(new[] { string.Format(LocalizationManager.Translate("T_RankX"), 2), LocalizationManager.Translate(enemy.DisplayName) }, shown);
            Assert.Equal(1, Flow.F<InGameRankDisplay>(end, "RankDisplayInstance").DisplayedLevel0Base);
            // After a win Retry is hidden and only Continue is offered.
            Assert.False(Flow.Retry(screen).Visible);
        }

        [Fact]
        public void ContinueAfterTheFirstStoryWinSavesRestoresTheRoomsAndPlaysThePostCutsceneBeforeTheNextLevel()
        {
            // World 1 and levels 2_1 to 2_4 are marked played and won in mode 0, which makes this
            // win of 2_5 the first story win the test name refers to.
            var screen = Battle.Start(mGame, "2_5", save =>
            {
                foreach (var name in LevelMenu.World1.Concat(new[] { "2_1", "2_2", "2_3", "2_4" }))
                {
                    save.GetLevelStatus(name).HasPlayed = true;
                    save.GetLevelStatus(name).ModesCompleted[0] = true;
                }
                // As room filling leaves the player's own choice while a level fills the rooms.
                save.InGameData.AddIconToBuilding("WoodenGuyRed", "Barracks");
                // A backup of the selection is made if none exists, so the test can check
                // afterwards that Continue restores the player's choice and clears the backup.
                save.InGameData.BackupSelectedUnitsAndAbilitiesIfNoBackupExists();
            });
            // With the save file deleted, PlayerSave.Load afterwards can only read what Continue
            // wrote.
            File.Delete(PlayerSave.GetFileName(0));
            Flow.DestroyEnemyBase(mGame, screen);
            Flow.ThroughUnlocks(mGame, screen);

            Battle.ClickOn(mGame, Flow.Continue(screen), screen, "EndLevelUnlockLayer");
            // The post cutscene runs in a GameScreen of its own before the level menu.
            var post = Flow.Next<GameScreen>(mGame, screen);
            var saved = PlayerSave.Load(0);
            Assert.True(saved.GetLevelStatus("2_5").HasPlayed);
            Assert.True(saved.GetLevelStatus("2_5").ModesCompleted[0]);
            Assert.Equal("2_5", saved.LastPlayedLevel);
            Assert.Equal("WoodenGuyRed", GlobalData.InGameData.SelectedUnitsAndAbilities["Barracks"][0]);
            Assert.Null(GlobalData.InGameData.SelectedUnitsAndAbilitiesBackup);

            Assert.Equal(CutsceneMode.Post, GlobalData.LevelDataManager.CutsceneMode);
            Assert.Equal("Level2_5Post", Flow.Script(post));
            mGame.Frames(5);
            // A cutscene shows Skip and hides the pause button; Skip is clicked through the
            // DialogBoxLayer.
            Assert.True(post.SkipButton.AbsoluteVisible);
            Assert.False(post.PauseButton.AbsoluteVisible);
            Battle.ClickOn(mGame, post.SkipButton, post, "DialogBoxLayer");
            Flow.Next<LevelSelectionMenuScreen>(mGame, post);
            // Once the level menu has settled, its selection has moved on to the next level, 2_6.
            Assert.Equal("2_6", LevelMenu.Selected(LevelMenu.Settled(mGame)));
        }

        [Fact]
        public void AfterALossContinueOnlyMarksTheLevelPlayedAndAfterAReplayedWinTheLevelStaysSelected()
        {
            // The automatic loss: the player's base falls.
            var screen = Battle.Start(mGame, "2_5");
            // The first player building is taken as the base; destroying it ends the level with
            // the Defeat reason.
            var playerBase = screen.PlayerBuildings[0];
            playerBase.TakeDamage(playerBase.MaximumHealth, null);
            Assert.True(mGame.RunUntil(() => screen.HasLevelEnded, 5));
            Assert.Equal(EndLevelEntity.LossReason.Defeat, screen.EndLevelEntityInstance.CurrentLossReasonState);
            Flow.ThroughUnlocks(mGame, screen);
            // Unlike after a win, Retry is visible after a loss.
            Assert.True(Flow.Retry(screen).AbsoluteVisible);
            Battle.ClickOn(mGame, Flow.Continue(screen), screen, "EndLevelUnlockLayer");
            Flow.Next<LevelSelectionMenuScreen>(mGame, screen);
            var status = GlobalData.ProfileManager.PlayerSave.GetLevelStatus("2_5");
            // A loss marks the level played but leaves mode 0 uncompleted.
            Assert.True(status.HasPlayed);
            Assert.False(status.ModesCompleted[0]);

            // Silver won before, and without a post cutscene.
            screen = Battle.Start(mGame, "2_5", save => save.GetLevelStatus("2_5").ModesCompleted[1] = true, mode: 1);
            Flow.DestroyEnemyBase(mGame, screen);
            Flow.ThroughUnlocks(mGame, screen);
            Battle.ClickOn(mGame, Flow.Continue(screen), screen, "EndLevelUnlockLayer");
            Flow.Next<LevelSelectionMenuScreen>(mGame, screen);
            // With silver already won, this win is a replay, so the current level stays 2_5
            // instead of moving on.
            Assert.Equal("2_5", GlobalData.LevelDataManager.CurrentLevel.Name);
        }

        [Fact]
        public void TheTimeLimitLosesTheLevelAndRetryStartsItAgain()
        {
            // Gold has a time limit; the enemies fall as they come, so only the clock ends it.
            var screen = Battle.Start(mGame, "2_5", mode: 2);
            // The limit comes from the timed spawn info of Level2_5Gold, and the wait allows two
            // seconds past it.
            var limit = GlobalContent.LevelSpawnInfoTimed["Level2_5Gold"].TimeLimitInSeconds;
            Assert.True(mGame.RunUntil(() =>
            {
                foreach (var enemy in screen.EnemyCreeps) enemy.TakeDamage(enemy.MaximumHealth, null);
                return screen.HasLevelEnded;
            }, limit + 2), "The time did not run out");
            // PauseAdjustedCurrentTime counts from the screen's creation and leaves out paused
            // time, so with a 120-second limit the end must fall between 119 and 121.
            Assert.InRange(screen.PauseAdjustedCurrentTime, limit - 1, limit + 1);
            Assert.Equal(WinOrLoseOrPlaying.Lose, screen.WinOrLoseOrPlaying);
            Assert.Equal(EndLevelEntity.LossReason.TimeUp, screen.EndLevelEntityInstance.CurrentLossReasonState);

            Flow.ThroughUnlocks(mGame, screen);
            // Retry starts a new GameScreen with the same Gold script, in play, with the end panel
            // hidden and the pause button shown.
            Battle.ClickOn(mGame, Flow.Retry(screen), screen, "EndLevelUnlockLayer");
            var again = Flow.Next<GameScreen>(mGame, screen);
            Assert.Equal("Level2_5Gold", Flow.Script(again));
            Assert.Equal(WinOrLoseOrPlaying.Playing, again.WinOrLoseOrPlaying);
            Assert.False(again.EndLevelEntityInstance.Visible);
            Assert.True(again.PauseButton.Visible);
        }

        [Fact]
        public void SkipInThePreCutsceneOfALevelPlayedFromTheMenuLeadsToItsBattle()
        {
            var save = LevelMenu.Profile(LevelMenu.World1);
            // Marking the hatchery tutorial as viewed is what makes the room filling screen offer
            // to skip it.
            save.EnableState("ViewedHatcheryTutorial");
            RoomFillingScreen room = null;
            LevelMenu.WhilePaid(() =>
            {
                var menu = LevelMenu.Enter(mGame, "2_1");
                LevelMenu.Play(mGame, menu);
                room = LevelMenu.ReachRoomFilling(mGame);
                // The tutorial seen before is offered to be skipped.
                mGame.ClickOn(LevelMenu.F<ScrollButton>(room.SkipTutorialPopUp, "OkButtonInstance"));
                mGame.Frames(20);
                mGame.ClickOn(LevelMenu.F<NewBaron.Entities.RoomFilling.StartButton>(room, "StartButtonInstance"));
            });
            // The pre cutscene follows the room filling screen, in its own GameScreen.
            var pre = Flow.Next<GameScreen>(mGame, room);
            Assert.Equal("Level2_1Pre", Flow.Script(pre));
            mGame.Frames(30);
            Assert.True(pre.SkipButton.AbsoluteVisible);
            Assert.False(pre.PauseButton.AbsoluteVisible);
            // During the cutscene the player's stat HUD is hidden along with the pause button.
            Assert.False(pre.PlayerStatHudInstance.Visible);

            Battle.ClickOn(mGame, pre.SkipButton, pre, "DialogBoxLayer");
            // The bars close fast on a skip, and the battle follows once they have.
            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen != pre, 1), "The skip waited as long as a normal close");
            var battle = Flow.Next<GameScreen>(mGame, pre);
            // The battle that follows is back in Gameplay mode, runs the level's own script, has
            // no Skip and shows the pause button.
            Assert.Equal(CutsceneMode.Gameplay, GlobalData.LevelDataManager.CutsceneMode);
            Assert.Equal("Level2_1", Flow.Script(battle));
            Assert.False(battle.SkipButton.Visible);
            Assert.True(battle.PauseButton.Visible);
        }

        [Fact]
        public void ACutsceneDialogStaysUntilItIsTapped()
        {
            var post = Battle.Start(mGame, "2_1", cutscene: CutsceneMode.Post);
            Assert.Equal("Level2_1Post", Flow.Script(post));
            Battle.Dismiss(mGame, post, "1");
            Assert.True(mGame.RunUntil(() => post.DialogBoxInstance.Visible && post.DialogBoxInstance.IdForMessages == "2", 10), "No dialog 2");
            // 180 frames pass without a tap and dialog 2 is still shown, so cutscene dialogs do
            // not time out.
            mGame.Frames(180);
            Assert.Equal("2", post.DialogBoxInstance.IdForMessages);
            Battle.Dismiss(mGame, post, "2");
            Battle.Dismiss(mGame, post, "3");
        }

        [Theory]
        [InlineData(0, "Level3_10Post")]
        [InlineData(1, "Level3_10SilverPost")]
        [InlineData(2, "Level3_10GoldPost")]
        public void TheLastLevelsPostCutscenesRollTheCreditsToTheirEndThenGoToTheLevelMenu(int mode, string script)
        {
            // Each mode of 3_10 has its own post script; the InlineData pairs modes 0, 1 and 2
            // with them.
            var screen = Battle.Start(mGame, "3_10", mode: mode, cutscene: CutsceneMode.Post);
            Assert.Equal(script, Flow.Script(screen));
            var credits = screen.CreditsEntityInstance;
            // Recorded inside the callback because the screen, and with it the credits, is gone by
            // the time Watch returns.
            bool rolled = false;
            Assert.True(Flow.Watch(mGame, screen, 200, () =>
            {
                if (credits.Visible && credits.IsFinished) rolled = true;
            }), "The cutscene did not end");
            Assert.True(rolled, "The credits did not roll to their end");
            Assert.IsType<LevelSelectionMenuScreen>(mGame.CurrentScreen);
            // After the credits, the level menu runs with the cutscene mode set back to Pre.
            Assert.Equal(CutsceneMode.Pre, GlobalData.LevelDataManager.CutsceneMode);
        }

        [Fact]
        public void TheDemosEndingOpensTheGamesSiteAndEndsOnTheLevelMenu()
        {
            // No level lists the demo's last cutscene any more: it stands in for 1-1's here.
            var postScripts = GlobalContent.LevelInfo["1_1"].PostScript;
            // The level info is shared content, so the list's first entry is kept and put back in
            // the finally block.
            var before = postScripts[0];
            postScripts[0] = "DemoLevel_6Post";
            try
            {
                var screen = Battle.Start(mGame, "1_1", cutscene: CutsceneMode.Post);
                Assert.Equal("DemoLevel_6Post", Flow.Script(screen));
                bool ended = false;
                // AndroidIntents.Printed returns what was printed while the cutscene was watched;
                // the check looks for the VIEW intent that opens the game's site.
                string printed = AndroidIntents.Printed(() => ended = Flow.Watch(mGame, screen, 60));
                Assert.True(ended, "The cutscene did not end");
                Assert.Contains("android.intent.action.VIEW type= data=http://www.game-site.example", printed);
                Assert.IsType<LevelSelectionMenuScreen>(mGame.CurrentScreen);
            }
            finally
            {
                postScripts[0] = before;
            }
        }
    }
}
