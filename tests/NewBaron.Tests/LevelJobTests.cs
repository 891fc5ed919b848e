using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Math;
using NewBaron.Actions.LevelActions;
using NewBaron.Data;
using NewBaron.DataTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Screens;
using Xunit;

namespace NewBaron.Tests
{
    /// <summary>The levels' scripts, run from the screens that start them.</summary>
    static class Levels
    {
        /// <summary>
        /// The frame time of the run over every level: the longest that keeps the fights coming
        /// out as at the program's own frame rate (stepped at a tenth of a second, the even fight
        /// in 1-5's cutscene turns the other way and the cutscene waits for ever).
        /// </summary>
        public const double Step = 1 / 15.0;

        /// <summary>Scripts written in the engine's Initialize and not yet fired.</summary>
        public static int ScriptsLeft(object engine) => GameFixture.Field<ICollection>(engine, "mScripts").Count;

        /// <summary>
        /// Moves to a screen for the level and mode, with a new profile, and gives it before its
        /// first frame.
        /// </summary>
        public static T Open<T>(GameFixture game, string level, int mode, CutsceneMode cutscene) where T : Screen
        {
            TitleScreen.CreateNewProfile(0);
            GlobalData.LevelDataManager.CurrentLevel = GlobalContent.LevelInfo[level];
            GlobalData.LevelDataManager.CurrentLevelMode = mode;
            GlobalData.LevelDataManager.CutsceneMode = cutscene;
            var previous = game.CurrentScreen;
            previous.MoveToScreen(typeof(T));
            Assert.True(game.RunUntil(() => game.CurrentScreen != previous && game.CurrentScreen is T, 10), "Did not reach " + typeof(T).Name);
            return (T)game.CurrentScreen;
        }

        /// <summary>
        /// Steps frames as a player who reads on: taps each dialog that waits for a tap and each
        /// unlock notice once it is in place, until the condition holds or the seconds pass.
        /// </summary>
        public static bool Watch(GameFixture game, Screen screen, DialogBox dialog, double seconds, Func<bool> until, double step = Step)
        {
            var centre = Camera.Main.DestinationRectangle.Center;
            var note = (screen as GameScreen)?.EndLevelEntityInstance.UnlockSlideInNotificationInstance;
            for (double time = 0; time < seconds; time += step)
            {
                if (until() || game.CurrentScreen != screen) return until();
                if (dialog.Visible && !dialog.IsPersistent)
                {
                    game.Click(centre.X, centre.Y);
                }
                else if (note != null && note.AbsoluteVisible && note.CurrentSlidePositionState == UnlockSlideInNotification.SlidePosition.SlidIn)
                {
                    Battle.ClickOn(game, note, (GameScreen)screen, "EndLevelUnlockLayer");
                }
                else
                {
                    game.Game.Frame(step);
                }
            }
            return until();
        }

        /// <summary>
        /// Plays the battle to its end as a player who reads on and does what a reminder asks
        /// (opens the build menu and builds the hatchery) and, if summoning, summons each unit of
        /// the strip whenever the gold allows; eachFrame is what else the player does. True if it
        /// ended in the time.
        /// </summary>
        public static bool Play(GameFixture game, GameScreen screen, bool summon, double seconds, Action eachFrame = null)
        {
            var centre = Camera.Main.DestinationRectangle.Center;
            var icons = GameFixture.Field<PositionedObjectList<IconFrame>>(screen.UnitAndAbilityIconStrip, "IconButtonList");
            return game.RunUntil(() =>
            {
                if (screen.HasLevelEnded) return true;
                eachFrame?.Invoke();
                if (screen.DialogBoxInstance.Visible && !screen.DialogBoxInstance.IsPersistent)
                {
                    game.Click(centre.X, centre.Y);
                }
                else if (screen.DialogBoxInstance.Visible && Tutorial.EnabledTutorials.Contains(TutorialType.BringUpBuildMenu) && !screen.BuildMenuInstance.Visible)
                {
                    Battle.ClickOn(game, screen.BuildButton, screen, "AboveBuildScreenLayer");
                    Assert.True(game.RunUntil(() => screen.BuildMenuInstance.IsOpenOrOpening, 2));
                    game.Frames(30);
                    Battle.ClickOn(game, Battle.BuildButton(screen, "BuildButton2"), screen, "BuildScreenLayer");
                }
                else if (summon && !screen.IsPaused)
                {
                    var icon = icons.FirstOrDefault(each => each.EnemyInfo != null && each.GetCooldownTimeLeft() <= 0 &&
                        GlobalData.InGameData.Money >= screen.GetUnitCost(each.DataKey));
                    if (icon != null) Battle.ClickOn(game, icon, screen);
                }
                return screen.HasLevelEnded;
            }, seconds);
        }

        /// <summary>Retry on the end of the level, once the unlock notices are tapped away; gives the new battle.</summary>
        public static GameScreen Retry(GameFixture game, GameScreen screen)
        {
            Flow.ThroughUnlocks(game, screen);
            Battle.ClickOn(game, Flow.Retry(screen), screen, "EndLevelUnlockLayer");
            return Flow.Next<GameScreen>(game, screen);
        }

        /// <summary>
        /// A profile that has won every level before the given one, with the buildings and the
        /// units the levels before unlock, saved in slot 0.
        /// </summary>
        public static PlayerSave ProfileBefore(string level, params string[] units)
        {
            var save = LevelMenu.Profile(LevelInfo.OrderedList.TakeWhile(name => name != level).ToArray());
            save.EnableState(PlayerSave.UnlockedHatchery);
            foreach (var unit in units)
            {
                save.GetCreepUnlockStatusFor(unit).NumberOfKills = 20;
            }
            save.Save();
            return save;
        }

        /// <summary>Room filling reached from the menu's Play: a unit of the list into each building's first room, then Start, to the cutscene before the battle.</summary>
        public static GameScreen FillRoomsAndStart(GameFixture game, RoomFillingScreen room, params string[] unitForEachBuilding)
        {
            for (int i = 0; i < unitForEachBuilding.Length; i++)
            {
                game.ClickOn(room.BuildMenuSelectionFrameList[i]);
                game.Frames(5);
                LevelMenu.Drag(game, LevelMenu.ListIcon(room, unitForEachBuilding[i]), LevelMenu.Rooms(room, i)[0]);
            }
            game.ClickOn(LevelMenu.F<NewBaron.Entities.RoomFilling.StartButton>(room, "StartButtonInstance"));
            var pre = LevelMenu.Reach<GameScreen>(game);
            Assert.Equal(CutsceneMode.Pre, GlobalData.LevelDataManager.CutsceneMode);
            return pre;
        }
    }

    [Collection("Game")]
    public class LevelJobTests
    {
        readonly GameFixture mGame;

        public LevelJobTests(GameFixture game)
        {
            mGame = game;
        }

        /// <summary>
        /// Every mode of every level of the three worlds: its room filling script, its cutscene
        /// before, its battle and its cutscene after, each from the screen that starts it. A
        /// cutscene plays to its end (or, a camera pan that waits for Skip, to its last step); a
        /// battle's script goes on and its enemies come.
        /// </summary>
        [Fact]
        public void EveryLevelOfTheThreeWorldsRunsItsRoomFillingCutscenesAndBattleInEachMode()
        {
            var faults = new List<string>();
            foreach (var level in LevelInfo.OrderedList.Select(name => GlobalContent.LevelInfo[name]).Where(info => info.World >= 1 && info.World <= 3))
            {
                for (int mode = 0; mode < 3; mode++)
                {
                    Check(faults, level.Name, mode, "room filling", Script(level.RoomFillingScript, mode), () => RoomFilling(level.Name, mode));
                    Check(faults, level.Name, mode, "pre", Script(level.PreScript, mode), () => Cutscene(level.Name, mode, CutsceneMode.Pre));
                    Check(faults, level.Name, mode, "battle", Script(level.Script, mode), () => Fight(level.Name, mode));
                    Check(faults, level.Name, mode, "post", Script(level.PostScript, mode), () => Cutscene(level.Name, mode, CutsceneMode.Post));
                }
            }
            Assert.Empty(faults);
        }

        [Fact]
        public void Level1_1IsWonFromANewProfilesStartAfterItsOpeningCutscene()
        {
            Title.Saves();
            var title = Title.Reach(mGame);
            Title.ToMainMenu(mGame, title, 0);
            Title.ClickMenu(mGame, title, "StartButton");

            var pre = LevelMenu.Reach<GameScreen>(mGame);
            Assert.Equal("Level1_1Pre", Flow.Script(pre));
            Assert.True(Flow.Watch(mGame, pre, 60), "The cutscene did not end");
            var battle = Flow.Next<GameScreen>(mGame, pre);
            Assert.Equal("Level1_1", Flow.Script(battle));
            BattleJobTests.PlayLevel1_1(mGame, battle);
        }

        [Fact]
        public void Level1_3BoughtAndPlayedFromTheLevelMenuTeachesTheSpellAndIsWon()
        {
            Levels.ProfileBefore("1_3");
            LevelMenu.WhilePaid(() =>
            {
                LevelMenu.Play(mGame, LevelMenu.Enter(mGame, "1_3"));
                var pre = LevelMenu.Reach<GameScreen>(mGame);
                Assert.Equal("Level1_3Pre", Flow.Script(pre));
                Assert.True(Flow.Watch(mGame, pre, 60), "The cutscene did not end");
                var battle = Flow.Next<GameScreen>(mGame, pre);
                Assert.Equal("Level1_3", Flow.Script(battle));

                // The player reads each dialog for a second, summons as the gold allows, opens the
                // build menu and upgrades the barracks when the tutorial asks, then casts the spell
                // the upgrade grants at the statues in sight.
                var centre = Camera.Main.DestinationRectangle.Center;
                var menu = battle.BuildMenuInstance;
                var spell = GlobalContent.AbilityInfo["DirectDamageSpell"];
                bool upgraded = false;
                Assert.True(mGame.RunUntil(() =>
                {
                    var dialog = battle.DialogBoxInstance;
                    var statue = battle.EnemyCreeps.FirstOrDefault(each => each.EnemyInfo.Name == "MoaiGuyBlack" && Math.Abs(each.X - Camera.Main.X) < 30);
                    if (battle.HasLevelEnded) return true;
                    if (dialog.Visible && !dialog.IsPersistent)
                    {
                        mGame.Frames(60);
                        mGame.Click(centre.X, centre.Y);
                    }
                    else if (!upgraded && Tutorial.EnabledTutorials.Contains(TutorialType.BringUpBuildMenu) && dialog.Visible && !menu.Visible)
                    {
                        Battle.ClickOn(mGame, battle.BuildButton, battle, "AboveBuildScreenLayer");
                        Assert.True(mGame.RunUntil(() => menu.IsOpenOrOpening, 2));
                        mGame.Frames(30);
                        // The tutorial holds the menu open until the upgrade has started.
                        Battle.ClickOn(mGame, battle.BuildButton, battle, "AboveBuildScreenLayer");
                        mGame.Frames(30);
                        Assert.True(menu.IsOpenOrOpening);
                    }
                    else if (!upgraded && menu.Visible)
                    {
                        Assert.Equal(2, battle.EnemyCreeps.Count(each => each.EnemyInfo.Name == "MoaiGuyBlack"));
                        Battle.ClickOn(mGame, Battle.BuildButton(battle, "BuildButton1"), battle, "BuildScreenLayer");
                        Assert.True(mGame.RunUntil(() => !menu.Visible, 2), "The upgrade did not close the menu");
                        upgraded = true;
                    }
                    else if (battle.SelectedAbility == null && battle.UnitAndAbilityIconStrip.HasButton(ButtonActionType.PerformSpecial, spell.Name) &&
                        GlobalData.InGameData.Energy >= spell.EnergyCost && GlobalData.InGameData.GetCooldown(spell.Name) <= 0 && (statue != null || battle.IsPaused))
                    {
                        Battle.ClickOn(mGame, Battle.Icon(battle, ButtonActionType.PerformSpecial, spell.Name), battle);
                    }
                    else if (battle.SelectedAbility != null && statue != null && !battle.IsPaused)
                    {
                        mGame.ClickOn(statue);
                    }
                    else if (!battle.IsPaused && GlobalData.InGameData.Money >= battle.GetUnitCost("WoodenGuyRed") &&
                        Battle.Icon(battle, ButtonActionType.CreateUnit, "WoodenGuyRed").GetCooldownTimeLeft() <= 0)
                    {
                        Battle.ClickOn(mGame, Battle.Icon(battle, ButtonActionType.CreateUnit, "WoodenGuyRed"), battle);
                    }
                    return battle.HasLevelEnded;
                }, 600), $"The level did not end: {Levels.ScriptsLeft(GameFixture.Field<object>(battle, "mScript"))} scripts left");
                Assert.True(upgraded);
                Assert.Equal(WinOrLoseOrPlaying.Win, battle.WinOrLoseOrPlaying);
            });
        }

        [Fact]
        public void Level2_1BoughtAndPlayedFromTheLevelMenuIsLostIdleAndWonOnRetryByItsUnits()
        {
            var save = Levels.ProfileBefore("2_1", "MoaiGuyWhite", "SlugGreen");
            // Seen before, so room filling offers to skip the hatchery tutorial.
            save.EnableState(PlayerSave.ViewedHatcheryTutorial);
            save.Save();
            LevelMenu.WhilePaid(() =>
            {
                var menu = LevelMenu.Enter(mGame, "2_1");
                LevelMenu.Play(mGame, menu);
                var room = LevelMenu.ReachRoomFilling(mGame);
                Assert.True(room.SkipTutorialPopUp.Visible);
                mGame.ClickOn(LevelMenu.F<ScrollButton>(room.SkipTutorialPopUp, "OkButtonInstance"));
                mGame.Frames(5);
                var pre = Levels.FillRoomsAndStart(mGame, room, "MoaiGuyWhite", "SlugGreen");
                Assert.Equal("Level2_1Pre", Flow.Script(pre));
                Assert.True(Flow.Watch(mGame, pre, 60), "The cutscene did not end");
                var battle = Flow.Next<GameScreen>(mGame, pre);
                Assert.Equal("Level2_1", Flow.Script(battle));

                // At 45 seconds the script pauses until the hatchery is built; then the enemies win.
                Assert.True(Levels.Play(mGame, battle, summon: false, 300), "The level did not end");
                Assert.Equal(WinOrLoseOrPlaying.Lose, battle.WinOrLoseOrPlaying);

                battle = Levels.Retry(mGame, battle);
                Assert.Equal("Level2_1", Flow.Script(battle));
                Assert.True(Levels.Play(mGame, battle, summon: true, 300), "The level did not end");
                Assert.Equal(WinOrLoseOrPlaying.Win, battle.WinOrLoseOrPlaying);
            });
        }

        [Fact]
        public void Level3_10BoughtAndPlayedFromTheLevelMenuIsLostIdleAndWonWhenItsBaseAndThenTheBossFall()
        {
            var save = Levels.ProfileBefore("3_10", "MoaiGuyWhite");
            save.EnableState(PlayerSave.UnlockedDen);
            // Its room filling tutorial seen already.
            save.EnableState(PlayerSave.UnlockedGrowthSerum);
            save.Save();
            LevelMenu.WhilePaid(() =>
            {
                var menu = LevelMenu.Enter(mGame, "3_10");
                LevelMenu.Play(mGame, menu);
                var pre = Levels.FillRoomsAndStart(mGame, LevelMenu.ReachRoomFilling(mGame), "MoaiGuyWhite");
                Assert.Equal("Level3_10Pre", Flow.Script(pre));
                Assert.True(Flow.Watch(mGame, pre, 60), "The cutscene did not end");
                var battle = Flow.Next<GameScreen>(mGame, pre);
                Assert.Equal("Level3_10", Flow.Script(battle));

                Assert.True(Levels.Play(mGame, battle, summon: false, 300), "The level did not end");
                Assert.Equal(WinOrLoseOrPlaying.Lose, battle.WinOrLoseOrPlaying);

                // The player's army brings the towers down, then the base (the script's military
                // school stands out of reach): the boss comes on after its cutscene, and falls in turn.
                battle = Levels.Retry(mGame, battle);
                mGame.Frames(30);
                foreach (var building in battle.EnemyBuildings.Where(each => each.BuildingInfo.Name != "MilitarySchool").OrderBy(each => each.X).ToArray())
                {
                    building.TakeDamage(building.MaximumHealth, null);
                    mGame.Frames(5);
                }
                GiantNora boss = null;
                Assert.True(Levels.Watch(mGame, battle, battle.DialogBoxInstance, 120, () =>
                    (boss = battle.EnemyCreeps.OfType<GiantNora>().FirstOrDefault()) != null && !battle.IsPaused, GameFixture.FrameSeconds), "The boss did not come");
                Assert.True(Levels.Play(mGame, battle, summon: false, 60, () => boss.TakeDamage(boss.MaximumHealth / 50, null)), "The level did not end");
                Assert.Equal(WinOrLoseOrPlaying.Win, battle.WinOrLoseOrPlaying);
            });
        }

        static string Script(List<string> scripts, int mode)
        {
            return scripts.Count > mode && scripts[mode] != "NONE" && !string.IsNullOrEmpty(scripts[mode]) ? scripts[mode] : null;
        }

        static void Check(List<string> faults, string level, int mode, string part, string script, Func<string> run)
        {
            if (script == null) return;
            string fault;
            try
            {
                fault = run();
            }
            catch (Exception e)
            {
                fault = e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            }
            if (fault != null) faults.Add($"{level} mode {mode} {part} ({script}): {fault}");
        }

        string RoomFilling(string level, int mode)
        {
            var room = Levels.Open<RoomFillingScreen>(mGame, level, mode, CutsceneMode.Pre);
            var engine = GameFixture.Field<object>(room, "mScript");
            int written = Levels.ScriptsLeft(engine);
            Levels.Watch(mGame, room, room.DialogBoxInstance, 10, () => false);
            return Levels.ScriptsLeft(engine) < written ? null : "the script did not go on";
        }

        string Cutscene(string level, int mode, CutsceneMode cutscene)
        {
            var screen = Levels.Open<GameScreen>(mGame, level, mode, cutscene);
            var engine = GameFixture.Field<object>(screen, "mScript");
            int written = Levels.ScriptsLeft(engine);
            bool ended = Levels.Watch(mGame, screen, screen.DialogBoxInstance, 240, () => mGame.CurrentScreen != screen || Levels.ScriptsLeft(engine) == 0);
            return ended ? null : $"stopped with {Levels.ScriptsLeft(engine)} of {written} scripts left";
        }

        string Fight(string level, int mode)
        {
            var screen = Levels.Open<GameScreen>(mGame, level, mode, CutsceneMode.Gameplay);
            var engine = GameFixture.Field<object>(screen, "mScript");
            int written = Levels.ScriptsLeft(engine);
            // 1-1's first enemy waits for the player's first unit (BattleJobTests plays it).
            bool spawns = GameFixture.Field<object>(screen, "mScript").GetType().Name != "Level1_1";
            bool ran = Levels.Watch(mGame, screen, screen.DialogBoxInstance, 60,
                () => Levels.ScriptsLeft(engine) < written && (!spawns || screen.EnemyCreeps.Count > 0));
            return ran ? null : $"{Levels.ScriptsLeft(engine)} of {written} scripts left, {screen.EnemyCreeps.Count} enemies";
        }
    }
}
