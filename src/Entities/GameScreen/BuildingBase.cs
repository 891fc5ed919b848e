using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using Microsoft.Xna.Framework;
using NewBaron.DataTypes.EnemyInfoTypes;
using NewBaron.Screens;

namespace NewBaron.Entities.GameScreen
{
    public partial class BuildingBase
    {
        #region Per-level constants

        // The global ("shovel") upgrade level is bought on the player's main building. Each level
        // compounds these on the player's units and abilities (InGameData, CreepBase).

        /// <summary>
        /// Seconds after a global upgrade before the next one can be bought.
        /// </summary>
        public static float LevelUpTime = 30;

        /// <summary>
        /// Cost of the first global upgrade; each later one costs CostIncreasePerLevel more,
        /// compounded.
        /// </summary>
        public static float Level1UpgradeCost = 100;
        public static float CostIncreasePerLevel = .5f;

        /// <summary>
        /// Fractions taken off unit and ability cooldowns and costs per upgrade level, compounded.
        /// </summary>
        public static float CdrPerLevel = .1f;
        public static float AbilityCdrPerLevel = .1f;
        public static float CostReductionPerLevel = .1f;
        public static float AbilityCostReductionPerLevel = .1f;

        /// <summary>
        /// Fractions of the base stats added to the player's units per upgrade level.
        /// </summary>
        public static float DamageIncreasePerLevel = .1f;
        public static float HpIncreasePerLevel = .1f;
        public static float SpeedIncreasePerLevel = .1f;

        const float ProgressBarHalfWidth = 3;

        #endregion

        #region Fields

        NewBaron.DataTypes.BuildingInfo mBuildingInfo;

        float mCurrentHealth;

        double mConstructionDuration;

        bool mIsDead;

        bool mAddsIncome;

        double mLastAttackTime = double.NegativeInfinity;

        double mTimeLastDamaged = double.NegativeInfinity;

        Layer mProgressBarLayer;

        List<CreepAbility> mCreepAbilitiesPlacedOnThis = new List<CreepAbility>();

        PositionedObjectList<CreepBase> mCreepsInRange;

        static NewBaron.Data.SoundEffectPool sConstructionSoundPool;

        #endregion

        #region Properties

        public int TeamIndex { get; set; }

        /// <summary>
        /// Right for the player's buildings (their creeps walk right), Left for the enemy's.
        /// </summary>
        public Direction Direction { get; set; }

        /// <summary>
        /// The team as a state: its value is the TeamIndex.
        /// </summary>
        public Team CurrentTeamState
        {
            get { return (Team)TeamIndex; }
            set { TeamIndex = (int)value; }
        }

        public NewBaron.Screens.IGameScreen GameScreen { get; set; }

        /// <summary>
        /// Off for the buildings the screen makes. No building spawns creeps by itself, so nothing
        /// reads it: the screen spawns their creeps through PerformSpawn.
        /// </summary>
        public bool AutoSpawns { get; set; }

        /// <summary>
        /// One room when first built; each finished upgrade adds one.
        /// </summary>
        public int NumberOfRooms { get; private set; }

        public ConstructionState ConstructionState { get; private set; }

        /// <summary>
        /// Seconds of (unpaused) play until the construction or upgrade in progress completes.
        /// </summary>
        public double ConstructionTimeLeft { get; private set; }

        public bool IsUnderConstruction
        {
            get
            {
                return ConstructionState == ConstructionState.UnderInitialConstruction ||
                    ConstructionState == ConstructionState.ExpandingRoom;
            }
        }

        /// <summary>
        /// True from a construction change until the building's next Activity, so the screen sees
        /// changes made during the frame by the building itself and by scripts.
        /// </summary>
        public bool ChangedConstructionStateThisFrame { get; private set; }

        /// <summary>
        /// The base health plus ExpansionHP for every room after the first.
        /// </summary>
        public float MaximumHealth
        {
            get
            {
                return BuildingInfo.BaseMaxHP + (NumberOfRooms - 1) * BuildingInfo.ExpansionHP;
            }
        }

        /// <summary>
        /// 0 until construction starts; full from then on until damage lowers it. Setting it keeps
        /// it at most MaximumHealth and updates the fire.
        /// </summary>
        public float CurrentHealth
        {
            get
            {
                return mCurrentHealth;
            }
            private set
            {
                mCurrentHealth = System.Math.Min(value, MaximumHealth);
                UpdateHealthDisplay();
            }
        }

        /// <summary>
        /// True while it has taken damage within the last second.
        /// </summary>
        public bool IsBeingAttacked
        {
            get
            {
                return FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mTimeLastDamaged) <= 1;
            }
        }

        /// <summary>
        /// Half the width of the building, measured from its X.
        /// </summary>
        public float ScaleX
        {
            get { return Rectangle.ScaleX; }
        }

        /// <summary>
        /// The layer the construction progress bar is drawn on; the player's buildings put it on the
        /// HUD layer. Null leaves it on the building's layer.
        /// </summary>
        public Layer ProgressBarLayer
        {
            get
            {
                return mProgressBarLayer;
            }
            set
            {
                (mProgressBarLayer ?? LayerProvidedByContainer)?.Remove(ProgressBarSprite);
                mProgressBarLayer = value;
                SpriteManager.AddToLayer(ProgressBarSprite, mProgressBarLayer ?? LayerProvidedByContainer);
            }
        }

        /// <summary>
        /// Called once when the building dies, before its rubble clears.
        /// </summary>
        public Action<BuildingBase> Dying;

        public event Action<BuildingBase> CompletedConstructionOrUpgrade;

        #endregion

        #region Initialize

        private void CustomInitialize()
        {
            mCreepsInRange = new PositionedObjectList<CreepBase>();
            // One-way, so the creeps found for an attack do not come to belong to this list.
            mCreepsInRange.MakeOneWay();
        }

        /// <summary>
        /// Takes the stats of the building type named by dataKey, a key of GlobalContent.BuildingInfo.
        /// </summary>
        public void SetStats(string dataKey)
        {
            BuildingInfo = GlobalContent.BuildingInfo[dataKey];
        }

        private void OnAfterBuildingInfoSet(object sender, EventArgs e)
        {
            if (BuildingInfo != null)
            {
                MainSprite.AnimationChains = FlatRedBallServices.Load<AnimationChainList>(BuildingInfo.AnimationChainFile, ContentManagerName);
                MainSprite.Animate = true;
            }
        }

        #endregion

        #region Activity

        private void CustomActivity()
        {
            ChangedConstructionStateThisFrame = false;

            if (mIsDead == false)
            {
                ConstructionActivity();

                AbilityActivity();

                AttackActivity();
            }
        }

        private void ConstructionActivity()
        {
            if (IsUnderConstruction)
            {
                ConstructionTimeLeft -= TimeManager.SecondDifference;

                if (ConstructionTimeLeft <= 0)
                {
                    CompleteConstructionOrUpgrade();
                }
                else
                {
                    UpdateProgressBar();
                }
            }
        }

        private void AbilityActivity()
        {
            for (int i = mCreepAbilitiesPlacedOnThis.Count - 1; i > -1; i--)
            {
                var ability = mCreepAbilitiesPlacedOnThis[i];

                ability.OnTimedApplyToTarget(this);

                // The ability can kill the building, which clears the list.
                if (mIsDead)
                {
                    break;
                }

                var timeAlive = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(ability.TimeCreated);
                if (ability.GetIsFinished(timeAlive))
                {
                    mCreepAbilitiesPlacedOnThis.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// A building with attack damage (a tower) shoots the nearest living enemy creep in range
        /// once per AttackCooldown, while it stands (also while a room is added).
        /// </summary>
        private void AttackActivity()
        {
            bool canAttack = BuildingInfo != null && BuildingInfo.BaseAttackDamage != 0 && GameScreen != null &&
                (ConstructionState == ConstructionState.Complete || ConstructionState == ConstructionState.ExpandingRoom);

            if (canAttack &&
                FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mLastAttackTime) >= BuildingInfo.AttackCooldown)
            {
                mCreepsInRange.Clear();
                GameScreen.FillWithCreepsInRange(this, BuildingInfo.BaseRange, mCreepsInRange, CreepTargetType.Enemy);

                CreepBase target = null;
                float bestDistance = float.PositiveInfinity;
                for (int i = 0; i < mCreepsInRange.Count; i++)
                {
                    var creep = mCreepsInRange[i];
                    float distance = System.Math.Abs(creep.X - X);
                    if (creep.IsDead == false && distance < bestDistance)
                    {
                        bestDistance = distance;
                        target = creep;
                    }
                }
                mCreepsInRange.Clear();

                if (target != null)
                {
                    mLastAttackTime = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                    ShootProjectileAt(target);
                }
            }
        }

        private void ShootProjectileAt(CreepBase target)
        {
            HomingProjectile projectile = new HomingProjectile(ContentManagerName);

            float speed = target.X > X ? BuildingInfo.ProjectileMovingSpeed : -BuildingInfo.ProjectileMovingSpeed;

            projectile.GameScreen = GameScreen;
            projectile.SourceBuilding = this;
            projectile.TeamIndex = TeamIndex;
            projectile.Name = BuildingInfo.Name + " Projectile";
            projectile.Position = Rectangle.Position;
            projectile.StartingPoint = new Vector2(projectile.X, projectile.Y);
            projectile.Direction = speed > 0 ? Direction.Right : Direction.Left;
            projectile.MovingSpeed = speed;
            projectile.SpriteObjectAnimationChains = MainSprite.AnimationChains;
            projectile.AttackDamage = BuildingInfo.BaseAttackDamage;
            projectile.TargetCreep = target;
            projectile.TargetBuilding = null;

            GameScreen.ProjectileList.Add(projectile);
        }

        #endregion

        #region Construction

        /// <summary>
        /// Starts building the first room: full health, BaseBuildTime seconds to go.
        /// </summary>
        public void StartConstruction(bool playSound)
        {
            NumberOfRooms = 1;
            ConstructionState = ConstructionState.UnderInitialConstruction;
            ChangedConstructionStateThisFrame = true;

            mConstructionDuration = BuildingInfo.BaseBuildTime;
            ConstructionTimeLeft = mConstructionDuration;

            CurrentHealth = MaximumHealth;

            CurrentConstructionStatesState = ConstructionStates.UnderConstruction;
            UpdateProgressBar();

            if (playSound)
            {
                PlayConstructionSound();
            }
        }

        /// <summary>
        /// Starts adding a room, which takes ExpansionBuildTime seconds. The room counts once it is
        /// finished. An upgrade the player starts (manually) sounds like a construction.
        /// </summary>
        public void StartUpgrade(bool manually)
        {
            ConstructionState = ConstructionState.ExpandingRoom;
            ChangedConstructionStateThisFrame = true;

            mConstructionDuration = BuildingInfo.ExpansionBuildTime;
            ConstructionTimeLeft = mConstructionDuration;

            CurrentConstructionStatesState = ConstructionStates.UnderConstruction;
            UpdateProgressBar();

            if (manually)
            {
                PlayConstructionSound();
            }
        }

        /// <summary>
        /// Completes the construction or upgrade in progress at once; does nothing if there is none.
        /// </summary>
        public void ForceCompleteConstruction()
        {
            if (IsUnderConstruction)
            {
                CompleteConstructionOrUpgrade();
            }
        }

        private void CompleteConstructionOrUpgrade()
        {
            bool wasInitialConstruction = ConstructionState == ConstructionState.UnderInitialConstruction;

            ConstructionTimeLeft = 0;
            ConstructionState = ConstructionState.Complete;
            ChangedConstructionStateThisFrame = true;

            if (wasInitialConstruction)
            {
                if (TeamIndex == 0)
                {
                    var inGameData = GlobalData.ProfileManager.PlayerSave.InGameData;
                    inGameData.MoneyPerMinuteFromBuildings += BuildingInfo.ExtraMoneyPerMinute;
                    inGameData.EnergyPerMinute += BuildingInfo.ExtraEnergyPerMinute;
                    mAddsIncome = true;
                }
            }
            else
            {
                // The new room brings its health with it.
                NumberOfRooms++;
                CurrentHealth += BuildingInfo.ExpansionHP;
            }

            CurrentConstructionStatesState = ConstructionStates.Constructed;

            if (CompletedConstructionOrUpgrade != null)
            {
                CompletedConstructionOrUpgrade(this);
            }
        }

        private void UpdateProgressBar()
        {
            float ratio = 1;
            if (mConstructionDuration > 0)
            {
                ratio = (float)(1 - ConstructionTimeLeft / mConstructionDuration);
            }
            // The bar grows from its left end.
            ProgressBarSprite.ScaleX = ProgressBarHalfWidth * ratio;
            ProgressBarSprite.RelativeX = -ProgressBarHalfWidth + ProgressBarSprite.ScaleX;
        }

        private static void PlayConstructionSound()
        {
            if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
            {
                if (sConstructionSoundPool == null)
                {
                    sConstructionSoundPool = new NewBaron.Data.SoundEffectPool(ConstructionSound, 2);
                }
                sConstructionSoundPool.Play();
            }
        }

        #endregion

        #region Health and death

        /// <summary>
        /// Lowers the health, nudges the building back, and kills it at 0 (the enemy's buildings
        /// then pay their KillReward). A dead building takes no more damage.
        /// </summary>
        public void TakeDamage(float damage, CreepBase source)
        {
            if (mIsDead)
            {
                return;
            }

            mTimeLastDamaged = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;

            CurrentHealth -= damage;

            if (BuildingInfo.OffsetWhenAttacked != 0)
            {
                // Hits come from the front, so the building shakes away from the enemy side.
                float offset = Direction == Direction.Right ? -BuildingInfo.OffsetWhenAttacked : BuildingInfo.OffsetWhenAttacked;
                MainSprite.RelativeX = offset;
                this.Call(() => MainSprite.RelativeX = 0).After(.1);
            }

            if (CurrentHealth <= 0)
            {
                Die(true);
            }
        }

        /// <summary>
        /// Raises the health, at most to MaximumHealth.
        /// </summary>
        public void ReceiveHealing(float healing)
        {
            CurrentHealth += healing;
        }

        /// <summary>
        /// The building falls into rubble: it is Broken, leaves the screen's building lists through
        /// Dying, and is destroyed (rubble and all) TimeToShowRubble seconds later. With
        /// awardMoneyAndKill, an enemy building pays its KillReward.
        /// </summary>
        public void Die(bool awardMoneyAndKill)
        {
            if (mIsDead)
            {
                return;
            }
            mIsDead = true;

            ConstructionState = ConstructionState.Broken;
            ChangedConstructionStateThisFrame = true;
            ConstructionTimeLeft = 0;

            if (awardMoneyAndKill && TeamIndex == 1)
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.Money += BuildingInfo.KillReward;
            }
            if (mAddsIncome)
            {
                var inGameData = GlobalData.ProfileManager.PlayerSave.InGameData;
                inGameData.MoneyPerMinuteFromBuildings -= BuildingInfo.ExtraMoneyPerMinute;
                inGameData.EnergyPerMinute -= BuildingInfo.ExtraEnergyPerMinute;
                mAddsIncome = false;
            }

            mCreepAbilitiesPlacedOnThis.Clear();

            MainSprite.Visible = false;
            ProgressBarSprite.Visible = false;
            BuildingFireParticlesInstance.Visible = false;
            ShowRubbleAndHideConstructionSprite();

            if (Dying != null)
            {
                Dying(this);
            }

            this.Call(Destroy).After(BuildingInfo.TimeToShowRubble);
        }

        /// <summary>
        /// Shows the building type's rubble animation, RubbleOffset above the building, in place of
        /// the scaffold.
        /// </summary>
        public void ShowRubbleAndHideConstructionSprite()
        {
            ConstructionSprite.Visible = false;

            BuildingRubbleInstance.RelativeY = BuildingInfo.RubbleOffset;
            BuildingRubbleInstance.RubbleSpriteCurrentChainName = BuildingInfo.RubbleAnimation;
            BuildingRubbleInstance.Visible = true;
        }

        private void UpdateHealthDisplay()
        {
            float ratio = 1;
            if (MaximumHealth > 0)
            {
                ratio = CurrentHealth / MaximumHealth;
            }

            BuildingFireParticlesInstance.HealthRatio = ratio;

            if (ratio > 2 / 3f)
            {
                CurrentHitPointsState = HitPoints.HighHealth;
            }
            else if (ratio > 1 / 3f)
            {
                CurrentHitPointsState = HitPoints.MediumHealth;
            }
            else
            {
                CurrentHitPointsState = HitPoints.LowHealth;
            }
        }

        #endregion

        #region Combat

        /// <summary>
        /// True if sourceX is closer than range to the nearer side of the building.
        /// </summary>
        public bool IsInRange(float sourceX, float range)
        {
            float distance = System.Math.Abs(X - sourceX);

            return distance < range + Rectangle.ScaleX;
        }

        /// <summary>
        /// Keeps a creep ability (its same instance) on the building: each frame it is applied to the
        /// building until it reports itself finished.
        /// </summary>
        public void AddAbilityToThis(CreepAbility creepAbility)
        {
            mCreepAbilitiesPlacedOnThis.Add(creepAbility);
        }

        /// <summary>
        /// Whether this same ability instance is on the building.
        /// </summary>
        public bool HasAbilityOnThis(CreepAbility creepAbility)
        {
            return mCreepAbilitiesPlacedOnThis.Contains(creepAbility);
        }

        /// <summary>
        /// Plays the building's hit effect at the given point, facing the way the building faces.
        /// </summary>
        public void ShowAttackParticle(float x, float y, float z)
        {
            var particle = GameScreen.CreateParticleSprite(this);

            particle.X = x;
            particle.Y = y;
            particle.Z = z;
            particle.AnimationChains = AttackEffectAnimations;
            if (Direction == Direction.Right)
            {
                particle.CurrentChainName = "RightNormal";
            }
            else
            {
                particle.CurrentChainName = "LeftNormal";
            }
            particle.CurrentFrameIndex = 0;
            particle.Animate = true;
        }

        #endregion

        #region Spawning

        /// <summary>
        /// Creates a creep of enemyType for the team, just behind position on the side it walks
        /// away from, on the road, and adds it to the current screen's CreepList. Boss types are
        /// made as GiantNora.
        /// </summary>
        public static CreepBase PerformSpawn(string enemyType, Vector3 position, Direction direction, int teamIndex)
        {
            var gameScreen = FlatRedBall.Screens.ScreenManager.CurrentScreen as IGameScreen;
            var enemyInfo = GlobalContent.EnemyInfo[enemyType];

            CreepBase creep;
            if (enemyInfo.IsBoss)
            {
                creep = new GiantNora(ContentManagerName);
            }
            else
            {
                creep = new CreepBase(ContentManagerName);
            }

            creep.GameScreen = gameScreen;
            creep.TeamIndex = teamIndex;
            creep.Direction = direction;
            creep.SetStats(enemyInfo);

            creep.Position = position;
            if (direction == Direction.Right)
            {
                creep.X += CreepBase.OffsetFromBuildingOnCreation;
            }
            else
            {
                creep.X -= CreepBase.OffsetFromBuildingOnCreation;
            }
            creep.PerformInitialYAdjustment();

            gameScreen.CreepList.Add(creep);

            return creep;
        }

        #endregion

        private void CustomDestroy()
        {
            mCreepAbilitiesPlacedOnThis.Clear();
        }
    }
}
