/*
 * Drives the level selection menu, room filling and the purchase popup by simulated clicks, drags
 * and frame steps, then checks screens, profile state and global level data. The LevelMenu helpers
 * build a profile in slot 0 and make it current, set the global level data the menu reads as it
 * starts, move to a screen, and wait for it to run and its camera to settle. They read private
 * members by name through GameFixture.Field, and turn world positions into screen pixels for
 * clicks and drags. The tests share the "Game" fixture, so each one sets up its own profile first,
 * and any test that changes a global flag sets it back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Gui;
using FlatRedBall.Math;
using NewBaron.Data;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.LevelSelection;
using NewBaron.Entities.Overworld;
using NewBaron.Entities.RoomFilling;
using NewBaron.Entities.Title;
using NewBaron.Purchasing;
using NewBaron.Screens;
using Xunit;

namespace NewBaron.Tests
{
    /// <summary>The level menu's parts and the steps a player takes on it and on room filling.</summary>
    static class LevelMenu
    {
        /// <summary>
        /// Reads a member by its declared name through GameFixture.Field, so renaming that member
        /// on the game side breaks a test only when it runs, not when it builds.
        /// </summary>
        public static T F<T>(object owner, string name) => GameFixture.Field<T>(owner, name);

        /// <summary>
        /// A new profile in slot 0, made current and saved, with the story of the given levels
        /// won (and so played).
        /// </summary>
        public static PlayerSave Profile(params string[] storyWon)
        {
            var save = new PlayerSave();
            save.AddAdditionalInfoToProfile();
            // Slot 0 is the slot the tests later read back with PlayerSave.Load(0) and
            // PlayerSave.GetFileName(0).
            save.Index = 0;
            foreach (var name in storyWon)
            {
                var status = save.GetLevelStatus(name);
                status.HasPlayed = true;
                // Index 0 of ModesCompleted is the story mode; the tests set index 1 for silver,
                // and the known-units strip reports 2 for gold.
                status.ModesCompleted[0] = true;
            }
            // With no levels given this is null. For ("1_1", "1_2", "1_3") it is "1_3", which the
            // title test expects to find selected.
            save.LastPlayedLevel = storyWon.LastOrDefault();
            // The profile is made current before it is saved, so the next screen to start reads
            // this one and not the previous test's profile.
            GlobalData.ProfileManager.PlayerSave = save;
            save.Save();
            return save;
        }

        /// <summary>
        /// The first ten names in order. The tests treat them as world 1's list, which must equal
        /// what the menu shows after World1 is clicked.
        /// </summary>
        public static string[] World1 => LevelInfo.OrderedList.Take(10).ToArray();

        /// <summary>The menu, moved to as the screens move to it, once the camera has slid in.</summary>
        public static LevelSelectionMenuScreen Enter(GameFixture game, string currentLevel, int mode = 0, string levelToMoveTo = null)
        {
            // These three values are read by the menu as it starts, so they have to be set before
            // MoveToScreen. A LevelToMoveTo of "next" makes the menu select the following level
            // and clear the value.
            GlobalData.LevelDataManager.CurrentLevel = GlobalContent.LevelInfo[currentLevel];
            GlobalData.LevelDataManager.CurrentLevelMode = mode;
            GlobalData.LevelDataManager.LevelToMoveTo = levelToMoveTo;
            var old = game.CurrentScreen;
            old.MoveToScreen(typeof(LevelSelectionMenuScreen));
            // A new screen that has run at least one activity call counts as arrived; the test
            // fails if that takes longer than 10 seconds.
            Assert.True(game.RunUntil(() => game.CurrentScreen != old && game.CurrentScreen.ActivityCallCount > 0, 10));
            return Settled(game);
        }

        public static LevelSelectionMenuScreen Settled(GameFixture game)
        {
            var menu = (LevelSelectionMenuScreen)game.CurrentScreen;
            // A camera X of 0 is taken to mean it has slid in. The level list must also be filled
            // before anything is clicked, and the 10 extra frames let the items reach their
            // places.
            Assert.True(game.RunUntil(() => Camera.Main.X == 0 && Levels(menu).Count != 0, 5));
            game.Frames(10);
            return menu;
        }

        public static PositionedObjectList<LevelSelectItem> Levels(LevelSelectionMenuScreen menu)
        {
            return F<PositionedObjectList<LevelSelectItem>>(menu, "LevelSelectItemList");
        }

        public static string[] LevelNames(LevelSelectionMenuScreen menu)
        {
            return Levels(menu).Select(item => item.LevelInfo.Name).ToArray();
        }

        public static string Selected(LevelSelectionMenuScreen menu)
        {
            // Single throws if no item, or more than one, is in the Selected state, so this also
            // checks that exactly one level is selected.
            return Levels(menu).Single(item => item.CurrentSelectedCategoryState == LevelSelectItem.SelectedCategory.Selected).LevelInfo.Name;
        }

        public static void ClickLevel(GameFixture game, LevelSelectionMenuScreen menu, string name)
        {
            // Single throws if the name is not in the list, for example a level the profile has
            // not reached yet.
            game.ClickOn(Levels(menu).Single(item => item.LevelInfo.Name == name));
            game.Frames(10);
        }

        /// <summary>Clicks a world and waits for its list to fade in.</summary>
        public static void ClickWorld(GameFixture game, LevelSelectionMenuScreen menu, string world)
        {
            game.ClickOn(F<WorldListItem>(menu, world));
            // Twenty-five frames give the world's list time to fade in before its items are
            // clicked.
            game.Frames(25);
        }

        public static DifficultySelectItem Mode(LevelSelectionMenuScreen menu, string mode)
        {
            return F<DifficultySelectItem>(menu, mode);
        }

        public static void Play(GameFixture game, LevelSelectionMenuScreen menu)
        {
            game.ClickOn(F<StartButton>(menu, "PlayButton"));
            // Only two frames pass here. Callers wait for the next screen with Reach, or look at
            // the purchase popup straight after.
            game.Frames(2);
        }

        /// <summary>The units the known-units strip shows; a unit not yet met shows as null.</summary>
        public static string[] KnownUnits(LevelSelectionMenuScreen menu)
        {
            var known = F<KnownUnitsScrollEntity>(menu, "KnownUnitsScrollEntityInstance");
            // An icon with no EnemyInfo yields null, and a test compares the result with nulls in
            // the places of units not yet met.
            return F<PositionedObjectList<IconFrame>>(known, "IconList").Select(icon => icon.EnemyInfo?.Name).ToArray();
        }

        /// <summary>The next screen, a new one of the type, once it runs.</summary>
        public static T Reach<T>(GameFixture game) where T : FlatRedBall.Screens.Screen
        {
            var old = game.CurrentScreen;
            // Fails with the name of the screen that was never left, then checks that the screen
            // arrived at is of the expected type.
            Assert.True(game.RunUntil(() => game.CurrentScreen != old && game.CurrentScreen.ActivityCallCount > 0, 10), "Did not leave " + old.GetType().Name);
            Assert.IsType<T>(game.CurrentScreen);
            return (T)game.CurrentScreen;
        }

        /// <summary>The campaign not bought, as the billing stand-in answers.</summary>
        public static void Unpaid()
        {
            // Only the runtime flag is changed; nothing is saved here.
            GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased = false;
        }

        /// <summary>Paid for the length of a test: set here, as a purchase would, and taken back after.</summary>
        public static void WhilePaid(Action action)
        {
            // The flag is cleared in finally, so a failed assertion inside still leaves the next
            // test unpaid.
            GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased = true;
            try
            {
                action();
            }
            finally
            {
                GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased = false;
            }
        }

        /// <summary>Room filling, once its camera has slid in and its list takes touches.</summary>
        public static RoomFillingScreen ReachRoomFilling(GameFixture game)
        {
            var room = Reach<RoomFillingScreen>(game);
            // Room filling has no list check like Settled; the test waits only for the camera,
            // then 10 frames so the list takes drags.
            Assert.True(game.RunUntil(() => Camera.Main.X == 0, 5));
            game.Frames(10);
            return room;
        }

        public static PositionedObjectList<IconFrame> ListIcons(RoomFillingScreen room)
        {
            return F<PositionedObjectList<IconFrame>>(room, "ListIconFrameList");
        }

        public static IconFrame ListIcon(RoomFillingScreen room, string key)
        {
            // Matches a unit's name or, for ability icons, the ability's name. Single throws if
            // the key is missing or appears more than once.
            return ListIcons(room).Single(icon => (icon.EnemyInfo?.Name ?? icon.AbilityInfo?.Name) == key);
        }

        public static PositionedObjectList<IconFrame> Rooms(RoomFillingScreen room, int frame)
        {
            // Frame index is the building's position in the selection list. The tests use 0 for
            // the barracks, 1 for the building whose rooms are stored under "Armory", and 2 for
            // the den.
            return F<PositionedObjectList<IconFrame>>(room.BuildMenuSelectionFrameList[frame], "mIconFrameList");
        }

        public static string[] Contents(string building)
        {
            // One entry per room, with null for an empty room; the tests see four entries per
            // building.
            return GlobalData.InGameData.SelectedUnitsAndAbilities[building];
        }

        static (int, int) ScreenPoint(PositionedObject target)
        {
            // Updates the object's absolute position from its parent first, so an attached icon is
            // not read at a stale position.
            target.ForceUpdateDependencies();
            var camera = Camera.Main;
            var destination = camera.DestinationRectangle;
            // Camera offset scaled from world units to pixels. With a left of 0, a width of 800,
            // an orthogonal width of 400, the camera at X 0 and the target at X 100, this gives
            // 400 + 100 * 2 = 600.
            float screenX = destination.Left + destination.Width / 2f + (target.X - camera.X) * destination.Width / camera.OrthogonalWidth;
            // Subtracted because world Y grows upward while screen Y grows downward. With a height
            // of 480, an orthogonal height of 240 and the target 60 above the camera, this gives
            // 240 - 120 = 120.
            float screenY = destination.Top + destination.Height / 2f - (target.Y - camera.Y) * destination.Height / camera.OrthogonalHeight;
            return ((int)Math.Round(screenX), (int)Math.Round(screenY));
        }

        /// <summary>Pushes on one object, moves the cursor over a few frames onto another and lets go.</summary>
        public static void Drag(GameFixture game, PositionedObject from, PositionedObject to)
        {
            var (x0, y0) = ScreenPoint(from);
            var (x1, y1) = ScreenPoint(to);
            // The press is set at the source and held for one frame, so the drag starts on that
            // object before the cursor moves.
            GuiManager.Cursor.SetState(x0, y0, true);
            game.Frames(1);
            for (int i = 1; i <= 5; i++)
            {
                // Integer steps of a fifth: from x 100 to 300 the cursor visits 140, 180, 220, 260
                // and 300, so the last step lands exactly on the target.
                GuiManager.Cursor.SetState(x0 + (x1 - x0) * i / 5, y0 + (y1 - y0) * i / 5, true);
                game.Frames(1);
            }
            // Releasing on the target, then two frames, lets the drop be handled before the caller
            // checks the rooms.
            GuiManager.Cursor.SetState(x1, y1, false);
            game.Frames(2);
        }

        /// <summary>
        /// A dialog waiting for clicks: clicks on it, page after page, until it is gone, and lets
        /// the script go on.
        /// </summary>
        public static void Dismiss(GameFixture game, DialogBox dialog)
        {
            // A persistent dialog waits for an action, not a click, so only a non-persistent one
            // is waited for here, for up to 5 seconds.
            Assert.True(game.RunUntil(() => dialog.Visible && !dialog.IsPersistent, 5), "No dialog to dismiss");
            // The id is kept so that a different dialog appearing straight after counts as this
            // one being gone.
            string id = dialog.IdForMessages;
            // At most 10 clicks, three frames apart; a dialog with more pages than that fails the
            // assertion below.
            for (int i = 0; i < 10 && dialog.Visible && !dialog.IsPersistent && dialog.IdForMessages == id; i++)
            {
                game.ClickOn(dialog);
                game.Frames(3);
            }
            Assert.False(dialog.Visible && !dialog.IsPersistent && dialog.IdForMessages == id, "The dialog stayed");
            // The extra frames let the script move past the dialog before the caller goes on.
            game.Frames(3);
        }
    }

    /// <summary>
    /// xUnit runs classes in the same collection one at a time, so these tests never share the game
    /// fixture at the same moment.
    /// </summary>
    [Collection("Game")]
    public class LevelMenuJobTests
    {
        readonly GameFixture mGame;

        public LevelMenuJobTests(GameFixture game)
        {
            mGame = game;
        }

        [Fact]
        public void EnteringFromTheTitleListsTheLevelsTheProfileHasReachedAndGivesBackersTheirUnits()
        {
            LevelMenu.Profile("1_1", "1_2", "1_3");
            // With no level to move to, the menu falls back to the profile's last played level,
            // which is "1_3" here.
            GlobalData.LevelDataManager.LevelToMoveTo = null;
            var settings = GlobalData.ProfileManager.RuntimeSettings;
            settings.IsKickstarterUnitBacker = true;
            try
            {
                var old = mGame.CurrentScreen;
                old.MoveToScreen(typeof(TitleScreen));
                Assert.True(mGame.RunUntil(() => mGame.CurrentScreen != old && mGame.CurrentScreen.ActivityCallCount > 0, 10));
                var title = (TitleScreen)mGame.CurrentScreen;
                // The profile buttons are clicked only after the title's state tween has stopped,
                // so they are in their final places.
                Assert.True(mGame.RunUntil(() => !LevelMenu.F<Tweener>(title, "mVariableStateTweener").Running, 10));
                mGame.ClickOn(LevelMenu.F<PositionedObjectList<ProfileButton>>(title, "ProfileButtonList")[0]);
                Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.MainMenuState, 5));
                mGame.ClickOn(LevelMenu.F<ScrollButton>(LevelMenu.F<MainMenuButtons>(title, "MainMenuButtonsInstance"), "StartButton"));
                LevelMenu.Reach<LevelSelectionMenuScreen>(mGame);
                var menu = LevelMenu.Settled(mGame);

                // Listed up to the first level whose story is not won; the last played is selected.
                Assert.Equal(new[] { "1_1", "1_2", "1_3", "1_4" }, LevelMenu.LevelNames(menu));
                Assert.Equal("1_3", LevelMenu.Selected(menu));
                Assert.True(LevelMenu.F<WorldListItem>(menu, "World1").Visible);
                Assert.False(LevelMenu.F<WorldListItem>(menu, "World2").Visible);
                Assert.False(LevelMenu.F<WorldListItem>(menu, "World3").Visible);
                // Loads slot 0 from disk, so this checks that the unlock granted to backers was
                // saved, not only kept in memory.
                Assert.True(PlayerSave.Load(0).GetCreepUnlockStatusFor("Robofox").UnlockedThroughScript);
            }
            finally
            {
                // The backer flag is cleared even if an assertion fails, so later tests start
                // without it.
                settings.IsKickstarterUnitBacker = false;
            }
        }

        [Fact]
        public void AfterAWinTheNextLevelIsSelectedAndAPendingTutorialWalksToWorld1Silver()
        {
            // As the battle leaves it after a first win of 2-1, whose script asks for After2_1.
            var save = LevelMenu.Profile(LevelMenu.World1.Concat(new[] { "2_1" }).ToArray());
            save.GetLevelStatus("1_1").ModesCompleted[1] = true;
            save.LevelSelectionScreenTutorial = "After2_1";
            // Story mode, with "next" as the level to move to, as a first win leaves it.
            var menu = LevelMenu.Enter(mGame, "2_1", 0, "next");

            Assert.Equal(new[] { "2_1", "2_2" }, LevelMenu.LevelNames(menu));
            Assert.Equal("2_2", LevelMenu.Selected(menu));
            Assert.Equal("2_2", GlobalData.LevelDataManager.CurrentLevel.Name);
            // Both values are used up by the menu on entry, so a later entry does not repeat the
            // move or the tutorial.
            Assert.Null(GlobalData.LevelDataManager.LevelToMoveTo);
            Assert.Null(save.LevelSelectionScreenTutorial);

            LevelMenu.Dismiss(mGame, menu.DialogBoxInstance);
            // After the first dialog a persistent one stays up with the arrow, waiting for the
            // player to act rather than click.
            Assert.True(mGame.RunUntil(() => menu.TutorialArrowInstance.Visible && menu.DialogBoxInstance.IsPersistent, 5));
            LevelMenu.ClickWorld(mGame, menu, "World1");
            Assert.Equal("1_1", LevelMenu.Selected(menu));
            Assert.True(LevelMenu.Mode(menu, "Silver").Visible);
            mGame.ClickOn(LevelMenu.Mode(menu, "Silver"));
            mGame.Frames(10);
            Assert.False(menu.TutorialArrowInstance.Visible);
            LevelMenu.Dismiss(mGame, menu.DialogBoxInstance);
            // The silver tutorial is recorded once the second dialog is dismissed, not as soon as
            // silver is chosen.
            Assert.True(mGame.RunUntil(() => save.HasStateEverBeenEnabled(PlayerSave.ViewedSilverTutorial), 5));
            Assert.False(menu.DialogBoxInstance.Visible);
        }

        [Fact]
        public void ChoosingAWorldAndALevelShowsItsPreviewAndTheUnitsMetIn()
        {
            var units = GlobalContent.LevelInfo["1_3"].UnitsInLevel;
            var save = LevelMenu.Profile(LevelMenu.World1.Concat(new[] { "2_1" }).ToArray());
            // Only the level's first unit is marked known, so every other place in the strip
            // should show as null.
            save.GetCreepUnlockStatusFor(units[0]).UnlockedThroughScript = true;
            save.Save();
            var menu = LevelMenu.Enter(mGame, "2_1");
            var preview = LevelMenu.F<LevelPreview>(menu, "LevelPreviewInstance");
            Assert.Equal("2_1", preview.LevelInfo.Name);

            LevelMenu.ClickWorld(mGame, menu, "World1");
            Assert.Equal(LevelMenu.World1, LevelMenu.LevelNames(menu));
            // Switching to a world selects its first level.
            Assert.Equal("1_1", LevelMenu.Selected(menu));

            LevelMenu.ClickLevel(mGame, menu, "1_3");
            Assert.Equal("1_3", LevelMenu.Selected(menu));
            Assert.Equal("1_3", preview.LevelInfo.Name);
            // The story's first unit is known; the others are not met yet and show a question mark.
            Assert.Equal(units.Select((unit, i) => i == 0 ? unit : null), LevelMenu.KnownUnits(menu));
        }

        [Fact]
        public void SilverAndGoldAreOfferedOnlyAsTheProfileHasEarnedThem()
        {
            var save = LevelMenu.Profile(LevelMenu.World1);
            // Silver is won on 1-1 and 1-2, so what is offered depends on the checks below.
            save.GetLevelStatus("1_1").ModesCompleted[1] = true;
            save.GetLevelStatus("1_2").ModesCompleted[1] = true;
            save.Save();
            var menu = LevelMenu.Enter(mGame, "1_1");
            var story = LevelMenu.Mode(menu, "Story");
            var silver = LevelMenu.Mode(menu, "Silver");
            var gold = LevelMenu.Mode(menu, "Gold");

            // 1-1: silver won, nothing before it, so gold too.
            Assert.True(story.Visible && silver.Visible && gold.Visible);
            mGame.ClickOn(gold);
            mGame.Frames(10);
            // The gold choice passes mode 2 to the known-units strip.
            Assert.Equal(2, LevelMenu.F<KnownUnitsScrollEntity>(menu, "KnownUnitsScrollEntityInstance").GameMode);

            // 1-2: silver won, but not 1-1's gold: gold goes, and the choice falls back to silver.
            LevelMenu.ClickLevel(mGame, menu, "1_2");
            Assert.True(silver.Visible);
            Assert.False(gold.Visible);
            Assert.Equal(DifficultySelectItem.SelectedCategory.Selected, silver.CurrentSelectedCategoryState);

            // 1-3: its story is won, but 1-2's silver is the last won: silver only; 1-4: neither.
            LevelMenu.ClickLevel(mGame, menu, "1_3");
            Assert.True(silver.Visible);
            LevelMenu.ClickLevel(mGame, menu, "1_4");
            Assert.False(silver.Visible);
            Assert.False(gold.Visible);
            Assert.Equal(DifficultySelectItem.SelectedCategory.Selected, story.CurrentSelectedCategoryState);
        }

        [Fact]
        public void TheEncyclopediaOpensOnTheCreepsShowsAKnownOneAndBackClosesIt()
        {
            var save = LevelMenu.Profile(LevelMenu.World1);
            save.GetCreepUnlockStatusFor("MoaiGuyWhite").NumberOfKills = 15;
            save.Save();
            // Unpaid, so a Play that got through would bring up the purchase popup, which is
            // checked to stay hidden.
            LevelMenu.Unpaid();
            var menu = LevelMenu.Enter(mGame, "1_4");
            var popup = LevelMenu.F<EnemyEncyclopediaPopup>(menu, "EnemyEncyclopediaPopupInstance");

            mGame.ClickOn(LevelMenu.F<EncyclopediaButton>(menu, "EncyclopediaButtonInstance"));
            Assert.True(mGame.RunUntil(() => popup.CurrentState == EnemyEncyclopediaPopup.VariableState.LeftSide, 2));
            var entries = LevelMenu.F<PositionedObjectList<EncyclopediaIndexEntry>>(popup, "IndexEntryList");
            // The index lists every playable enemy, known or not.
            Assert.Equal(GlobalContent.EnemyInfo.Values.Count(info => !info.IsNotPlayable), entries.Count);
            var moai = entries.Single(entry => entry.EnemyInfo.Name == "MoaiGuyWhite");
            Assert.False(moai.ShowQuestionMark);
            Assert.True(entries.Single(entry => entry.EnemyInfo.Name == "MoaiGuyBlue").ShowQuestionMark);

            mGame.ClickOn(moai);
            Assert.True(mGame.RunUntil(() => popup.CurrentState == EnemyEncyclopediaPopup.VariableState.RightSide, 2));
            Assert.Equal("MoaiGuyWhite", popup.EnemyInfo.Name);

            // The menu behind takes no clicks while it is open.
            LevelMenu.ClickLevel(mGame, menu, "1_2");
            LevelMenu.Play(mGame, menu);
            Assert.Equal("1_4", LevelMenu.Selected(menu));
            Assert.False(LevelMenu.F<BuyThisGamePopup>(menu, "BuyThisGamePopupInstance").Visible);

            var back = LevelMenu.F<BackButton>(menu, "BackButtonInstance");
            // The first Back returns from an entry to the index; the second closes the popup.
            mGame.ClickOn(back);
            Assert.True(mGame.RunUntil(() => popup.CurrentState == EnemyEncyclopediaPopup.VariableState.LeftSide, 2));
            mGame.ClickOn(back);
            Assert.True(mGame.RunUntil(() => !popup.Visible, 2));
            mGame.Frames(30);
            // Back closed only the popup; the menu is still the current screen.
            Assert.Same(menu, mGame.CurrentScreen);
        }

        [Fact]
        public void PlayUnpaidOffersThePurchaseAndPaidStartsTheLevelInItsPreCutscene()
        {
            LevelMenu.Profile("1_1");
            LevelMenu.Unpaid();
            var menu = LevelMenu.Enter(mGame, "1_1");
            var buy = LevelMenu.F<BuyThisGamePopup>(menu, "BuyThisGamePopupInstance");

            LevelMenu.Play(mGame, menu);
            Assert.True(buy.Visible);
            // Sixty frames pass to show that the purchase popup does not go on to another screen.
            mGame.Frames(60);
            Assert.Same(menu, mGame.CurrentScreen);
            mGame.ClickOn(LevelMenu.F<GenericButton>(buy, "CloseButton"));
            mGame.Frames(2);
            Assert.False(buy.Visible);

            LevelMenu.WhilePaid(() =>
            {
                // Set to Gameplay first, so the Pre check below shows that Play itself set the
                // cutscene mode.
                GlobalData.LevelDataManager.CutsceneMode = CutsceneMode.Gameplay;
                LevelMenu.Play(mGame, menu);
                // 1-1's story skips room filling.
                LevelMenu.Reach<GameScreen>(mGame);
                Assert.Equal(CutsceneMode.Pre, GlobalData.LevelDataManager.CutsceneMode);
                Assert.Equal("1_1", GlobalData.LevelDataManager.CurrentLevel.Name);
                Assert.Equal(0, GlobalData.LevelDataManager.CurrentLevelMode);
            });
        }

        [Fact]
        public void BuyingReachesTheStoreAndAPurchaseUnlocksPlay()
        {
            // The billing set-up Activity1.OnCreate runs before the game, without starting a second game.
            var instance = Activity1.Instance;
            var connection = Activity1.mServiceConnection;
            var activity = new Activity1();
            Activity1.Instance = activity;
            // Invoked by reflection because the method is private. GetMethod returns null if it is
            // renamed, and the call then throws.
            typeof(Activity1).GetMethod("InitializeInAppBillingServices", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(activity, null);
            try
            {
                LevelMenu.Profile(LevelMenu.World1);
                LevelMenu.Unpaid();
                var menu = LevelMenu.Enter(mGame, "1_4");
                var buy = LevelMenu.F<BuyThisGamePopup>(menu, "BuyThisGamePopupInstance");
                LevelMenu.Play(mGame, menu);
                Assert.True(buy.Visible);

                // The store stand-in sells nothing.
                mGame.ClickOn(LevelMenu.F<ScrollButton>(buy, "BuyButton"));
                // After thirty frames the popup is still up and the flag is still unset.
                mGame.Frames(30);
                Assert.True(buy.Visible);
                Assert.False(GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased);

                // The store reports a purchase, as Google Play would after its dialog.
                Activity1.mServiceConnection.BillingHandler.RecordPurchase(LevelMenu.F<string>(activity, "mMainCampaignPurchased"));
                Assert.True(GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased);
                // LoadOrCreateNew reads the stored settings, so this shows the purchase was saved
                // as well as set in memory.
                Assert.True(RuntimeSettings.LoadOrCreateNew().IsCampaignPurchased);

                mGame.ClickOn(LevelMenu.F<GenericButton>(buy, "CloseButton"));
                mGame.Frames(2);
                Assert.False(buy.Visible);
                LevelMenu.Play(mGame, menu);
                // 1-4 goes through room filling, while 1-1's story goes straight to the battle.
                LevelMenu.Reach<RoomFillingScreen>(mGame);
            }
            finally
            {
                // Cleared and saved, so the stored settings read by later tests are unpaid too.
                GlobalData.ProfileManager.RuntimeSettings.IsCampaignPurchased = false;
                GlobalData.ProfileManager.RuntimeSettings.Save();
                Activity1.Instance = instance;
                Activity1.mServiceConnection = connection;
            }
        }

        [Fact]
        public void RoomFillingRunsTheHatcheryTutorialFillsTheRoomsAndStartsTheBattle()
        {
            var save = LevelMenu.Profile(LevelMenu.World1);
            foreach (var unit in new[] { "MoaiGuyWhite", "MoaiGuyBlue", "MoaiGuyBlack", "MoaiGuyRed", "MoaiGuyGreen", "SlugGreen" })
            {
                // Twenty kills each, as Levels.ProfileBefore also sets, puts these units in the
                // room filling list.
                save.GetCreepUnlockStatusFor(unit).NumberOfKills = 20;
            }
            save.UnlockedAbilities.Add("DirectDamageSpell");
            save.Save();
            LevelMenu.WhilePaid(() =>
            {
                var menu = LevelMenu.Enter(mGame, "2_1");
                LevelMenu.Play(mGame, menu);
                var room = LevelMenu.ReachRoomFilling(mGame);
                var frames = room.BuildMenuSelectionFrameList;
                var dialog = room.DialogBoxInstance;

                // Level2_1Roomfilling: the den stays locked, the hatchery is revealed, and the player
                // is walked through switching to it and putting a slug in its rooms.
                Assert.False(frames[2].Visible);
                // Each dialog must appear within 5 seconds, in this order, before it is dismissed.
                foreach (var id in new[] { "intro", "revealHatchery", "procreate" })
                {
                    Assert.True(mGame.RunUntil(() => dialog.Visible && dialog.IdForMessages == id, 5));
                    LevelMenu.Dismiss(mGame, dialog);
                }
                // The persistent dialog waits for the player to switch to the hatchery.
                Assert.True(mGame.RunUntil(() => dialog.Visible && dialog.IsPersistent, 5));
                mGame.ClickOn(frames[1]);
                mGame.Frames(5);
                // During the tutorial the hatchery's list holds the slug and nothing else.
                Assert.Equal("SlugGreen", LevelMenu.ListIcons(room).Single().EnemyInfo.Name);
                Assert.True(mGame.RunUntil(() => !frames[0].Visible, 5));
                LevelMenu.Drag(mGame, LevelMenu.ListIcon(room, "SlugGreen"), LevelMenu.Rooms(room, 1)[0]);
                // Rooms of frame 1 are stored under the "Armory" key.
                Assert.Equal(new[] { "SlugGreen", null, null, null }, LevelMenu.Contents("Armory"));
                Assert.True(mGame.RunUntil(() => dialog.Visible && dialog.IdForMessages == "ending", 5));
                LevelMenu.Dismiss(mGame, dialog);
                // The tutorial is recorded once its ending dialog is dismissed.
                Assert.True(save.HasStateEverBeenEnabled(PlayerSave.ViewedHatcheryTutorial));

                // Four rooms: the fifth unit stays out.
                Assert.True(frames[0].Visible);
                mGame.ClickOn(frames[0]);
                mGame.Frames(5);
                foreach (var unit in new[] { "MoaiGuyWhite", "MoaiGuyBlue", "MoaiGuyBlack", "MoaiGuyRed", "MoaiGuyGreen" })
                {
                    // Each drop lands on room 0, yet the units fill rooms in order, so a drop goes
                    // to the first free room. The fifth has no room left and is marked
                    // Unavailable.
                    LevelMenu.Drag(mGame, LevelMenu.ListIcon(room, unit), LevelMenu.Rooms(room, 0)[0]);
                }
                Assert.Equal(new[] { "MoaiGuyWhite", "MoaiGuyBlue", "MoaiGuyBlack", "MoaiGuyRed" }, LevelMenu.Contents("Barracks"));
                Assert.Equal(IconFrame.VariableState.Unavailable, LevelMenu.ListIcon(room, "MoaiGuyGreen").CurrentState);

                // One dragged out of its room leaves; an ability takes its place.
                LevelMenu.Drag(mGame, LevelMenu.Rooms(room, 0)[1], LevelMenu.ListIcon(room, "MoaiGuyWhite"));
                Assert.Equal(new[] { "MoaiGuyWhite", "MoaiGuyBlack", "MoaiGuyRed", null }, LevelMenu.Contents("Barracks"));
                mGame.ClickOn(LevelMenu.F<EncyclopediaTab>(room, "AbilityTab"));
                mGame.Frames(3);
                Assert.Equal(RoomFillingScreen.Tab.Ability, room.CurrentTabState);
                // The spell is dropped on room 0 but takes the free last room.
                LevelMenu.Drag(mGame, LevelMenu.ListIcon(room, "DirectDamageSpell"), LevelMenu.Rooms(room, 0)[0]);
                Assert.Equal(new[] { "MoaiGuyWhite", "MoaiGuyBlack", "MoaiGuyRed", "DirectDamageSpell" }, LevelMenu.Contents("Barracks"));

                // The locked den cannot be chosen, so its rooms take nothing.
                mGame.ClickOn(frames[2]);
                mGame.Frames(3);
                // Clicking the locked den keeps the barracks selected and leaves the ability tab
                // open.
                Assert.Equal(BuildMenuSelectionFrame.VariableState.RA_Selected, frames[0].CurrentState);
                Assert.Equal(RoomFillingScreen.Tab.Ability, room.CurrentTabState);

                mGame.ClickOn(LevelMenu.F<StartButton>(room, "StartButtonInstance"));
                LevelMenu.Reach<GameScreen>(mGame);
                Assert.Equal(CutsceneMode.Pre, GlobalData.LevelDataManager.CutsceneMode);
                // The contents chosen on room filling carry over to the battle screen unchanged.
                Assert.Equal(new[] { "MoaiGuyWhite", "MoaiGuyBlack", "MoaiGuyRed", "DirectDamageSpell" }, LevelMenu.Contents("Barracks"));
                Assert.Equal(new[] { "SlugGreen", null, null, null }, LevelMenu.Contents("Armory"));
            });
        }

        [Fact]
        public void StartWithoutAnAbilityInALevelThatNeedsOneWalksThePlayerToAddOneThenTheBattleOffersTheRooms()
        {
            var save = LevelMenu.Profile(LevelMenu.World1);
            save.GetLevelStatus("1_5").ModesCompleted[1] = true;
            save.GetLevelStatus("1_6").ModesCompleted[1] = true;
            foreach (var unit in new[] { "MoaiGuyWhite", "MoaiGuyBlue", "MoaiGuyBlack", "MoaiGuyRed" })
            {
                save.GetCreepUnlockStatusFor(unit).NumberOfKills = 20;
            }
            save.UnlockedAbilities.Add("DirectDamageSpell");
            save.Save();
            LevelMenu.WhilePaid(() =>
            {
                // 1-6 silver: HatcheryAndDenLocked, which requires an ability, and no cutscene first.
                var menu = LevelMenu.Enter(mGame, "1_6", 1);
                // Entering with mode 1 selects silver.
                Assert.Equal(DifficultySelectItem.SelectedCategory.Selected, LevelMenu.Mode(menu, "Silver").CurrentSelectedCategoryState);
                LevelMenu.Play(mGame, menu);
                var room = LevelMenu.ReachRoomFilling(mGame);
                var dialog = room.DialogBoxInstance;
                var start = LevelMenu.F<StartButton>(room, "StartButtonInstance");
                foreach (var unit in new[] { "MoaiGuyWhite", "MoaiGuyBlue", "MoaiGuyBlack", "MoaiGuyRed" })
                {
                    LevelMenu.Drag(mGame, LevelMenu.ListIcon(room, unit), LevelMenu.Rooms(room, 0)[0]);
                }
                // The hatchery's frame is hidden here, so only the barracks can be filled.
                Assert.False(room.BuildMenuSelectionFrameList[1].Visible);

                // With the barracks full and no ability, Start asks first for a room to be freed.
                mGame.ClickOn(start);
                // Start asks for an ability; the persistent dialog keeps the screen on room
                // filling.
                Assert.True(mGame.RunUntil(() => dialog.Visible && dialog.IsPersistent, 2));
                Assert.Same(room, mGame.CurrentScreen);
                // Room 3's unit is dragged back onto the list, which frees the last room for the
                // spell.
                LevelMenu.Drag(mGame, LevelMenu.Rooms(room, 0)[3], LevelMenu.ListIcon(room, "MoaiGuyWhite"));
                mGame.Frames(5);
                mGame.ClickOn(LevelMenu.F<EncyclopediaTab>(room, "AbilityTab"));
                mGame.Frames(5);
                LevelMenu.Drag(mGame, LevelMenu.ListIcon(room, "DirectDamageSpell"), LevelMenu.Rooms(room, 0)[0]);
                // The dialog is dismissed only once the ability is in place.
                LevelMenu.Dismiss(mGame, dialog);

                mGame.ClickOn(start);
                var game = LevelMenu.Reach<GameScreen>(mGame);
                // The strip fills a few frames after the battle starts, so the test waits for it
                // before reading it.
                Assert.True(mGame.RunUntil(() => LevelMenu.F<PositionedObjectList<IconFrame>>(game.UnitAndAbilityIconStrip, "IconButtonList").Count != 0, 5));
                // The strip offers what fills the rooms the barracks has.
                var strip = LevelMenu.F<PositionedObjectList<IconFrame>>(game.UnitAndAbilityIconStrip, "IconButtonList");
                var rooms = game.GetPlayerOwnedBuildingInstance("Barracks").NumberOfRooms;
                Assert.Equal(new[] { "MoaiGuyWhite", "MoaiGuyBlue", "MoaiGuyBlack", "DirectDamageSpell" }, LevelMenu.Contents("Barracks"));
                // Take keeps only as many entries as the barracks has rooms, so a barracks with
                // fewer than four rooms offers fewer icons.
                Assert.Equal(LevelMenu.Contents("Barracks").Take(rooms), strip.Select(icon => icon.DataKey));
            });
        }

        [Fact]
        public void BackLeavesForTheTitlesProfilesAndSavesTheProfile()
        {
            var save = LevelMenu.Profile(LevelMenu.World1);
            var menu = LevelMenu.Enter(mGame, "1_4");
            // Changed after entering and with the file deleted, so loading back 1234 shows that
            // Back itself wrote the profile.
            save.Experience = 1234;
            File.Delete(PlayerSave.GetFileName(0));

            mGame.ClickOn(LevelMenu.F<BackButton>(menu, "BackButtonInstance"));
            var title = LevelMenu.Reach<TitleScreen>(mGame);
            Assert.Equal(1234, PlayerSave.Load(0).Experience);
            // The profile buttons are checked only once the title is in profile select and its
            // tween has stopped.
            Assert.True(mGame.RunUntil(() => title.CurrentState == TitleScreen.VariableState.ProfileSelectState &&
                !LevelMenu.F<Tweener>(title, "mVariableStateTweener").Running, 5));
            Assert.True(LevelMenu.F<PositionedObjectList<ProfileButton>>(title, "ProfileButtonList")[0].AbsoluteVisible);
        }
    }
}
