/*
 * Drives real battles through the game fixture the way a player would, then checks what the game
 * does in response. The static Battle helpers do the player's side. Start makes a fresh profile in
 * slot 0, stores the level choice in GlobalData and waits for a new GameScreen. ScreenPoint turns
 * an object's world position on a HUD layer into a pixel, which ClickOn and Drag feed to the
 * cursor, and Dismiss taps dialogs away. Each test starts its own battle, so none relies on the
 * profile, money or screen left behind by another. The Collection attribute puts all of these
 * tests in one xUnit collection, so they do not run in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using NewBaron.Actions.LevelActions;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Screens;
using Xunit;

namespace NewBaron.Tests
{
    /// <summary>
    /// Starting a battle and touching its HUD as a player does.
    /// </summary>
    static class Battle
    {
        /// <summary>
        /// Starts the level's battle the way the level menu does, with a new profile in the first
        /// slot; setUp changes the profile first. A mode and a cutscene other than the story's
        /// battle may be given.
        /// </summary>
        public static GameScreen Start(GameFixture game, string level, Action<Data.PlayerSave> setUp = null, int mode = 0, CutsceneMode cutscene = CutsceneMode.Gameplay)
        {
            // The profile is created before setUp runs, so setUp changes the fresh save and not
            // the one left by an earlier test.
            TitleScreen.CreateNewProfile(0);
            setUp?.Invoke(GlobalData.ProfileManager.PlayerSave);
            // Level, mode and cutscene are stored before the screen change is requested.
            GlobalData.LevelDataManager.CurrentLevel = GlobalContent.LevelInfo[level];
            GlobalData.LevelDataManager.CurrentLevelMode = mode;
            GlobalData.LevelDataManager.CutsceneMode = cutscene;
            // As GoTo, waiting for a new screen when a battle is already on.
            var previous = game.CurrentScreen;
            previous.MoveToScreen(typeof(GameScreen));
            // Comparing against previous matters when a battle is already running, since that
            // screen is also a GameScreen; ActivityCallCount > 1 means the new screen has run past
            // its first activity call.
            Assert.True(game.RunUntil(() => game.CurrentScreen != previous && game.CurrentScreen is GameScreen && game.CurrentScreen.ActivityCallCount > 1, 10));
            return (GameScreen)game.CurrentScreen;
        }

        /// <summary>The screen pixel where an object on a layer shows (the HUD layers count in pixels).</summary>
        public static (int X, int Y) ScreenPoint(PositionedObject target, Layer layer)
        {
            // Brings X and Y up to date with the parent first, because HUD objects are usually
            // attached and their absolute position may be a frame stale.
            target.ForceUpdateDependencies();
            var camera = Camera.Main;
            var destination = camera.DestinationRectangle;
            var settings = layer.LayerCameraSettings;
            // Example: with a destination 1280 px wide at Left 0, an OrthogonalWidth of 1280 and
            // camera.X 0, a target at X 100 lands at 640 + 100 = 740 px. Y is subtracted because
            // world Y points up while screen Y points down.
            return ((int)Math.Round(destination.Left + destination.Width / 2f + (target.X - camera.X) * destination.Width / settings.OrthogonalWidth),
                (int)Math.Round(destination.Top + destination.Height / 2f - (target.Y - camera.Y) * destination.Height / settings.OrthogonalHeight));
        }

        public static void ClickOn(GameFixture game, PositionedObject target, GameScreen screen, string layerName = "mHudLayer")
        {
            // The layer is read by name from the screen, so the object must be given with the
            // layer it is actually drawn on, or the pixel will be wrong.
            var (x, y) = ScreenPoint(target, GameFixture.Field<Layer>(screen, layerName));
            game.Click(x, y);
        }

        /// <summary>The cursor comes over the point, goes down, moves across by dx pixels over ten frames and lifts.</summary>
        public static void Drag(GameFixture game, int x, int y, int dx)
        {
            // One frame with the button up lets the cursor arrive over the point before it
            // presses.
            GuiManager.Cursor.SetState(x, y, false);
            game.Frames(1);
            // i runs from 0 to 10, giving 11 pressed frames. Multiplying before dividing keeps
            // small drags exact enough: for dx = 40 the steps are 0, 4, …, 40, and for dx = 5 and
            // i = 3 the offset is 15 / 10 = 1.
            for (int i = 0; i <= 10; i++)
            {
                GuiManager.Cursor.SetState(x + dx * i / 10, y, true);
                game.Frames(1);
            }
            // Lifting at the drag's end point, not the start, makes the release count as the end
            // of the drag.
            GuiManager.Cursor.SetState(x + dx, y, false);
            game.Frames(1);
        }

        /// <summary>Taps the middle of the screen until the dialog with that id has been dismissed.</summary>
        public static void Dismiss(GameFixture game, GameScreen screen, string id)
        {
            // First waits for this dialog to be the one showing, so a tap cannot dismiss an
            // earlier dialog by mistake.
            Assert.True(game.RunUntil(() => screen.DialogBoxInstance.Visible && screen.DialogBoxInstance.IdForMessages == id, 30), "No dialog " + id);
            var destination = Camera.Main.DestinationRectangle;
            // At most 20 taps, so a dialog that never closes fails the Contains check below
            // instead of looping forever.
            for (int i = 0; i < 20 && !screen.DismissedDialogIds.Contains(id); i++)
            {
                game.Click(destination.Center.X, destination.Center.Y);
            }
            Assert.Contains(id, screen.DismissedDialogIds);
        }

        public static IconFrame Icon(GameScreen screen, ButtonActionType type, string key)
        {
            // Asserting here makes a missing button fail at the lookup, not later as a null
            // dereference inside a click.
            var icon = screen.UnitAndAbilityIconStrip.GetButton(type, key);
            Assert.NotNull(icon);
            return icon;
        }

        public static BuildButton1 BuildButton(GameScreen screen, string name)
        {
            // The build buttons are looked up by their field name on the build menu.
            return GameFixture.Field<BuildButton1>(screen.BuildMenuInstance, name);
        }
    }

    [Collection("Game")]
    public class BattleJobTests
    {
        readonly GameFixture mGame;

        public BattleJobTests(GameFixture game)
        {
            mGame = game;
        }

        [Fact]
        public void ALevelRunsItsScriptAndSpawnsEnemiesThatWalkAtThePlayerUntilTheLevelIsLost()
        {
            var level = "2_5";
            var screen = Battle.Start(mGame, level);
            // The first entry of the level's Script list is expected to be the class name of the
            // script the screen is running.
            Assert.Equal(GlobalContent.LevelInfo[level].Script[0], GameFixture.Field<object>(screen, "mScript").GetType().Name);
            var money = GlobalData.InGameData.Money;

            Assert.True(mGame.RunUntil(() => screen.EnemyCreeps.Count > 0, 60), "No enemy spawned");
            var enemy = screen.EnemyCreeps[0];
            var x = enemy.X;
            mGame.Frames(30);
            // Enemies come from the right, so a falling X means the enemy is walking toward the
            // player.
            Assert.True(enemy.X < x);
            Assert.True(GlobalData.InGameData.Money > money);

            var playerBase = screen.PlayerBuildings[0];
            Assert.True(mGame.RunUntil(() => playerBase.CurrentHealth < playerBase.MaximumHealth, 90), "The base was not attacked");
            Assert.True(mGame.RunUntil(() => screen.HasLevelEnded, 300), "The level did not end");
            // Losing is expected to leave the player with no buildings at all.
            Assert.Empty(screen.PlayerBuildings);
            Assert.Equal(WinOrLoseOrPlaying.Lose, screen.WinOrLoseOrPlaying);
        }

        [Fact]
        public void TheBuildMenuPausesBuildsARoomForMoneyAndItsNotificationReopensIt()
        {
            var screen = Battle.Start(mGame, "2_5");
            var menu = screen.BuildMenuInstance;

            // Its button opens it and closes it again.
            Battle.ClickOn(mGame, screen.BuildButton, screen, "AboveBuildScreenLayer");
            Assert.True(mGame.RunUntil(() => menu.IsOpenOrOpening && screen.IsPaused, 2));
            mGame.Frames(30);
            Battle.ClickOn(mGame, screen.BuildButton, screen, "AboveBuildScreenLayer");
            Assert.True(mGame.RunUntil(() => !menu.Visible && !screen.IsPaused, 2), "The build button did not close the menu");
            mGame.Frames(30);
            Battle.ClickOn(mGame, screen.BuildButton, screen, "AboveBuildScreenLayer");
            Assert.True(mGame.RunUntil(() => menu.IsOpenOrOpening && screen.IsPaused, 2));
            mGame.Frames(30);
            // The money is set while the menu is open and the game is paused, so no income or
            // spending changes it before the purchase.
            GlobalData.InGameData.Money = 1000;
            // A new profile has not unlocked the Armory or the Military School.
            Assert.True(Battle.BuildButton(screen, "BuildButton1").AbsoluteVisible);
            Assert.False(Battle.BuildButton(screen, "BuildButton2").AbsoluteVisible);
            Assert.False(Battle.BuildButton(screen, "BuildButton3").AbsoluteVisible);

            var barracks = screen.PlayerBuildings[0];
            // The menu's own buttons are on BuildScreenLayer. Buying a room charges the Barracks'
            // ExpansionCost at once, before the room is finished.
            Battle.ClickOn(mGame, Battle.BuildButton(screen, "BuildButton1"), screen, "BuildScreenLayer");
            Assert.Equal(1000 - GlobalContent.BuildingInfo["Barracks"].ExpansionCost, GlobalData.InGameData.Money, 0);
            Assert.Equal(ConstructionState.ExpandingRoom, barracks.ConstructionState);
            Assert.True(mGame.RunUntil(() => !menu.Visible && !screen.IsPaused, 2), "Closing the menu did not unpause");

            Assert.True(mGame.RunUntil(() => barracks.NumberOfRooms == 2, 10));
            var notification = GameFixture.Field<ClickableNotification>(GameFixture.Field<object>(screen, "BuildingCompletionNotificationEntityInstance"), "ClickableNotificationInstance");
            Assert.True(mGame.RunUntil(() => notification.AbsoluteVisible, 2));
            mGame.Frames(30);
            // The notification uses the default mHudLayer.
            Battle.ClickOn(mGame, notification, screen);
            Assert.True(mGame.RunUntil(() => menu.Visible && screen.IsPaused, 2), "The notification did not open the menu");
        }

        [Fact]
        public void AUnitIconSummonsAtThePlayersSideForItsCostAndThenCoolsDownAndRoomsOfferTheirUnits()
        {
            var screen = Battle.Start(mGame, "2_5", save =>
            {
                // The two icons are attached to the Barracks through the save, so the battle's
                // icon strip offers them from the start.
                save.InGameData.AddIconToBuilding("WoodenGuyRed", "Barracks");
                save.InGameData.AddIconToBuilding("WoodenGuyBlue", "Barracks");
            });
            var cost = GlobalContent.EnemyInfo["WoodenGuyRed"].BaseCost;
            // Twice the cost means money alone cannot be what stops the second click below.
            GlobalData.InGameData.Money = cost * 2;
            var icon = Battle.Icon(screen, ButtonActionType.CreateUnit, "WoodenGuyRed");

            Battle.ClickOn(mGame, icon, screen);
            Assert.Single(screen.PlayerCreeps);
            var unit = screen.PlayerCreeps[0];
            Assert.Equal("WoodenGuyRed", unit.EnemyInfo.Name);
            Assert.True(unit.X < screen.EnemyBuildings[0].X);
            // Expects at most about cost left (2 × cost − cost), with 1 of slack for fractional
            // money.
            Assert.True(GlobalData.InGameData.Money < cost + 1);
            Assert.True(GlobalData.InGameData.GetCooldown("WoodenGuyRed") > 0);

            GlobalData.InGameData.Money = cost * 2;
            Battle.ClickOn(mGame, icon, screen);
            // Still one unit, because the cooldown blocks the click even though the money is
            // there.
            Assert.Single(screen.PlayerCreeps);

            // Example: a 3 s cooldown at 1/60 s per frame gives 180 + 1 = 181 frames; the extra
            // frame covers the truncation of the division.
            mGame.Frames((int)(GlobalContent.EnemyInfo["WoodenGuyRed"].BuildCooldown / GameFixture.FrameSeconds) + 1);
            Battle.ClickOn(mGame, icon, screen);
            Assert.Equal(2, screen.PlayerCreeps.Count);

            // The unit in the second room comes with the second room.
            Assert.False(screen.UnitAndAbilityIconStrip.HasButton(ButtonActionType.CreateUnit, "WoodenGuyBlue"));
            var barracks = screen.PlayerBuildings[0];
            // The second room's unit is expected to show up only once the upgrade has finished
            // building.
            barracks.StartUpgrade(true);
            Assert.True(mGame.RunUntil(() => screen.UnitAndAbilityIconStrip.HasButton(ButtonActionType.CreateUnit, "WoodenGuyBlue"), GlobalContent.BuildingInfo["Barracks"].ExpansionBuildTime + 1));
            Assert.Equal(2, barracks.NumberOfRooms);
        }

        [Fact]
        public void AnAbilityCastOnTheBattlefieldSpendsEnergyAndHitsItsTargetButNotInTheFog()
        {
            var screen = Battle.Start(mGame, "2_5", save => save.InGameData.AddIconToBuilding("DirectDamageSpell", "Barracks"));
            GlobalData.InGameData.Energy = 100;
            // Spawned by hand so the test knows exactly which enemy to aim at; Direction.Left
            // makes it walk toward the player.
            var enemy = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            var icon = Battle.Icon(screen, ButtonActionType.PerformSpecial, "DirectDamageSpell");

            // The enemy walks onto the screen from the right, in the fog of war, then out of it.
            Battle.ClickOn(mGame, icon, screen);
            Assert.True(mGame.RunUntil(() => enemy.X < Camera.Main.X + 20, 60));
            // The enemy is still right of the fog's X, which means it is inside the fog, so the
            // cast must not land.
            Assert.True(enemy.X > screen.FogOfWarInstance.X);
            mGame.ClickOn(enemy);
            Assert.Equal(enemy.MaximumHealth, enemy.CurrentHealth);
            // Two units of margin past the fog's edge, so the next click hits clearly outside the
            // fog.
            Assert.True(mGame.RunUntil(() => enemy.X < screen.FogOfWarInstance.X - 2, 60));

            var energy = GlobalData.InGameData.Energy;
            mGame.ClickOn(enemy);
            var info = GlobalContent.AbilityInfo["DirectDamageSpell"];
            // Damage and energy are compared with 0.5 of tolerance, since both values are not
            // whole numbers.
            Assert.Equal(enemy.MaximumHealth - info.BaseDamage, enemy.CurrentHealth, 0.5);
            Assert.Equal(energy - info.EnergyCost, GlobalData.InGameData.Energy, 0.5);
            Assert.True(GlobalData.InGameData.GetCooldown("DirectDamageSpell") > 0);
        }

        [Fact]
        public void TheUpgradeShovelSpendsItsCostAndLowersTheUnitsCost()
        {
            var screen = Battle.Start(mGame, "2_5", save => save.EnableState("UnlockedMagicShovel"));
            GlobalData.InGameData.Money = 500;
            // Both costs are read before the click, because buying the upgrade changes them.
            var upgradeCost = GlobalData.InGameData.NextUpgradeCost;
            var unitCost = screen.GetUnitCost("WoodenGuyRed");
            var button = GameFixture.Field<PositionedObject>(screen.PlayerStatHudInstance, "UpgradeButtonInstance");
            mGame.Frames(2);

            Battle.ClickOn(mGame, button, screen);
            Assert.Equal(1, GlobalData.InGameData.UpgradeLevel);
            Assert.Equal(500 - upgradeCost, GlobalData.InGameData.Money, 0.5);
            Assert.True(screen.GetUnitCost("WoodenGuyRed") < unitCost);
        }

        [Fact]
        public void DraggingScrollsTheCameraWithinTheLevelAndTheMinimapScrollsItBack()
        {
            var screen = Battle.Start(mGame, "2_5");
            var controller = screen.CameraControllerInstance;
            var destination = Camera.Main.DestinationRectangle;
            var start = Camera.Main.X;

            Battle.Drag(mGame, destination.Center.X, destination.Center.Y, -200);
            // A leftward drag of the cursor moves the camera right.
            Assert.True(Camera.Main.X > start);
            for (int i = 0; i < 5; i++)
            {
                // Starting 10 px in from the right edge with dx = 20 − Width ends the drag 10 px
                // in from the left edge. Five sweeps like this carry the camera well past the
                // level's end.
                Battle.Drag(mGame, destination.Right - 10, destination.Center.Y, 20 - destination.Width);
            }
            // The extra frames let the camera settle before its clamped position is checked.
            mGame.Frames(60);
            Assert.Equal(controller.MaximumX, Camera.Main.X, 0.01);

            var (x, y) = Battle.ScreenPoint(screen.MiniMapInstance, screen.HudLayer);
            Battle.Drag(mGame, x, y, 40);
            // The test expects a 40-pixel drag on the minimap to bring the camera back 20 units
            // from MaximumX, within 1 unit.
            Assert.Equal(controller.MaximumX - 20, Camera.Main.X, 1);

            // A late-game level's camera can show the player's base and the strong tower.
            screen = Battle.Start(mGame, "LateGameLevel10WBR");
            controller = screen.CameraControllerInstance;
            // The camera's X is its centre, so any X from MinimumX − half to MaximumX + half can
            // appear on screen.
            var halfWidth = Camera.Main.OrthogonalWidth / 2;
            foreach (var building in new[] { screen.PlayerBuildings[0], screen.EnemyBuildings.FindByName("enemyStrongTower") })
            {
                Assert.InRange(building.X, controller.MinimumX - halfWidth, controller.MaximumX + halfWidth);
            }
        }

        [Fact]
        public void Level1_1sTutorialAdvancesAsThePlayerDoesWhatItAsksAndUnlocksTheUnit()
        {
            // Kept internal and static so other test classes can play the same battle from their
            // own start.
            PlayLevel1_1(mGame, Battle.Start(mGame, "1_1"));
        }

        /// <summary>Plays 1-1's battle as its tutorial asks, to the win (LevelJobTests plays it from a new profile's Start).</summary>
        internal static void PlayLevel1_1(GameFixture game, GameScreen screen)
        {
            var destination = Camera.Main.DestinationRectangle;
            Battle.Dismiss(game, screen, "intro1");
            var camera = Camera.Main.X;
            // Dragging the view is one of the steps the tutorial asks for, and it must actually
            // move the camera.
            Battle.Drag(game, destination.Center.X, destination.Center.Y, -100);
            Assert.NotEqual(camera, Camera.Main.X);
            Battle.Dismiss(game, screen, "Talk about summon1");
            Battle.Dismiss(game, screen, "Talk about summon2");
            Battle.Dismiss(game, screen, "Talk about summon3");

            var icon = Battle.Icon(screen, ButtonActionType.CreateUnit, "WoodenGuyRed");
            // Waits until the player can afford the unit, so the click below is able to summon it.
            Assert.True(game.RunUntil(() => GlobalData.InGameData.Money >= screen.GetUnitCost("WoodenGuyRed"), 30), "No gold earned");
            Battle.ClickOn(game, icon, screen);
            Assert.Single(screen.PlayerCreeps);
            Battle.Dismiss(game, screen, "masterfullyDone");

            // Summon as the gold allows until the enemy base falls.
            Assert.True(game.RunUntil(() =>
            {
                // The predicate also plays the game: each time it is checked it summons if the
                // player can afford it, the cooldown is over and the level has not ended.
                if (GlobalData.InGameData.Money >= screen.GetUnitCost("WoodenGuyRed") && icon.GetCooldownTimeLeft() <= 0 && !screen.HasLevelEnded)
                {
                    Battle.ClickOn(game, icon, screen);
                }
                return screen.HasLevelEnded;
            }, 300), "The level was not won");
            Assert.Equal(WinOrLoseOrPlaying.Win, screen.WinOrLoseOrPlaying);
            // Winning 1-1 is expected to unlock the unit through the script.
            Assert.True(GlobalData.ProfileManager.PlayerSave.GetCreepUnlockStatusFor("WoodenGuyRed").UnlockedThroughScript);
        }

        [Fact]
        public void Level2_10sScriptUnlocksTheMilitarySchoolAndThePorcupineWhenTheEnemyBaseFalls()
        {
            var screen = Battle.Start(mGame, "2_10");
            var save = GlobalData.ProfileManager.PlayerSave;
            Assert.False(save.HasStateEverBeenEnabled("UnlockedDen"));
            // Two frames let the script start before the base is destroyed.
            mGame.Frames(2);
            // Bases count as Barracks, the first building of the build order, that the script waits on.
            var enemyBase = Assert.Single(screen.EnemyBuildings, building => building.BuildingInfo.IsBase);

            // Dealing the base's full health as damage, with no attacker, destroys it at once.
            enemyBase.TakeDamage(enemyBase.MaximumHealth, null);
            Assert.True(mGame.RunUntil(() => save.HasStateEverBeenEnabled("UnlockedDen"), 5));
            Assert.True(save.GetCreepUnlockStatusFor("PorcupineBlue").UnlockedThroughScript);
        }

        [Fact]
        public void ALateGameLevelsTowersFallingEndItsPhasesSpawnersAndPhase3BringsItsSurges()
        {
            var screen = Battle.Start(mGame, "LateGameLevel7WKB");
            mGame.Frames(2);
            // The level's running continuous spawners are read from the screen's private list by
            // name.
            var spawners = GameFixture.Field<List<ContinuousSpawnPeriod>>(screen, "mContinuousSpawns");
            var weakTower = screen.EnemyBuildings.FindByName("enemyWeakTower");
            weakTower.TakeDamage(weakTower.MaximumHealth, null);
            // Five frames let the tower's fall move the script into phase 2.
            mGame.Frames(5);
            Assert.Contains(spawners, spawner => spawner.Name == "phase2SlowSpawner");

            // The medium tower falls before phase 2's second surge.
            var mediumTower = screen.EnemyBuildings.FindByName("enemyMediumTower");
            mediumTower.TakeDamage(mediumTower.MaximumHealth, null);
            // The set holds every distinct bomb guy seen across checks, so creeps that die or
            // leave the list before the third arrives are still counted.
            var bombGuys = new HashSet<CreepBase>();
            // One comes as the tower falls, and one with each surge 30 and 45 s later.
            Assert.True(mGame.RunUntil(() =>
            {
                bombGuys.UnionWith(screen.EnemyCreeps.Where(creep => creep.CreepType == "BombGuyBlue"));
                return bombGuys.Count == 3;
            }, 50), "Phase 3's surges did not come");
            // The phase 2 spawner is expected to end once phase 3 begins.
            Assert.DoesNotContain(spawners, spawner => spawner.Name == "phase2SlowSpawner");
        }
    }
}
