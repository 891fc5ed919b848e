/*
 * Tests the developer screens and the overworld level menu by driving the shared game one frame at
 * a time. Each test moves the program to a screen, then uses RunUntil to step frames until a
 * condition holds within a limit in game seconds. Private fields and methods are reached by
 * reflection to read or trigger screen state. Tests that point the "UnitTest" level at another
 * script restore its first entry in finally, because the fixture and GlobalContent outlive each
 * test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FlatRedBall.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using NewBaron.Data;
using NewBaron.DataTypes;
using NewBaron.DataTypes.Spawning;
using NewBaron.Debug;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.Overworld;
using NewBaron.Entities.RoomFilling;
using NewBaron.Screens;
using Xunit;

namespace NewBaron.Tests
{
    /// <summary>
    /// The developer screens and the older overworld menu, each started as Game1 starts a screen.
    /// </summary>
    [Collection("Game")]
    public class DeveloperScreenTests
    {
        /// <summary>
        /// One game for the whole "Game" collection: the screen, level data and input one test
        /// leaves behind are where the next test starts.
        /// </summary>
        readonly GameFixture mGame;

        public DeveloperScreenTests(GameFixture game)
        {
            mGame = game;
        }

        [Fact]
        public void UnitTestScreenStartsTheBattleOfTheDefaultUnitScriptThatGoesOnPastItsFirstRound()
        {
            var level = GlobalContent.LevelInfo["UnitTest"];
            // Kept so the finally block can put the level's first script entry back, whatever the
            // run does to it, and later tests see the same level data.
            var script = level.Script[0];
            GlobalData.LevelDataManager.CurrentLevel = level;
            GlobalData.LevelDataManager.CurrentLevelMode = 0;
            try
            {
                var previousScreen = mGame.CurrentScreen;
                previousScreen.MoveToScreen(typeof(UnitTestScreen));
                // Comparing against previousScreen stops a GameScreen left by an earlier test from
                // passing; ActivityCallCount > 0 waits until the new screen has run at least one
                // frame.
                Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is GameScreen && mGame.CurrentScreen != previousScreen && mGame.CurrentScreen.ActivityCallCount > 0, 10));

                var gameScreen = (GameScreen)mGame.CurrentScreen;
                // The runtime type of the private mScript field shows which script class the
                // battle chose for the level.
                Assert.Equal("UnitBombGuyBlue", GameFixture.Field<object>(gameScreen, "mScript").GetType().Name);
                Assert.True(mGame.RunUntil(() => gameScreen.PlayerCreeps.Any(creep => creep.EnemyInfo.Name == "BombGuyBlue")
                    && gameScreen.EnemyCreeps.Any(creep => creep.EnemyInfo.Name == "BearWhite"), 5));
                // The script builds no base, and its second round comes on with the battle still going.
                Assert.True(mGame.RunUntil(() => gameScreen.EnemyCreeps.Any(creep => creep.EnemyInfo.Name == "BearRed"), 30), "The second round did not come");
                // Still Playing after the second round arrives means the battle did not end
                // between the two rounds.
                Assert.Equal(WinOrLoseOrPlaying.Playing, gameScreen.WinOrLoseOrPlaying);
            }
            finally
            {
                level.Script[0] = script;
            }
        }

        [Fact]
        public void EveryUnitAndAbilityTestScriptIsFoundByTheBattle()
        {
            var level = GlobalContent.LevelInfo["UnitTest"];
            var script = level.Script[0];
            GlobalData.LevelDataManager.CurrentLevel = level;
            GlobalData.LevelDataManager.CurrentLevelMode = 0;
            // GetScriptType is private and static, so it is found with NonPublic | Static and
            // later invoked with a null target.
            var getScriptType = typeof(GameScreen).GetMethod("GetScriptType", BindingFlags.NonPublic | BindingFlags.Static);
            var scripts = typeof(GameScreen).Assembly.GetTypes()
                .Where(type => type.Namespace == "NewBaron.Data.CreepTestScripts" || type.Namespace == "NewBaron.Data.AbilityTestScripts")
                .ToList();
            try
            {
                // Pins how many types the two script namespaces hold, so adding or removing a
                // script class means changing this number.
                Assert.Equal(42, scripts.Count);
                foreach (var scriptType in scripts)
                {
                    // GetScriptType reads the script name from the current level, so each pass
                    // writes the class name into Script[0] before the call.
                    level.Script[0] = scriptType.Name;
                    Assert.Equal(scriptType, getScriptType.Invoke(null, new object[] { CutsceneMode.Gameplay }));
                }
            }
            finally
            {
                level.Script[0] = script;
            }
        }

        [Fact]
        public void AutomatedTestScreenPassesItsRuleChecks()
        {
            // Each check throws on failure while the screen initializes.
            mGame.GoTo<AutomatedTestScreen>();
        }

        [Fact]
        public void TestGeneralScreenDropsAFireParticleAtAClickThatBouncesOffTheGround()
        {
            var screen = mGame.GoTo<TestGeneralScreen>();
            // World point (0, 10) lies ten units above the origin, so the particle falls before it
            // reaches the ground.
            mGame.ClickWorld(0, 10);

            var particles = GameFixture.Field<FlatRedBall.Math.PositionedObjectList<BouncingFireParticle>>(screen, "BouncingFireParticleList");
            var particle = Assert.Single(particles);
            // An upward velocity after the fall is the bounce; the five-second limit fails the
            // test if it never rises.
            Assert.True(mGame.RunUntil(() => particle.YVelocity > 0, 5));
            Assert.True(particle.Y >= 0 && particle.Y < 1);
        }

        [Theory]
        [InlineData(typeof(TestPortraitScreen))]
        [InlineData(typeof(TestRoomAssignmentScreen))]
        public void VisualTestScreenRuns(Type screenType)
        {
            mGame.CurrentScreen.MoveToScreen(screenType);
            // More than ten activity calls means the screen ran several frames without throwing.
            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen.GetType() == screenType && mGame.CurrentScreen.ActivityCallCount > 10, 10));
            if (mGame.CurrentScreen is TestPortraitScreen portraits)
            {
                var frames = GameFixture.Field<FlatRedBall.Math.PositionedObjectList<IconFrame>>(portraits, "IconFrameList");
                Assert.NotEmpty(frames);
                // The click only exercises the frame's click handling; any exception it throws
                // fails the test.
                mGame.ClickOn(frames[0]);
            }
        }

        [Fact]
        public void TestBuildingsScreenStartsAgainAfterSpaceKillsTheBuilding()
        {
            var screen = mGame.GoTo<TestBuildingsScreen>();
            InputManager.Keyboard.SetKeysDown(Keys.Space);
            mGame.Frames(1);
            // Calling with no keys releases Space, so the press lasts exactly one frame and does
            // not carry into later frames or tests.
            InputManager.Keyboard.SetKeysDown();

            var building = GameFixture.Field<BuildingBase>(screen, "BuildingBaseInstance");
            Assert.Equal(ConstructionState.Broken, building.ConstructionState);
            // Thirty frames at FrameSeconds of 1/30 is one second, during which the screen must
            // not restart yet.
            mGame.Frames(30);
            Assert.Same(screen, mGame.CurrentScreen);
            // A new TestBuildingsScreen instance, not the same object, shows the screen started
            // again.
            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is TestBuildingsScreen && mGame.CurrentScreen != screen, 5));
        }

        [Fact]
        public void StatAggregatorGraphsALevelsSpawnCostAddingUpOverItsTime()
        {
            var screen = mGame.GoTo<StatAggregator>();
            // ShowLevel is a private instance method; it is given a level name and the colour of
            // its graph.
            typeof(StatAggregator).GetMethod("ShowLevel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { "Level1_6", Color.Red });

            var managed = (List<FlatRedBall.PositionedObject>)typeof(FlatRedBall.SpriteManager).GetField("mManagedObjects", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The graph is taken as the last Polygon in the engine's managed list, which assumes
            // ShowLevel added it most recently.
            var graph = managed.OfType<FlatRedBall.Math.Geometry.Polygon>().Last();
            var costs = new SpawnInfoOutputter().GetTimedCosts(GlobalContent.LevelSpawnInfoTimed["Level1_6"]);
            // From the origin, a rise at each spawn's time, in 3.5 units a second and 0.23 a gold.
            Assert.Equal((0.0, 0.0), (graph.Points[0].X, graph.Points[0].Y));
            // The origin plus two points for each spawn, one flat step and one rise; with 3 costs
            // that gives 7 points.
            Assert.Equal(2 * costs.Count + 1, graph.Points.Count);
            Assert.Equal(costs.Max(cost => cost.Time) * 3.5, graph.Points.Last().X, 3);
            Assert.Equal(costs.Sum(cost => cost.Cost) * 0.23, graph.Points.Last().Y, 3);
        }

        [Fact]
        public void SpawnCostsFollowTheWavesAsTheGamePlaysThem()
        {
            var spawnInfo = new LevelSpawnInfoTimed();
            spawnInfo.Wave1.Add(new SpawnPattern("WoodenGuyBlue", 20));
            spawnInfo.Wave1.Add(new SpawnPattern { Enemies = { "SlugGreen", "WoodenGuyRed" }, Burst = true, BurstCount = 2 });
            spawnInfo.Wave3.Add(new SpawnPattern("WoodenGuyRed", 30) { Time = 50, BurstCount = 3 });

            var costs = new SpawnInfoOutputter().GetTimedCosts(spawnInfo);

            float wooden = GlobalContent.EnemyInfo["WoodenGuyBlue"].BaseCost;
            float red = GlobalContent.EnemyInfo["WoodenGuyRed"].BaseCost;
            float slug = GlobalContent.EnemyInfo["SlugGreen"].BaseCost;
            // Wave 1 until wave 3 starts at 50, one creep every 20 s; the burst at once; the last
            // wave for 60 s without a time limit, three creeps every 30 s (the spawn at its end
            // is not made).
            var expected = new[] { (20f, wooden), (40f, wooden), (0f, (slug + red) / 2 * 2), (80f, 3 * red) };
            Assert.Equal(expected, costs.Select(cost => (cost.Time, cost.Cost)));
        }

        [Fact]
        public void OverworldCharacterWalksToTheNextLevelAndPlayStartsIt()
        {
            LevelMenu.WhilePaid(() =>
            {
                var save = new PlayerSave();
                save.AddAdditionalInfoToProfile();
                // Only mode 0 of level 1_1 is completed, which is why 1_1 shows Bronze, 1_2 is
                // Available and 1_3 stays Locked.
                save.GetLevelStatus("1_1").ModesCompleted[0] = true;
                GlobalData.ProfileManager.PlayerSave = save;
                GlobalData.LevelDataManager.CurrentLevel = GlobalContent.LevelInfo["1_1"];
                // With "next" set, the character walks from 1_1 to 1_2 without any input, as the
                // RunUntil below waits for.
                GlobalData.LevelDataManager.LevelToMoveTo = "next";

                var screen = mGame.GoTo<LevelSelectionScreen>();
                var levels = GameFixture.Field<FlatRedBall.Math.PositionedObjectList<OverworldLevel>>(screen, "OverworldLevelList");
                Assert.Equal(10, levels.Count);
                Assert.Equal(OverworldLevel.VariableState.Bronze, levels.FindByName("1_1").CurrentState);
                Assert.Equal(OverworldLevel.VariableState.Available, levels.FindByName("1_2").CurrentState);
                Assert.Equal(OverworldLevel.VariableState.Locked, levels.FindByName("1_3").CurrentState);

                var character = GameFixture.Field<OverworldCharacter>(screen, "OverworldCharacterInstance");
                var node1_2 = levels.FindByName("1_2").Position;
                // Zero velocity marks the end of the walk, so the position checks that follow
                // compare against where the character stopped.
                Assert.True(mGame.RunUntil(() => screen.CurrentLevelInfo.Name == "1_2" && character.Velocity == Vector3.Zero, 10));
                Assert.Equal(node1_2.X, character.X);
                Assert.Equal(node1_2.Y, character.Y);

                // Level 1-2's story mode skips the room filling: the loading screen leads to the battle.
                mGame.ClickOn(GameFixture.Field<StartButton>(screen, "PlayButton"));
                var screensSeen = new List<Type>();
                // The type is recorded on every frame because the loading screen can pass between
                // checks; ?. keeps a frame with no current screen from throwing.
                Assert.True(mGame.RunUntil(() => { screensSeen.Add(mGame.CurrentScreen?.GetType()); return mGame.CurrentScreen is GameScreen; }, 5));
                Assert.Contains(typeof(LoadingScreen), screensSeen);
                Assert.Equal("1_2", GlobalData.LevelDataManager.CurrentLevel.Name);
            });
        }
    }
}
