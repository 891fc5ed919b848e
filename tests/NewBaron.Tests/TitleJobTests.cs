/*
 * Tests the title screen on the running game: profile slots and their save files, the main menu's
 * Start, Options and Credits, the news banner, the boat, and going back. The Title helpers reach a
 * fresh title screen, reset the three save files, and click controls found by field name through
 * GameFixture.Field. AndroidIntents captures what is written to the console during an action, so
 * tests can read the intents it printed. The game and its global settings are shared by every
 * test, so each test prepares the saves it relies on, and the options test restores what it
 * changes.
 */
using System;
using System.IO;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Audio;
using FlatRedBall.Input;
using FlatRedBall.IO;
using FlatRedBall.PlatformServices;
using Microsoft.Xna.Framework.Input;
using NewBaron.Data;
using NewBaron.DataTypes;
using NewBaron.Entities.Environments;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Entities.Title;
using NewBaron.Screens;
using Xunit;

namespace NewBaron.Tests
{
    static class Title
    {
        /// <summary>
        /// A new title screen, with its slots loaded from the saves on disk, once its opening
        /// slide has ended and the profile slots take clicks.
        /// </summary>
        public static TitleScreen Reach(GameFixture game)
        {
            var title = game.GoTo<TitleScreen>();
            // The tweener is read through its field name, and RunUntil gives it a limit of 10
            // before the assertion fails.
            Assert.True(game.RunUntil(() => !GameFixture.Field<Tweener>(title, "mVariableStateTweener").Running, 10));
            return title;
        }

        /// <summary>Empties every slot, then saves a profile in the slot if one is given.</summary>
        public static void Saves(PlayerSave save = null)
        {
            // Slots are numbered 0 to 2. File.Delete does nothing for a file that does not exist,
            // so an already empty slot causes no error.
            for (int i = 0; i < 3; i++)
            {
                File.Delete(PlayerSave.GetFileName(i));
            }
            // With no save, all three slots stay empty. The tests set the save's Index to choose
            // which slot it fills.
            save?.Save();
        }

        public static ProfileButton Slot(TitleScreen title, int index)
        {
            // Index 0 is the first slot. The screen's messages count from 1, so slot 0 appears as
            // Save 1 and slot 1 as Save 2.
            return GameFixture.Field<FlatRedBall.Math.PositionedObjectList<ProfileButton>>(title, "ProfileButtonList")[index];
        }

        /// <summary>Clicks a slot and waits for the main menu.</summary>
        public static void ToMainMenu(GameFixture game, TitleScreen title, int slot)
        {
            game.ClickOn(Slot(title, slot));
            Assert.True(game.RunUntil(() => title.CurrentState == TitleScreen.VariableState.MainMenuState, 5));
        }

        public static void ClickMenu(GameFixture game, TitleScreen title, string button)
        {
            var menu = GameFixture.Field<MainMenuButtons>(title, "MainMenuButtonsInstance");
            game.ClickOn(GameFixture.Field<ScrollButton>(menu, button));
        }

        /// <summary>Clicks the middle of the banner's line, which runs right from its left edge.</summary>
        public static void ClickBanner(GameFixture game, InternetLinkText banner)
        {
            // Updating dependencies first makes TextHorizontalCenter and Y reflect where the
            // banner is now, before they become a click position.
            banner.ForceUpdateDependencies();
            game.ClickWorld(banner.TextHorizontalCenter, banner.Y + 10);
        }

        public static void PressKey(GameFixture game, Keys key)
        {
            // The key is held for one frame, then the empty call releases it. The screen sees a
            // single press, and later frames start with no key down.
            InputManager.Keyboard.SetKeysDown(key);
            game.Frames(1);
            InputManager.Keyboard.SetKeysDown();
            game.Frames(1);
        }
    }

    /// <summary>What the Android stand-in prints while an action runs (the intents it would start).</summary>
    static class AndroidIntents
    {
        public static string Printed(Action action)
        {
            if (Activity1.Instance == null)
            {
                // An activity as Android creates it, without OnCreate: the intents need no more
                // (OnCreate starts a second game and the billing connection).
                Activity1.Instance = new Activity1();
            }
            var output = new StringWriter();
            var console = Console.Out;
            // Console output goes to the StringWriter only while the action runs. The finally
            // block puts the old writer back even if the action throws, so later output is not
            // captured.
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }

    /// <summary>
    /// Sharing the Game collection with StartTests means these tests use the same game instance one
    /// after another, which is why each resets the saves it needs.
    /// </summary>
    [Collection("Game")]
    public class TitleJobTests
    {
        readonly GameFixture mGame;

        public TitleJobTests(GameFixture game)
        {
            mGame = game;
        }

        [Fact]
        public void AnEmptySlotCreatesAProfileAndShowsTheMainMenu()
        {
            // With the saves cleared, slot 1 is empty, so clicking it creates a profile whose file
            // and Index of 1 are then checked.
            Title.Saves();
            var title = Title.Reach(mGame);

            Title.ToMainMenu(mGame, title, 1);

            Assert.True(File.Exists(PlayerSave.GetFileName(1)));
            Assert.Equal(1, GlobalData.ProfileManager.PlayerSave.Index);
            Assert.True(GameFixture.Field<MainMenuButtons>(title, "MainMenuButtonsInstance").AbsoluteVisible);
        }

        [Fact]
        public void ASavedSlotLoadsItsProfileAndLastLevel()
        {
            // Slot 2 holds a save with a last played level, and that level becomes the current
            // level once the slot is loaded.
            Title.Saves(new PlayerSave { Index = 2, LastPlayedLevel = "1_3" });
            var title = Title.Reach(mGame);

            Title.ToMainMenu(mGame, title, 2);

            Assert.Equal(2, GlobalData.ProfileManager.PlayerSave.Index);
            Assert.Equal("1_3", GlobalData.LevelDataManager.CurrentLevel.Name);
        }

        [Fact]
        public void AProfileThatFailsToLoadShowsTheErrorPopupWhoseOkDeletesIt()
        {
            // The save names a level that does not exist, so loading it fails and the error popup
            // opens.
            Title.Saves(new PlayerSave { Index = 0, LastPlayedLevel = "NoSuchLevel" });
            var title = Title.Reach(mGame);

            mGame.ClickOn(Title.Slot(title, 0));
            // A fixed number of frames is run instead of waiting on a state, because the screen
            // stays in ProfileSelectState when loading fails.
            mGame.Frames(5);
            var popup = GameFixture.Field<OkCancelWindow>(title, "ErrorMessagePopup");
            Assert.True(popup.AbsoluteVisible);
            Assert.Equal("Save 1 could not be loaded. Delete it?", popup.MessageDisplayText);
            Assert.Equal(TitleScreen.VariableState.ProfileSelectState, title.CurrentState);

            mGame.ClickOn(GameFixture.Field<ScrollButton>(popup, "OkButtonInstance"));
            Assert.False(File.Exists(PlayerSave.GetFileName(0)));
            Assert.False(popup.AbsoluteVisible);
            Assert.Equal("New Profile", Title.Slot(title, 0).DisplayText);
        }

        [Fact]
        public void TheXAsksAndOkDeletesTheProfileWhileCancelKeepsIt()
        {
            Title.Saves(new PlayerSave { Index = 1 });
            var title = Title.Reach(mGame);
            var dialog = GameFixture.Field<OkCancelWindow>(title, "OkCancelWindowInstance");
            var x = GameFixture.Field<GenericButton>(Title.Slot(title, 1), "XButtonGenericButton");

            // The first X click is cancelled and the file must remain. The second is confirmed and
            // the file must be gone, leaving the slot showing New Profile.
            mGame.ClickOn(x);
            Assert.True(dialog.AbsoluteVisible);
            Assert.Equal("Delete Save 2? This cannot be undone.", dialog.MessageDisplayText);
            mGame.ClickOn(GameFixture.Field<ScrollButton>(dialog, "CancelButtonInstance"));
            Assert.False(dialog.AbsoluteVisible);
            Assert.True(File.Exists(PlayerSave.GetFileName(1)));

            mGame.ClickOn(x);
            mGame.ClickOn(GameFixture.Field<ScrollButton>(dialog, "OkButtonInstance"));
            Assert.False(dialog.AbsoluteVisible);
            Assert.False(File.Exists(PlayerSave.GetFileName(1)));
            Assert.Equal("New Profile", Title.Slot(title, 1).DisplayText);
        }

        [Fact]
        public void StartTakesANewPlayerIntoTheFirstLevelsCutscene()
        {
            // With no saves, slot 0 gets a profile that has played nothing, so Start opens level
            // 1_1 in mode 0 with its pre cutscene.
            Title.Saves();
            var title = Title.Reach(mGame);
            Title.ToMainMenu(mGame, title, 0);

            Title.ClickMenu(mGame, title, "StartButton");

            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is GameScreen, 10));
            Assert.Equal(CutsceneMode.Pre, GlobalData.LevelDataManager.CutsceneMode);
            Assert.Equal("1_1", GlobalData.LevelDataManager.CurrentLevel.Name);
            Assert.Equal(0, GlobalData.LevelDataManager.CurrentLevelMode);
        }

        [Fact]
        public void StartTakesAPlayerWhoPlayedTheFirstLevelToTheLevelMenu()
        {
            var save = new PlayerSave { Index = 0 };
            // The profile is filled in before level 1_1 is marked played. With that level played,
            // Start leads to the level menu instead of a cutscene.
            save.AddAdditionalInfoToProfile();
            save.GetLevelStatus("1_1").HasPlayed = true;
            Title.Saves(save);
            var title = Title.Reach(mGame);
            Title.ToMainMenu(mGame, title, 0);

            Title.ClickMenu(mGame, title, "StartButton");

            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is LevelSelectionMenuScreen, 10));
        }

        [Fact]
        public void OptionsTogglesSwitchTheEngineAtOnceBackSavesAndReDownloadMoves()
        {
            var settings = GlobalData.ProfileManager.RuntimeSettings;
            // The three settings are kept here so the finally block can restore them, apply them
            // to the engine and save them. It also resets the static ForceDownload, since both
            // would otherwise carry into later tests.
            var before = (settings.MusicOn, settings.SoundEffectsOn, settings.VibrationOn);
            string file = FileManager.GetUserFolder("global") + "RuntimeSettings.xml";
            try
            {
                Title.Saves();
                var title = Title.Reach(mGame);
                Title.ToMainMenu(mGame, title, 0);
                Title.ClickMenu(mGame, title, "OptionsButton");
                Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.OptionsMenuState, 2));
                var options = GameFixture.Field<OptionsEntity>(title, "OptionsEntityInstance");
                // The settings file is deleted before the toggles, so its absence afterwards shows
                // the toggles change the engine without saving. The Back key then writes the file
                // with all three settings off.
                File.Delete(file);

                mGame.ClickOn(GameFixture.Field<OptionsButton>(options, "MusicOffButton"));
                mGame.ClickOn(GameFixture.Field<OptionsButton>(options, "SoundsOffButton"));
                mGame.ClickOn(GameFixture.Field<OptionsButton>(options, "VibrationOffButton"));
                Assert.False(AudioManager.AreSongsEnabled);
                Assert.False(AudioManager.AreSoundEffectsEnabled);
                Assert.False(VibrateMotor.IsEnabled);
                Assert.False(File.Exists(file));

                Title.PressKey(mGame, Keys.Back);
                Assert.Equal(TitleScreen.VariableState.MainMenuState, title.CurrentState);
                var saved = FileManager.XmlDeserialize<RuntimeSettings>(file);
                Assert.False(saved.MusicOn || saved.SoundEffectsOn || saved.VibrationOn);

                Title.ClickMenu(mGame, title, "OptionsButton");
                Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.OptionsMenuState, 2));
                // The download content button belongs to the title screen, and it opens the
                // download screen with ForceDownload set.
                mGame.ClickOn(GameFixture.Field<ScrollButton>(title, "DownloadContentButton"));
                Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is DownloadContentScreen, 5));
                Assert.True(DownloadContentScreen.ForceDownload);
            }
            finally
            {
                (settings.MusicOn, settings.SoundEffectsOn, settings.VibrationOn) = before;
                settings.ApplyToEngine();
                settings.Save();
                DownloadContentScreen.ForceDownload = false;
            }
        }

        [Fact]
        public void CreditsRollAndContactUsSendsTheFeedbackMail()
        {
            Title.Saves();
            var title = Title.Reach(mGame);
            Title.ToMainMenu(mGame, title, 0);
            Title.ClickMenu(mGame, title, "CreditsButton");
            Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.CreditsState, 2));

            var credits = GameFixture.Field<CreditsEntity>(title, "CreditsEntityInstance");
            var firstCategory = GameFixture.Field<FlatRedBall.Math.PositionedObjectList<CreditsCategory>>(credits, "CreditsCategoryList")[0];
            float startY = firstCategory.RelativeY;
            // Over 30 frames, the first category's RelativeY is expected to grow by 40, about 1.33
            // a frame, compared to one decimal place.
            mGame.Frames(30);
            Assert.Equal(startY + 40, firstCategory.RelativeY, 1);

            // Contact us is checked through the send intent it prints: a mail message type plus an
            // email extra.
            string printed = AndroidIntents.Printed(() =>
                mGame.ClickOn(GameFixture.Field<ContactUsButton>(title, "ContactUsButtonInstance")));
            Assert.Contains("android.intent.action.SEND type=message/rfc822", printed);
            Assert.Contains("android.intent.extra.EMAIL=feedback@studio.example", printed);
        }

        [Fact]
        public void WithNothingServingTheBannerShowsTheFailureTextAndALinkOpensInTheBrowser()
        {
            var title = Title.Reach(mGame);
            var banner = GameFixture.Field<InternetLinkText>(title, "InternetLinkTextInstance");
            // The banner is asked for at this machine's address, in real time.
            var started = System.Diagnostics.Stopwatch.StartNew();
            while (banner.DisplayText != "Could not contact the FlatRedBall Server" && started.Elapsed.TotalSeconds < 30) mGame.Frames(1);
            Assert.Equal("Could not contact the FlatRedBall Server", banner.DisplayText);
            // Until a banner answer arrives there is no link, so clicking the banner prints no
            // intent.
            Assert.Empty(AndroidIntents.Printed(() => Title.ClickBanner(mGame, banner)));

            // What the banner server's answer would give: the text, then the link.
            title.HandleDownloadCompletion("New levels!\nhttps://baron.example/news");
            // The answer is split at its newline. The first line becomes the banner text, and the
            // second becomes the link that the VIEW intent opens.
            Assert.Equal("New levels!", banner.DisplayText);
            string printed = AndroidIntents.Printed(() => Title.ClickBanner(mGame, banner));
            Assert.Contains("android.intent.action.VIEW type= data=https://baron.example/news", printed);
        }

        [Fact]
        public void TheSixthClickOnTheBoatStartsTheBackerPrompt()
        {
            var title = Title.Reach(mGame);
            var boat = GameFixture.Field<Boat>(title, "BoatInstance");

            // The top of the boat: the banner's line covers its bottom.
            boat.ForceUpdateDependencies();
            // Clicks one to five each raise boatClicks by one, so after click i the count equals
            // i.
            for (int i = 1; i <= 5; i++)
            {
                mGame.ClickWorld(boat.X, boat.Y + 20);
                Assert.Equal(i, GameFixture.Field<int>(title, "boatClicks"));
            }
            // The sixth click resets the count to 0. The Space press after it has no assertion, so
            // it only has to run without throwing.
            mGame.ClickWorld(boat.X, boat.Y + 20);
            Assert.Equal(0, GameFixture.Field<int>(title, "boatClicks"));
            // Space calls the same prompt, which Android alone shows.
            Title.PressKey(mGame, Keys.Space);
        }

        [Fact]
        public void BackLeadsFromOptionsAndCreditsToTheMainMenuAndFromThereToTheSlots()
        {
            Title.Saves();
            var title = Title.Reach(mGame);
            Title.ToMainMenu(mGame, title, 0);
            var backButton = GameFixture.Field<BackButton>(title, "BackButtonInstance");

            Title.ClickMenu(mGame, title, "OptionsButton");
            Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.OptionsMenuState, 2));
            // Options is left with the on-screen back button and Credits with the Back key. The
            // back button on the main menu then returns to the slots.
            mGame.ClickOn(backButton);
            Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.MainMenuState, 2));

            Title.ClickMenu(mGame, title, "CreditsButton");
            Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.CreditsState, 2));
            Title.PressKey(mGame, Keys.Back);
            // This is checked at once without waiting, because the two frames inside PressKey are
            // enough for the main menu state to be set.
            Assert.Equal(TitleScreen.VariableState.MainMenuState, title.CurrentState);

            mGame.ClickOn(backButton);
            Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.ProfileSelectState, 3));
            Assert.True(Title.Slot(title, 0).AbsoluteVisible);
        }
    }
}
