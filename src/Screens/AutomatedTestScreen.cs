/*
 * Runs a fixed set of gameplay checks at screen start-up and throws an exception as soon as any
 * expected outcome is missing. It stands in for the game screen so that creeps can attack, die,
 * spawn and fire projectiles without a full level. Initialize loads static content, then
 * AddToManagers resets the camera and calls CustomInitialize, which installs a fresh PlayerSave,
 * creates the creep lists and runs each test in turn. Every test builds creeps through
 * CreatePlayerCreep or CreateEnemyCreep, drives them directly, then compares health, money, energy
 * or creep counts against expected values. Tests share the creep lists and the global save, so
 * later tests see earlier tests' creeps and totals.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Localization;

using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;

using FlatRedBall.Gui;
using FlatRedBall.IO;

using Strings = FlatRedBall.Localization.LocalizationManager;
using NewBaron.DataTypes;
using NewBaron;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
namespace NewBaron.Screens
{
	/// <summary>
	/// Game-screen members that no test needs throw NotImplementedException, so creep code that
	/// reaches one of them during a test ends the run with that exception.
	/// </summary>
	public class AutomatedTestScreen : Screen, IGameScreen
	{
		#region Fields/Properties

		/// <summary>
		/// The three creep lists are null until CustomInitialize creates them, and the creation
		/// helpers add every creep to them.
		/// </summary>
		public FlatRedBall.Math.PositionedObjectList<CreepBase> CreepList { get; set; }
		public FlatRedBall.Math.PositionedObjectList<CreepBase> PlayerCreeps { get; set; }
		public FlatRedBall.Math.PositionedObjectList<CreepBase> EnemyCreeps { get; set; }
		public FlatRedBall.Math.PositionedObjectList<PoisonCloud> PoisonCloudList { get; set; }
		public FlatRedBall.Math.PositionedObjectList<BuildingBase> BuildingList { get { throw new NotImplementedException(); } }
		public FlatRedBall.Math.PositionedObjectList<BuildingBase> PlayerBuildings { get { throw new NotImplementedException(); } }
		public FlatRedBall.Math.PositionedObjectList<BuildingBase> EnemyBuildings { get { throw new NotImplementedException(); } }
		public FlatRedBall.Graphics.Layer HudLayer { get { throw new NotImplementedException(); } }
		public List<FlatRedBall.Sprite> AttackParticleList { get { throw new NotImplementedException(); } }
		public FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.IconWithNumber> IconWithNumberList { get { throw new NotImplementedException(); } }

		/// <summary>
		/// Created with the screen, so creeps can add projectiles before CustomInitialize runs;
		/// LandAllProjectiles reads this list.
		/// </summary>
		FlatRedBall.Math.PositionedObjectList<HomingProjectile> mProjectileList = new FlatRedBall.Math.PositionedObjectList<HomingProjectile>();

		public FlatRedBall.Math.PositionedObjectList<HomingProjectile> ProjectileList
		{
			get { return mProjectileList; }
		}

		public CameraController CameraControllerInstance { get { throw new NotImplementedException(); } }
		#endregion

		public AutomatedTestScreen() : base("AutomatedTestScreen")
		{
		}

		/// <summary>
		/// The content manager name must be non-empty before anything else runs. The tests run only
		/// when addToManagers is true, because CustomInitialize is reached only through
		/// AddToManagers.
		/// </summary>
		public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
				AddToManagers();
			}
		}

		/// <summary>
		/// The camera reset comes before CustomInitialize, so the tests run with the screen fully
		/// set up.
		/// </summary>
		public override void AddToManagers()
		{
			base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
		}

		/// <summary>
		/// Once the screen has flagged its activity as finished, the custom per-frame work is
		/// skipped.
		/// </summary>
		public override void Activity(bool firstTimeCalled)
		{
			base.Activity(firstTimeCalled);
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}
		}

		public override void Destroy()
		{
			base.Destroy();
			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
			// The flag is changed and then put back, so the shape manager's setting is the same
			// after this method as before it.
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		public virtual void AddToManagersBottomUp()
		{
			CameraSetup.ResetCamera(SpriteManager.Camera);
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
		}

		public virtual void ConvertToManuallyUpdated()
		{
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			// Throws for null or "", which stops Initialize before any test runs.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			CustomLoadStaticContent(contentManagerName);
		}

		[Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
			return null;
		}

		/// <summary>
		/// Returns null for every name; this screen holds no named files.
		/// </summary>
		public static object GetFile(string memberName)
		{
			return null;
		}

		object GetMember(string memberName)
		{
			return null;
		}

		void CustomInitialize()
		{
			// Replaces the global save, so the money and energy totals that the tests measure
			// start from a new save and not from an earlier session.
			GlobalData.ProfileManager.PlayerSave = new Data.PlayerSave();
			this.CreepList = new PositionedObjectList<CreepBase>();
			this.PlayerCreeps = new PositionedObjectList<CreepBase>();
			this.EnemyCreeps = new PositionedObjectList<CreepBase>();

            TestBlackBomb();
            TestBlueSlug();
            TestRedBomb();
            TestRedCroc();
            TestWhiteSlug();
            TestCrocWhite();

            TestProfile();
        }

        /// <summary>
        /// Creates a white egg next to a white croc and applies one frame of abilities, so the
        /// croc's effect is placed on the egg. Then it deals overwhelming damage and requires the
        /// egg to come back through its revive flag.
        /// </summary>
        private void TestCrocWhite()
        {
            var eggCountBeforeCrocCreation = this.PlayerCreeps.Count(item => item.EnemyInfo == GlobalContent.EnemyInfo["EggWhite"]);

            var croc = this.CreatePlayerCreep(GlobalContent.EnemyInfo["CrocWhite"]);

            var eggGenerated = this.CreatePlayerCreep(GlobalContent.EnemyInfo["EggWhite"]);
            ApplyAbilitiesForThisFrame();

            eggGenerated.TakeDamage(1000000, null);
            eggGenerated.DieIfHealthIs0();
            if(!eggGenerated.HasBeenRevived)
            {
                throw new Exception("Egg should revive");
            }

        }

        /// <summary>
        /// Simulates one frame of ability processing: first the aura pass over all three lists,
        /// then each creep runs the timed effect of every ability placed on it.
        /// </summary>
        private void ApplyAbilitiesForThisFrame()
        {
            GameScreen.ApplyAuraAbilitiesToCreeps(this.CreepList, this.PlayerCreeps, this.EnemyCreeps);

            foreach (var creep in this.CreepList)
            {
                foreach (var ability in creep.CreepAbilitiesPlacedOnThis)
                {
                    ability.OnTimedApplyToOwner(creep);
                }
            }
        }

        /// <summary>
        /// The gain is checked against a 0.1 tolerance on a double. Example: energy 10 before and
        /// 12 after gives 2, |2 − 2| = 0, so it passes; 11.85 after gives 1.85, off by 0.15, so it
        /// fails.
        /// </summary>
        private void TestBlueSlug()
		{
			double existingEnergy = GlobalData.ProfileManager.PlayerSave.InGameData.Energy;

			var blueSlug = CreatePlayerCreep("SlugBlue");
			var woodGuy = CreateEnemyCreep("WoodenGuyBlack");

			blueSlug.PerformAttackOn(woodGuy);

			// The attack may only launch a projectile, so projectiles are landed at once to apply
			// its effect before the energy is read.
			this.LandAllProjectiles();

			double newEnergy = GlobalData.ProfileManager.PlayerSave.InGameData.Energy;

			const int expectedEnergyGain = 2;

			if(Math.Abs(expectedEnergyGain - (newEnergy - existingEnergy)) > .1f)
			{
				throw new Exception();
			}

			woodGuy.Destroy();
			blueSlug.Destroy();
        }

		/// <summary>
		/// Checks both directions of the white slug's money effect: a player hit should add 2, and
		/// an enemy white slug hitting a player creep should take away 1.
		/// </summary>
		private void TestWhiteSlug()
		{
			double existingMoney = GlobalData.ProfileManager.PlayerSave.InGameData.Money;

			var whiteSlug = CreatePlayerCreep("SlugWhite");
			var woodGuy = CreateEnemyCreep("WoodenGuyBlack");


			whiteSlug.PerformAttackOn(woodGuy);
			this.LandAllProjectiles();


			double newMoney = GlobalData.ProfileManager.PlayerSave.InGameData.Money;

			const int expectedMoneyGain = 2;
			if(Math.Abs(expectedMoneyGain - (newMoney - existingMoney)) > .1f)
			{
				throw new Exception();
			}

			// Losing some money:
			existingMoney = GlobalData.ProfileManager.PlayerSave.InGameData.Money;

			var enemyWhiteSlug = CreateEnemyCreep("SlugWhite");
			enemyWhiteSlug.PerformAttackOn(whiteSlug);
			this.LandAllProjectiles();

			newMoney = GlobalData.ProfileManager.PlayerSave.InGameData.Money;
			
			const int expectedMoneyLoss = -1;
			if(Math.Abs(expectedMoneyLoss - (newMoney - existingMoney)) > .1f)
			{
				throw new Exception();
			}

			woodGuy.Destroy();
			whiteSlug.Destroy();
			enemyWhiteSlug.Destroy();
		}

        private void LandAllProjectiles()
        {
			// Walks from the end so the remaining indices stay valid if landing a projectile
			// removes it from the list.
			for(int i = this.ProjectileList.Count - 1; i > -1; i--)
			{
				this.ProjectileList[i].OnReachDestination();
			}
        }

        /// <summary>
        /// Kills a black wooden guy first, then kills a black bomb. Any living black wooden guy
        /// left among the enemies afterwards counts as one the bomb spawned.
        /// </summary>
        private void TestBlackBomb()
		{
			var guy = CreateEnemyCreep("WoodenGuyBlack");
			guy.TakeDamage(10000000000, null);
			guy.DieIfHealthIs0();


			var bomb = CreateEnemyCreep("BombGuyBlack");
			bomb.TakeDamage(100000000, null);
			bomb.DieIfHealthIs0 ();

			// The IsDead filter keeps the wooden guy killed above out of the count.
			int numNewGuys = EnemyCreeps.Count(item => !item.IsDead && item.EnemyInfo.Name == "WoodenGuyBlack");


			if(numNewGuys > 0)
			{
				throw new Exception("Black Bombs are creating black wooden guys when a black wooden guy is dead");
			}

			guy.Destroy();
			bomb.Destroy();




		}

        /// <summary>
        /// First requires the level-1 threshold from global content to match ExperienceForLevel(1).
        /// Then, for experience 0, 25, … 2225, the current rank must hold that experience in the
        /// range [ExperienceForLevel(rank), ExperienceForLevel(rank + 1)).
        /// </summary>
        private void TestProfile()
        {
            var ps = new NewBaron.Data.PlayerSave();
            var firstLevelExperience = GlobalContent.ProfileStats["ForLevel1"].Value;
            var expectedFirstLevelExperience = Data.PlayerSave.ExperienceForLevel(1);

            if (firstLevelExperience != expectedFirstLevelExperience)
            {
                throw new Exception();
            }

            for (int i = 0; i < 90; i++)
            {

                ps.Experience = i * 25;
                var rank = ps.CurrentRank;

                var startOfCurrentRankExperience = Data.PlayerSave.ExperienceForLevel(rank);
                var endOfCurrentRankExperience = Data.PlayerSave.ExperienceForLevel(rank + 1);

                if(startOfCurrentRankExperience > ps.Experience || endOfCurrentRankExperience <= ps.Experience)
                {
                    throw new Exception();
                }

            }

            ps.Experience = 100;

        }

        /// <summary>
        /// The wooden guy's health must drop below its maximum once the bomb dies. It never attacks
        /// itself, so that damage must come from the bomb's death.
        /// </summary>
        private void TestRedBomb()
		{
			var bomb = CreatePlayerCreep("BombGuyRed");
			var woodGuy = CreateEnemyCreep("WoodenGuyWhite");

			// set the red bomb's health low so that it dies when it is attacked
			bomb.CurrentHealth = 1;


			woodGuy.PerformAttackOn(bomb);
			bomb.DieIfHealthIs0 ();


			if(woodGuy.CurrentHealth == woodGuy.MaximumHealth)
			{
				throw new Exception("Red bombs are not dealing damage when they die");
			}

			bomb.Destroy();
			woodGuy.Destroy();

		}

		/// <summary>
		/// Both enemy wooden guys stand at X = 3 and only the first is attacked. Damage to the
		/// second shows that the croc's attack hits every target in range.
		/// </summary>
		private void TestRedCroc()
		{
			var crocodile = CreatePlayerCreep("CrocRed");
			var woodGuyPlayer = CreatePlayerCreep("WoodenGuyRed");

			var woodGuy = CreateEnemyCreep ("WoodenGuyRed");
			woodGuy.X = 3;
			var woodGuy2 = CreateEnemyCreep ("WoodenGuyRed");
			woodGuy2.X = 3;



			crocodile.PerformAttackOn(woodGuy);

			if(woodGuy.CurrentHealth == woodGuy.MaximumHealth || woodGuy2.CurrentHealth == woodGuy2.MaximumHealth)
			{
				throw new Exception("Range attack from croc is not being applied");
			}
			crocodile.Destroy();
			woodGuyPlayer.Destroy();
			woodGuy.Destroy();
			woodGuy2.Destroy();
		}


		CreepBase CreatePlayerCreep(DataTypes.EnemyInfo enemyInfo)
		{
			return CreatePlayerCreep(enemyInfo.Name);
		}

		/// <summary>
		/// Player creeps get team 0 and face right, and SetStats applies the full stats from the
		/// named EnemyInfo entry. An unknown name fails at the dictionary lookup.
		/// </summary>
		CreepBase CreatePlayerCreep(string enemyInfoName)
		{
			
			var creep = new CreepBase(ContentManagerName);
			creep.SetStats(GlobalContent.EnemyInfo[enemyInfoName]);
			creep.GameScreen = this;
			creep.TeamIndex = 0;
			creep.Direction = Entities.GameScreen.Direction.Right;

			this.CreepList.Add(creep);
			this.PlayerCreeps.Add(creep);

			return creep;
		}

		/// <summary>
		/// Enemy creeps get team 1. EnemyInfo is assigned directly instead of through SetStats, and
		/// Direction is left at its default.
		/// </summary>
		CreepBase CreateEnemyCreep(string enemyInfoName)
		{
			var creep = new CreepBase(ContentManagerName);
			creep.EnemyInfo = GlobalContent.EnemyInfo[enemyInfoName];
			creep.GameScreen = this;
			creep.TeamIndex = 1;

			this.CreepList.Add(creep);
			this.EnemyCreeps.Add(creep);
			return creep;
		}

		void CustomActivity(bool firstTimeCalled)
		{
		}

		void CustomDestroy()
		{
		}

		static void CustomLoadStaticContent(string contentManagerName)
		{
		}

		/// <summary>
		/// The source object is not used, and a particle sprite is added with a null texture.
		/// </summary>
		public FlatRedBall.Sprite CreateParticleSprite(FlatRedBall.PositionedObject source)
		{
			return FlatRedBall.SpriteManager.AddParticleSprite(null);
		}

		public void ShowEndLevelUi(WinOrLoseOrPlaying winOrLose, LossReason lossReason)
		{
			throw new NotImplementedException();
		}



		public int NumberOfPlayerOwnedInstances(string buildingType)
		{
			throw new NotImplementedException();
		}

		public int NumberOfPlayerOwnedInstances(string buildingType, bool mustBeComplete)
		{
			throw new NotImplementedException();
		}

		public BuildingBase GetPlayerOwnedBuildingInstance(string buildingType)
		{
			throw new NotImplementedException();
		}

		public int MaximumInstancesAllowed(string buildingType)
		{
			throw new NotImplementedException();
		}

		public float PlayerBuildingStartX { get {throw new NotImplementedException();} set {throw new NotImplementedException(); }}

		public float EnemyBuildingStartX { get {throw new NotImplementedException();} set {throw new NotImplementedException(); }}


		public void FillWithCreepsInRange(CreepBase creepToMeasureFrom, float radius, FlatRedBall.Math.PositionedObjectList<CreepBase> listToFill, DataTypes.EnemyInfoTypes.CreepTargetType targetType)
		{
			throw new NotImplementedException();
		}

		public void FillWithCreepsInRange(BuildingBase buildingToMeasureFrom, float radius, FlatRedBall.Math.PositionedObjectList<CreepBase> listToFill, DataTypes.EnemyInfoTypes.CreepTargetType targetType)
		{
			throw new NotImplementedException();
		}


		public void PerformAbility(AbilityInfo abilityInfo, CreepBase creepOver, ActionSource abilitySource, float worldX, float worldY)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Right-walking spawns join the player side and any other direction joins the enemy side.
		/// The action source does not affect which side is chosen.
		/// </summary>
		public CreepBase SpawnCreep(string enemyType, Entities.GameScreen.Direction directionToWalk, ActionSource actionSource)
		{
			CreepBase newCreep = null;
			
			if(directionToWalk == Entities.GameScreen.Direction.Right)
			{
				newCreep = this.CreatePlayerCreep(enemyType);
			}
			else
			{
				newCreep = this.CreateEnemyCreep(enemyType);
			}

			return newCreep;
		}

		/// <summary>
		/// Callers receive null, so no icon is shown during tests.
		/// </summary>
		public NewBaron.Entities.GameScreen.Hud.IconWithNumber ShowRisingIcon(FlatRedBall.PositionedObject iconSpawnLocation, NewBaron.Entities.GameScreen.Hud.IconWithNumber.VariableState iconState)
		{
			return null;
		}
		
	}
}
