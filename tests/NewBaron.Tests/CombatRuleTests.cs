/*
 * Checks combat rules on a fresh level 2_5 battle started through Battle.Start on the one shared
 * GameFixture. Each test puts creeps, buildings or abilities straight onto the screen, steps time
 * with Frames or RunUntil at 1/30 s a frame, and then checks positions, health, money,
 * construction state and the screen's lists. The collection "Game" gives every test the same
 * running game, and test parallelization is off for the assembly, so each test leaves the screen
 * for the next Battle.Start to replace.
 */
using System.Collections.Generic;
using System.Linq;
using NewBaron.DataTypes.EnemyInfoTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GeneralGui;
using NewBaron.Screens;
using Xunit;

namespace NewBaron.Tests
{
    /// <summary>
    /// The rules of a fight, through a battle's own creeps, buildings and abilities. Level 2_5
    /// spawns its first enemy after twenty seconds, so the field is the test's until then.
    /// </summary>
    [Collection("Game")]
    public class CombatRuleTests
    {
        /// <summary>
        /// The shared game: every Frames or RunUntil call advances the same program that the other
        /// test classes use.
        /// </summary>
        readonly GameFixture mGame;

        public CombatRuleTests(GameFixture game)
        {
            mGame = game;
        }

        [Fact]
        public void CreepsWalkTowardTheOtherSideAndStopToAttackInRange()
        {
            var screen = Battle.Start(mGame, "2_5");
            var unit = screen.SpawnCreep("WoodenGuyRed", Direction.Right, ActionSource.PlayerInitiated);
            var enemy = screen.SpawnCreep("SlugGreen", Direction.Left, ActionSource.Script);
            // Closer than the enemy's buildings, so that the two meet beyond their reach.
            enemy.X = 25;
            float unitX = unit.X, enemyX = enemy.X;
            // Fifteen frames are half a second, so each creep must have advanced toward the other
            // from its recorded X.
            mGame.Frames(15);
            Assert.True(unit.X > unitX);
            Assert.True(enemy.X < enemyX);

            // The enemy losing health is the proof of a first hit, awaited for up to 10 seconds.
            Assert.True(mGame.RunUntil(() => enemy.CurrentHealth < enemy.MaximumHealth, 10), "No attack");
            unitX = unit.X;
            // After the hit, another half second with an unchanged X shows the unit stopped to
            // fight instead of walking on.
            mGame.Frames(15);
            Assert.Equal(unitX, unit.X);
            Assert.True(unit.IsInRange(enemy.X, unit.AttackRange));
        }

        [Fact]
        public void DamageLowersHealthAndACreepAtZeroDiesAndLeavesTheCreepLists()
        {
            var screen = Battle.Start(mGame, "2_5");
            var enemy = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            // Money is recorded before the kill, and afterwards the test only asks for at least
            // the kill reward on top of it.
            var money = GlobalData.InGameData.Money;

            enemy.TakeDamage(30);
            // One frame lets the screen apply the damage before health is read.
            mGame.Frames(1);
            Assert.Equal(enemy.MaximumHealth - 30, enemy.CurrentHealth);
            Assert.False(enemy.IsDead);

            // Damage equal to the whole maximum takes health to zero or below, whatever the
            // earlier 30 left.
            enemy.TakeDamage(enemy.MaximumHealth);
            mGame.Frames(1);
            Assert.True(enemy.IsDead);
            Assert.True(GlobalData.InGameData.Money >= money + enemy.EnemyInfo.KillReward);
            // Removal from CreepList may take several frames after death, so the test waits up to
            // 5 seconds.
            Assert.True(mGame.RunUntil(() => !screen.CreepList.Contains(enemy), 5), "The dead creep stayed");
            Assert.DoesNotContain(enemy, screen.EnemyCreeps);
        }

        [Fact]
        public void ABuildingIsConstructedGainsRoomsUpToFourAndIsDestroyedAtZeroHealth()
        {
            var screen = Battle.Start(mGame, "2_5");
            var info = GlobalContent.BuildingInfo["Armory"];
            var armory = screen.CreateNewBuilding(Direction.Right, "Armory", float.NaN, false);
            Assert.Equal(ConstructionState.UnderInitialConstruction, armory.ConstructionState);

            // Construction must finish within the building's base build time plus one second of
            // frames.
            Assert.True(mGame.RunUntil(() => armory.ConstructionState == ConstructionState.Complete, info.BaseBuildTime + 1));
            Assert.Equal(1, armory.NumberOfRooms);
            Assert.Equal(info.BaseMaxHP, armory.CurrentHealth);

            armory.StartUpgrade(true);
            Assert.Equal(ConstructionState.ExpandingRoom, armory.ConstructionState);
            Assert.True(mGame.RunUntil(() => armory.NumberOfRooms == 2, info.ExpansionBuildTime + 1));
            // The second room adds one ExpansionHP to BaseMaxHP.
            Assert.Equal(info.BaseMaxHP + info.ExpansionHP, armory.MaximumHealth);

            // Four rooms at most: then the menu offers no more.
            GlobalData.InGameData.Money = 1000;
            var button = Battle.BuildButton(screen, "BuildButton2");
            screen.BuildMenuInstance.UpdateBuildButtons();
            // With two rooms and 1000 gold, the button for another room is enabled.
            Assert.Equal(BuildButton1.EnabledState.Enabled, button.CurrentEnabledStateState);
            // Each pass starts an upgrade and completes it at once, so from two rooms two passes
            // reach four.
            while (armory.NumberOfRooms < 4)
            {
                armory.StartUpgrade(true);
                armory.ForceCompleteConstruction();
            }
            screen.BuildMenuInstance.UpdateBuildButtons();
            Assert.Equal(BuildButton1.EnabledState.Disabled, button.CurrentEnabledStateState);

            armory.TakeDamage(armory.MaximumHealth, null);
            Assert.True(mGame.RunUntil(() => !screen.PlayerBuildings.Contains(armory), 5), "The building stood");
            // Losing a player building does not end the level on its own.
            Assert.False(screen.HasLevelEnded);
        }

        [Fact]
        public void AnAbilityActsOnTheCreepsItTargetsOnly()
        {
            var screen = Battle.Start(mGame, "2_5");
            var unit = screen.SpawnCreep("WoodenGuyRed", Direction.Right, ActionSource.PlayerInitiated);
            var near = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            var far = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            // The plant is placed at near's X, 40, so far at 70 can show whether the effect
            // spreads beyond its target.
            near.X = 40;
            far.X = 70;
            // Both creeps start 50 below their maximum, so a heal shows as a rise above that mark
            // and the plant's damage as a drop below it.
            unit.TakeDamage(50);
            near.TakeDamage(50);

            // A heal over time on the player's unit, and a stink plant among the enemies.
            screen.PerformAbility(GlobalContent.AbilityInfo["HoTSpell"], unit, ActionSource.Script, unit.X);
            screen.PerformAbility(GlobalContent.AbilityInfo["Plant"], null, ActionSource.Script, near.X);
            mGame.Frames(30);

            Assert.True(unit.CurrentHealth > unit.MaximumHealth - 50);
            Assert.True(near.CurrentHealth < near.MaximumHealth - 50);
            Assert.Equal(far.MaximumHealth, far.CurrentHealth);
        }

        [Fact]
        public void ARangedUnitsShotsTiltAlongTheirFlightOnBothSides()
        {
            var screen = Battle.Start(mGame, "2_5");
            var unit = screen.SpawnCreep("SlugRed", Direction.Right, ActionSource.PlayerInitiated);
            var enemy = screen.SpawnCreep("SlugGreen", Direction.Left, ActionSource.Script);
            enemy.X = 25;
            // Holds each direction that has shown a nonzero tilt; the wait ends once both Right
            // and Left are present.
            var tilted = new HashSet<Direction>();
            Assert.True(mGame.RunUntil(() =>
            {
                foreach (var shot in screen.ProjectileList)
                {
                    // Rising to the right turns anticlockwise; to the left, clockwise.
                    var turn = shot.RotationZ * shot.YVelocity * (shot.Direction == Direction.Right ? 1 : -1);
                    Assert.True(turn >= 0, shot.Direction + " shot tilts against its flight");
                    // Level flight, where turn is 0, passes the check but does not count as
                    // tilted.
                    if (turn > 0) tilted.Add(shot.Direction);
                }
                return tilted.Count == 2;
            }, 10), "No shots");
        }

        [Fact]
        public void AbilitiesFromSpellsAttacksAndWeakeningChangeDamageAndHealthAsTheySay()
        {
            var screen = Battle.Start(mGame, "2_5");
            var unit = screen.SpawnCreep("WoodenGuyRed", Direction.Right, ActionSource.PlayerInitiated);
            var enemy = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            enemy.X = 60;

            // A spell received, and one cast near the owner (not near the origin), raise its damage.
            unit.CreepAbilitiesPlacedOnThis.Add(new DamageModOnReceiveSpell { Amount = 7, DamageModSecondsLasting = 10 });
            screen.PerformAbility(GlobalContent.AbilityInfo["HoTSpell"], unit, ActionSource.Script, unit.X);
            var onCast = new DamageModOnSpellCast { Amount = 5, DamageModSecondsLasting = 10, Radius = 3 };
            enemy.CreepAbilitiesPlacedOnThis.Add(onCast);
            // The cast point is one unit from the enemy, inside the modifier's radius of 3.
            onCast.OnSpellCast(enemy, enemy.X + 1, enemy.Y);
            unit.GetDamageToOtherCreep(enemy, out _, out var unitModification);
            enemy.GetDamageToOtherCreep(unit, out _, out var enemyModification);
            Assert.Equal(7, unitModification);
            Assert.Equal(5, enemyModification);

            // Weakening takes that share of the maximum health.
            var maximum = enemy.MaximumHealth;
            enemy.AddAbilityToThis(new Weaken { Owner = enemy, MaxHealthPercentageReduce = 0.3f });
            // A reduction of 0.3 leaves 70% of the former maximum, compared to within 0.01.
            Assert.Equal(maximum * 0.7f, enemy.MaximumHealth, 0.01);

            // Poison and a building's damage over time that do not stack are placed once.
            var tower = screen.EnemyBuildings[0];
            var poison = new PoisonOnAttack { Amount = 1 };
            var dot = new BuildingHealthDot { Amount = -10, SecondsLasting = float.PositiveInfinity };
            // Applying both attacks twice checks that a second attack does not add a second
            // effect.
            for (int i = 0; i < 2; i++)
            {
                float modification = 0;
                poison.OnAttack(unit, enemy, 0, ref modification);
                dot.OnAttack(unit, tower, 0, ref modification);
            }
            Assert.Single(enemy.CreepAbilitiesPlacedOnThis.OfType<Poison>());
            var health = tower.CurrentHealth;
            mGame.Frames(30);
            // Over 30 frames, one second, the tower must lose 10 health, give or take 0.5.
            Assert.Equal(health - 10, tower.CurrentHealth, 0.5);
        }
    }
}
