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
        readonly GameFixture mGame;

        public CombatRuleTests(GameFixture game)
        {
            mGame = game;
        }

        [Fact]
        public void CreepsWalkTowardTheOtherSideAndStopToAttackInRange()
        {
            var screen = Battle.Start(mGame, "2_5");
            // The player's unit walks right and the enemy walks left.
            var unit = screen.SpawnCreep("WoodenGuyRed", Direction.Right, ActionSource.PlayerInitiated);
            var enemy = screen.SpawnCreep("SlugGreen", Direction.Left, ActionSource.Script);
            // Closer than the enemy's buildings, so that the two meet beyond their reach.
            enemy.X = 25;
            float unitX = unit.X, enemyX = enemy.X;
            mGame.Frames(15);
            Assert.True(unit.X > unitX);
            Assert.True(enemy.X < enemyX);

            // The first hit shows as lost health on the enemy.
            Assert.True(mGame.RunUntil(() => enemy.CurrentHealth < enemy.MaximumHealth, 10), "No attack");
            unitX = unit.X;
            mGame.Frames(15);
            // A creep in range stands still while it attacks.
            Assert.Equal(unitX, unit.X);
            Assert.True(unit.IsInRange(enemy.X, unit.AttackRange));
        }

        [Fact]
        public void DamageLowersHealthAndACreepAtZeroDiesAndLeavesTheCreepLists()
        {
            var screen = Battle.Start(mGame, "2_5");
            var enemy = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            var money = GlobalData.InGameData.Money;

            // One frame lets the damage take effect.
            enemy.TakeDamage(30);
            mGame.Frames(1);
            Assert.Equal(enemy.MaximumHealth - 30, enemy.CurrentHealth);
            Assert.False(enemy.IsDead);

            enemy.TakeDamage(enemy.MaximumHealth);
            mGame.Frames(1);
            Assert.True(enemy.IsDead);
            // At least, since gold keeps coming in over time.
            Assert.True(GlobalData.InGameData.Money >= money + enemy.EnemyInfo.KillReward);
            // Removal from the lists may take some frames after death.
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

            // The limit is the build time plus one.
            Assert.True(mGame.RunUntil(() => armory.ConstructionState == ConstructionState.Complete, info.BaseBuildTime + 1));
            Assert.Equal(1, armory.NumberOfRooms);
            // One room holds BaseMaxHP.
            Assert.Equal(info.BaseMaxHP, armory.CurrentHealth);

            armory.StartUpgrade(true);
            Assert.Equal(ConstructionState.ExpandingRoom, armory.ConstructionState);
            Assert.True(mGame.RunUntil(() => armory.NumberOfRooms == 2, info.ExpansionBuildTime + 1));
            // Each room adds ExpansionHP. For example, a base of 100 and rooms of 50 give 150 for
            // two rooms.
            Assert.Equal(info.BaseMaxHP + info.ExpansionHP, armory.MaximumHealth);

            // Four rooms at most: then the menu offers no more.
            GlobalData.InGameData.Money = 1000;
            var button = Battle.BuildButton(screen, "BuildButton2");
            // The buttons are refreshed after the money change, so their state reflects it.
            screen.BuildMenuInstance.UpdateBuildButtons();
            Assert.Equal(BuildButton1.EnabledState.Enabled, button.CurrentEnabledStateState);
            // ForceCompleteConstruction finishes each room at once, with no waiting.
            while (armory.NumberOfRooms < 4)
            {
                armory.StartUpgrade(true);
                armory.ForceCompleteConstruction();
            }
            screen.BuildMenuInstance.UpdateBuildButtons();
            Assert.Equal(BuildButton1.EnabledState.Disabled, button.CurrentEnabledStateState);

            armory.TakeDamage(armory.MaximumHealth, null);
            Assert.True(mGame.RunUntil(() => !screen.PlayerBuildings.Contains(armory), 5), "The building stood");
            // Losing a non-base building does not end the level.
            Assert.False(screen.HasLevelEnded);
        }

        [Fact]
        public void AnAbilityActsOnTheCreepsItTargetsOnly()
        {
            var screen = Battle.Start(mGame, "2_5");
            var unit = screen.SpawnCreep("WoodenGuyRed", Direction.Right, ActionSource.PlayerInitiated);
            var near = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            var far = screen.SpawnCreep("CrocBlue", Direction.Left, ActionSource.Script);
            // The plant lands at 40, so the creep at 70 is outside it.
            near.X = 40;
            far.X = 70;
            // Damage comes first, so the heal shows without being capped at full health.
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
    }
}
