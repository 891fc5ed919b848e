/*
 * Gives GiantNora its boss behaviour: a looping stomp animation whose frame indices deal splash
 * damage, step the boss forward and show a stomp effect with a camera shake, and a timed burst
 * spawner driven by GlobalContent.Level3_10SpawnInfo for CurrentGameMode. Each burst draws a
 * colour without replacement from a five-colour deck; when the deck runs out, the current tier is
 * marked complete and the spawner moves on. CustomActivity runs all of this only while enemy AI is
 * enabled. CurrentGameMode must be set and ScriptSpecificInitialization called before the spawner
 * runs. Die only starts a death sequence that tweens the boss down to DeathSize.Zero before
 * calling the real base death.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.Entities.GameScreen;
using NewBaron.Helpers;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using Color = Microsoft.Xna.Framework.Color;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Particle;

namespace NewBaron.Entities.GameScreen
{
	public partial class GiantNora : CreepBase
	{
	    /// <summary>
	    /// Key into Level3_10SpawnInfo; must be set before ScriptSpecificInitialization reads the
	    /// spawn lists.
	    /// </summary>
	    public string CurrentGameMode;

	    /// <summary>
	    /// Each damage frame lasts several Activity calls, so these flags limit every frame to one
	    /// hit per animation loop; they are reset on the chain's last frame.
	    /// </summary>
	    private bool mCanDealDamageInFirstDamageFrame = true;
	    private bool mCanDealDamageInSecondDamageFrame = true;
	    /// <summary>
	    /// Holds names such as "Tier1"; SpawnCreepActivity uses the first tier not listed.
	    /// </summary>
	    public List<string> CompletedTiers;
        private int mCurrentTier = 1;
	    public bool mHasTierCompleted = false;
	    /// <summary>
	    /// Burst clock: pause-adjusted seconds since mTimeSinceInitialze, which is reset at start,
	    /// when AI resumes, when the schedule loops, and after a defeated burst.
	    /// </summary>
	    private double TimeSinceInitialize
	    {
	        get
	        {
                return FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mTimeSinceInitialze);
            }
	    }

        private double mTimeSinceInitialze;
        /// <summary>
        /// Set after the first full pass through the spawn times; from then on mSpawnTimeOffset is
        /// added to each wait.
        /// </summary>
        private bool mHasLooped;
        /// <summary>
        /// Set by each burst; in StartTimerAfterDefeat mode it makes the clock restart exactly once
        /// when that burst is all dead.
        /// </summary>
        private bool mDidSpawn;
        private bool mShouldShowStomp;
        /// <summary>
        /// Index into mSpawnTimes of the next burst; wraps to 0 after the last entry.
        /// </summary>
        private int mCurrentSpawnIndex;
        private int mSpawnTimeOffset;
	    /// <summary>
	    /// Time of the previous burst, used to report the gap to the HUD.
	    /// </summary>
	    private float mLastSpawnTime;
        private List<string> mEnemyColorsToUse;
        private List<string> mCreepsToSpawnTier1;
        private List<string> mCreepsToSpawnTier2;
        private List<string> mCreepsToSpawnTier3;
        private List<int> mNumberToSpawnTier1;
        private List<int> mNumberToSpawnTier2;
        private List<int> mNumberToSpawnTier3;
        private List<int> mSpawnTimes;
        /// <summary>
        /// Names of units from the current burst still alive; filled only in StartTimerAfterDefeat
        /// mode.
        /// </summary>
        private List<string> mUnitsSpawnedThisBurst;
	    private bool mWasAiLogicDisabled;
        private float mCurrentStompOffset;
	    /// <summary>
	    /// With times [0, 10, 20] after a loop that set the offset to 10, index 1 waits 20 s. In
	    /// StartTimerAfterDefeat mode the clock restarts after each defeat, so index 2 waits the
	    /// gap 20 − 10 = 10 s and index 0 waits 0 + offset.
	    /// </summary>
	    private float CurrentSpawnTime
	    {
	        get
	        {	        
                int spawnTimeToWaitBeforeNextBurst = 0;
                if (mHasLooped)
	            {
	                spawnTimeToWaitBeforeNextBurst = mSpawnTimes[mCurrentSpawnIndex] + mSpawnTimeOffset;
                }
	            else
	            {
	                spawnTimeToWaitBeforeNextBurst = mSpawnTimes[mCurrentSpawnIndex];
	            }

                if (CurrentSpawnTypeState == SpawnType.StartTimerAfterDefeat)
	            {
	                if (mCurrentSpawnIndex != 0)
	                {
	                    spawnTimeToWaitBeforeNextBurst = mSpawnTimes[mCurrentSpawnIndex] - mSpawnTimes[mCurrentSpawnIndex - 1]; //The gap between spawning events
                    }
	                else
	                {
	                    spawnTimeToWaitBeforeNextBurst = mSpawnTimes[mCurrentSpawnIndex] + mSpawnTimeOffset;
	                }

	            }

	            return spawnTimeToWaitBeforeNextBurst;
	        }
	    }

        private bool CanSpawn
	    {
	        get
	        {
	            // Only StartTimerAfterDefeat waits for the previous burst to be cleared; every
	            // other mode can always spawn.
	            var canSpawn = mUnitsSpawnedThisBurst.Count == 0;

	            if (CurrentSpawnTypeState != SpawnType.StartTimerAfterDefeat)
	            {
	                canSpawn = true;
	            }

	            return canSpawn;
	        }
	    }

        private BossCreepHealthBar BossCreepHealthBarInstance;
	    private Sprite StompEffectSprite;

        public float FirstDamageFrameTime;
	    public float SecondDamageFrameTime;

        public int FirstDamageFrame = 0;

        /// <summary>
        /// Set by Die; switches CustomActivity to BossDeathActivity and makes TakeDamage ignore
        /// hits.
        /// </summary>
        public bool ShowBossDeathAnimation;

	    /// <summary>
	    /// Appended to unit names, so a unit spawns as its colour variant.
	    /// </summary>
	    public string CurrentColorClass
	    {
	        get { return EnemyInfo.Color; }
	    }

	    public string CurrentTier
	    {
	        get { return "Tier" + mCurrentTier; }
	    }

        void CustomInitialize()
        {
            // Requires the current screen to be a GameScreen, as the HUD cast below shows.
            GiantNoraPostEnemyInfoSet += new EventHandler(PostAfterEnemyInfoSetGiantNora);
            mTimeSinceInitialze = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            InitializeColorList();
            mUnitsSpawnedThisBurst = new List<string>();
            ((NewBaron.Screens.GameScreen) FlatRedBall.Screens.ScreenManager.CurrentScreen).PlayerStatHudInstance
                .UsePauseAdjustedCurrentTime = true;
        }

        public void ScriptSpecificInitialization()
        {
            // All six spawn lists come from the same entry for CurrentGameMode; each creep list is
            // read in parallel with the count list of the same tier.
            mCreepsToSpawnTier1 = GlobalContent.Level3_10SpawnInfo[CurrentGameMode].CreepsToSpawnTier1;
            mCreepsToSpawnTier2 = GlobalContent.Level3_10SpawnInfo[CurrentGameMode].CreepsToSpawnTier2;
            mCreepsToSpawnTier3 = GlobalContent.Level3_10SpawnInfo[CurrentGameMode].CreepsToSpawnTier3;
            mNumberToSpawnTier1 = GlobalContent.Level3_10SpawnInfo[CurrentGameMode].NumberToSpawnTier1;
            mNumberToSpawnTier2 = GlobalContent.Level3_10SpawnInfo[CurrentGameMode].NumberToSpawnTier2;
            mNumberToSpawnTier3 = GlobalContent.Level3_10SpawnInfo[CurrentGameMode].NumberToSpawnTier3;

            GetSpawnTimes();
            CompletedTiers = new List<string>();
        }

        private void GetSpawnTimes()
	    {
	        mSpawnTimes = GlobalContent.Level3_10SpawnInfo[CurrentGameMode].SpawnTimes;
        }

        private void InitializeSpawnTiers()
        {
            CompletedTiers = new List<string>();
            mSpawnTimes = new List<int>();

            PopulateSpawnTiers();
            PopulateSpawnTimes();
        }

        private void PopulateSpawnTiers()
        {            
        }

        /// <summary>
        /// Reports the gap between the next burst and the previous one; next 20, last 10 gives 10.
        /// In StartTimerAfterDefeat mode CheckSpawnTimerRefresh reports durations instead.
        /// </summary>
        private void SetWaveDuration()
        {
            if (CurrentSpawnTypeState != SpawnType.StartTimerAfterDefeat)
            {
                ((NewBaron.Screens.GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen).PlayerStatHudInstance
                    .SetWaveDuration(CurrentSpawnTime - mLastSpawnTime);
                mLastSpawnTime = CurrentSpawnTime;
            }
        }

        /// <summary>
        /// Produces 15 times: 0, 10, … 140 seconds.
        /// </summary>
        private void PopulateSpawnTimes()
        {
            var incrementNumber = 10;
            for (int i = 0; i < 15; i++)
            {
                mSpawnTimes.Add(i*incrementNumber);
            }   
        }

		void CustomActivity ()
		{
		    //GiantNora may summon units, and should be attacking the player.
            //If the AI is disabled, GiantNora should not summon units
		    if (GlobalData.LevelDataManager.PerformEnemyAi == true)
		    {
		        if (mWasAiLogicDisabled)
		        {
		            // Restarts the burst clock when AI comes back on, so the next burst waits its
		            // full time from that point instead of firing at once.
		            mTimeSinceInitialze  = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
		            mWasAiLogicDisabled = false;
		        }

                if (!ShowBossDeathAnimation)
                {
                    this.StompAttackActivity();
                    this.SetVelocityActivity();
                    this.SpawnCreepActivity();
                    this.StompEffectActivity();


                    if (CurrentSpawnTypeState == SpawnType.StartTimerAfterDefeat)
                    {
                        CheckSpawnTimerRefresh();
                    }
                }
                else
                {
                    this.BossDeathActivity();
                }

                
            }
		    else
		    {
		        mWasAiLogicDisabled = true;
		    }
		}

        void CustomDestroy()
		{
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
			
        }

        private void InitializeColorList()
        {
            if (mEnemyColorsToUse == null)
            {
                mEnemyColorsToUse = new List<string>();
            }

            mEnemyColorsToUse.Add("Red");
            mEnemyColorsToUse.Add("Green");
            mEnemyColorsToUse.Add("Black");
            mEnemyColorsToUse.Add("Blue");
            mEnemyColorsToUse.Add("White");
        }

        /// <summary>
        /// Walks backward so RemoveAt does not skip entries; names are matched against the screen's
        /// KilledCreeps list.
        /// </summary>
        private void CheckSpawnTimerRefresh()
        {

            for (int i = mUnitsSpawnedThisBurst.Count - 1; i >= 0; i--)
            {
                var newUnit = mUnitsSpawnedThisBurst[i];
                var gameScreen = (NewBaron.Screens.GameScreen) FlatRedBall.Screens.ScreenManager.CurrentScreen;

                if (gameScreen.KilledCreeps.Contains(newUnit))
                {
                    mUnitsSpawnedThisBurst.RemoveAt(i);
                }
            }

            // Once the whole burst is dead, the clock restarts and the HUD gets the wait for the
            // next burst; otherwise the wave bar is hidden once the wait has already passed.
            if (mUnitsSpawnedThisBurst.Count == 0 && mDidSpawn == true)
            {
                mTimeSinceInitialze = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                ((NewBaron.Screens.GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen).PlayerStatHudInstance
                    .SetWaveDuration(CurrentSpawnTime);
                    
                mDidSpawn = false;
            }
            else if (CurrentSpawnTime < this.TimeSinceInitialize)
            {
                ((NewBaron.Screens.GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen).PlayerStatHudInstance
                    .SpawnWaveBarVisible = false;
            }

        }

        private void StompEffectActivity()
        {
            // JustCycled hides the effect after one play of its chain; a new stomp only starts
            // once the previous play has finished.
            if (StompEffectSprite.JustCycled)
            {
                StompEffectSprite.Animate = false;
                StompEffectSprite.Visible = false;
            }
            else if (mShouldShowStomp)
            {
                StompEffectSprite.Animate = true;
                this.StompEffectSprite.Visible = true;
                mShouldShowStomp = false;
                GameScreen.CameraControllerInstance.PerformShake(0.5f, 1, 0.05);
            }
        }

        private void SpawnCreepActivity()
        {
            // When all three tiers are complete nothing spawns, but the index still advances
            // through the schedule.
            if (CurrentSpawnTime < this.TimeSinceInitialize && CanSpawn)
            {
                if (!CompletedTiers.Contains("Tier1"))
                {
                    ChangeColorAndBurstSpawnFromTier(mCreepsToSpawnTier1, mNumberToSpawnTier1);
                }
                else if (!CompletedTiers.Contains("Tier2"))
                {
                    ChangeColorAndBurstSpawnFromTier(mCreepsToSpawnTier2, mNumberToSpawnTier2);
                }
                else if (!CompletedTiers.Contains("Tier3"))
                {
                    ChangeColorAndBurstSpawnFromTier(mCreepsToSpawnTier3, mNumberToSpawnTier3);
                }

                mCurrentSpawnIndex++;

                // After the last time, the schedule restarts with tier 1 and the colour deck kept
                // as it is. If the first time is 0 or less, the second time becomes the offset, so
                // with [0, 10, …] the looped first burst waits 10 s instead of firing at once.
                if (mSpawnTimes.Count == mCurrentSpawnIndex)
                {
                    mCurrentSpawnIndex = 0;
                    mTimeSinceInitialze = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                    CompletedTiers.Clear();
                    mCurrentTier = 1;
                    mLastSpawnTime = 0;
                    mHasLooped = true;

                    if (mSpawnTimes[0] <= 0)
                    {
                        mSpawnTimeOffset = mSpawnTimes[1];
                    }
                }

                // Called after the index advanced, so the HUD sees the time of the coming burst.
                SetWaveDuration();
            }
        }

        private void ChangeColorAndBurstSpawnFromTier(List<string> unitList, List<int> unitCountList)
        {
            // One colour for the whole burst; drawing it may complete the tier.
            ChangeUnitColor();
            for (int i = 0; i < unitList.Count; i++)
            {
                // Entry X with colour Red and count 2 spawns units named "XRed 1" and "XRed 2".
                var creepToSpawnString = unitList[i] + CurrentColorClass;
                var count = unitCountList[i];

                for (int j = 0; j < count; j++)
                {
                    var creepSpawned = GameScreen.SpawnCreep(creepToSpawnString,
                        Entities.GameScreen.Direction.Left, NewBaron.Screens.ActionSource.Creep);
                    if (CurrentSpawnTypeState == SpawnType.XBasedOnUnitSpeed)
                    {
                        creepSpawned.Position.X = SetXBasedOnSpeedAndDistanceFromNearestBuilding(
                            creepSpawned.EnemyInfo.BaseWalkSpeed);
                    }
                    else
                    {
                        creepSpawned.Position.X = Position.X;
                    }

                    creepSpawned.Name = creepToSpawnString + " " + (j + 1);

                    if (CurrentSpawnTypeState == SpawnType.StartTimerAfterDefeat)
                    {
                        mUnitsSpawnedThisBurst.Add(creepSpawned.Name);
                    }

                    creepSpawned.AfterDie += ScreenScripting.GameScreenScriptEngine.AddNameToKilledCreeps;
                }
            }

            mDidSpawn = true;
        }

        /// <summary>
        /// Boss at 100, building at 20, walk speed 5, modifier 10: 80 × 0.5 = 40, so X = 60.
        /// Math.Min keeps the creep no further right than the boss; with no building it spawns at
        /// the boss's X.
        /// </summary>
        private float SetXBasedOnSpeedAndDistanceFromNearestBuilding(float walkSpeed)
        {
            var closestBuilding = ClosestEnemyBuilding();
            var xPosition = Position.X;
            if (closestBuilding != null)
            {
                var originalX = Position.X - closestBuilding.Position.X;
                var newX = originalX*(walkSpeed/DistanceModifier);
                xPosition = closestBuilding.Position.X + newX;
            }

            return Math.Min(xPosition, Position.X);
        }

        private void StompAttackActivity()
        {
            // A damage frame hits only while its flag is still set; if both indices are equal, one
            // hit clears both flags.
            bool canDamageThisFrame = (MainSprite.CurrentFrameIndex == FirstDamageFrame && mCanDealDamageInFirstDamageFrame)
                || (MainSprite.CurrentFrameIndex == SecondDamageFrame && mCanDealDamageInSecondDamageFrame);

            if (canDamageThisFrame)
            {
                PerformAOEStompAttack();
                mShouldShowStomp = true;

                if (MainSprite.CurrentFrameIndex == FirstDamageFrame)
                {
                    mCanDealDamageInFirstDamageFrame = false;
                    mCurrentStompOffset = StompSpriteFirstFrameOffset;
                }
                if (MainSprite.CurrentFrameIndex == SecondDamageFrame)
                {
                    mCanDealDamageInSecondDamageFrame = false;
                    mCurrentStompOffset = StompSpriteSecondFrameOffset;
                }
            }
            else
            {
                // Flags reset on the last frame of the current chain, so the next loop can hit
                // again.
                if (MainSprite.CurrentFrameIndex == MainSprite.CurrentChain.Count - 1)
                {
                    mCanDealDamageInFirstDamageFrame = true;
                    mCanDealDamageInSecondDamageFrame = true;
                }
            }
        }

        private void SetVelocityActivity()
        {
            // The boss moves only on the two move frames and stands still otherwise, so it
            // advances in steps that match the animation.
            bool isMovingFrame = MainSprite.CurrentFrameIndex == FirstMoveFrame || MainSprite.CurrentFrameIndex == SecondMoveFrame;

            //Walking
            if (isMovingFrame)
            {
                //The start of the moving animation frame
                if (TeamIndex == (int) Team.Red)
                {
                    this.XVelocity = WalkSpeed;
                }
                else
                {
                    this.XVelocity = -WalkSpeed;
                }
            }
            else if (this.XVelocity != 0)
            {
                this.XVelocity = 0;
            }
        }

        private bool IsInRangeOfBuilding()
        {
            var candidateTargetBuilding = ClosestEnemyBuilding();
            if (candidateTargetBuilding == null)
            {
                return false;
            }

            // False when no enemy building exists; otherwise the building decides range using the
            // enemy's base range.
            return candidateTargetBuilding.IsInRange(Position.X, EnemyInfo.BaseRange);
        }

        private void PerformAOEStompAttack()
        {
            //Adjust X so it's below the feet
            DamageHelper.DoSplashDamage(Position.X - 5, Position.Y, DamageRadius, TeamIndex, AttackDamage, this, GameScreen.CreepList, GameScreen.BuildingList);
            // Also raises the melee attack event, as a normal attack would.
            CallMelleAttackEvent(this);
        }

        private void PostAfterEnemyInfoSetGiantNora(object sender, EventArgs e)
        {
            // Runs once EnemyInfo is known, so the frame indices are checked against the real
            // chain before the health bar is set up.
            AnimationChainSetup();
            SetBossUIBar();
        }
        
        private void SetupStompEffectSprite()
        {
            StompEffectSprite.TextureScale = DamageRadius/8;
        }

        public void SetBossUIBar()
        {
            // The standard creep bar is hidden in favour of the boss bar.
            HealthBarVisible = false;

            // Detached first so it can move to the HUD layer and then attach to the camera keeping
            // its world position; the relative offsets are set afterwards.
            BossCreepHealthBarInstance.AttachTo(null, false);
            BossCreepHealthBarInstance.MoveToLayer(GameScreen.HudLayer);
            BossCreepHealthBarInstance.AttachTo(FlatRedBall.Camera.Main, true);

            BossCreepHealthBarInstance.RelativeY = LocationOnGameScreenY;
            BossCreepHealthBarInstance.RelativeX = LocationOnGameScreenX;
            BossCreepHealthBarInstance.MaxHealth = MaximumHealth;
            BossCreepHealthBarInstance.CurrentHealth = CurrentHealth;
        }

        private void SetCurrentIconColor()
        {
            // Colour "Red" selects chain "HealthBarRed".
            BossCreepHealthBarInstance.HealthBarCurrentChainName = "HealthBar" + EnemyInfo.Color;
            BossCreepHealthBarInstance.HandleHealthChange();
        }

        public void ChangeUnitColor()
        {
            SetRandomColor();
        }

        private void SetRandomColor()
        {
            // Colours are drawn without replacement, so each tier uses each of the five colours
            // once over five bursts.
            var random = FlatRedBallServices.Random.Next(mEnemyColorsToUse.Count);

            EnemyInfo.Color = mEnemyColorsToUse[random];
            mEnemyColorsToUse.RemoveAt(random);
            SetCurrentIconColor();

            //Fresh deck of cards
            if (mEnemyColorsToUse.Count == 0)
            {
                InitializeColorList();
                CompletedTiers.Add(CurrentTier);
                mCurrentTier = mCurrentTier + 1;
            }
        }

        private void SetVelocityFromEnemyInfo()
        {
            this.XVelocity = -EnemyInfo.BaseWalkSpeed;
        }

        protected override void SetCustomBossHealthBar()
        {
            BossCreepHealthBarInstance.CurrentHealth = CurrentHealth;
        }

        private void AnimationChainSetup()
        {
            var Nora = MainSprite.AnimationChains[StompAnimationName];
            MainSprite.CurrentChainName = StompAnimationName;

            // A chain that is missing from the set is not checked; any damage or move frame index
            // at or past the frame count throws with the enemy's name.
            bool areDamageFramesInvalid = Nora != null
                                        && (SecondDamageFrame >= Nora.Count || FirstDamageFrame >= Nora.Count);
            bool areMoveFramesInvalid = Nora != null && (FirstMoveFrame >= Nora.Count || SecondMoveFrame >= Nora.Count);

            if (areDamageFramesInvalid || areMoveFramesInvalid)
            {
                throw new Exception("The damage or move frames for " + EnemyInfo.Name +
                                    " was not set correctly. Double check the Damage and Move frame variables in Entities/GameScreen/GiantNora");
            }
        }

        private void BossDeathActivity()
        {
            // The real death, with its rewards, runs only once the shrink tween has reached Zero
            // and stopped.
            if (CurrentDeathSizeState == DeathSize.Zero && !mDeathSizeTweener.Running)
            {
                base.Die(true);
            }
        }

        /// <summary>
        /// Never dies straight away: it only switches on the death phase, and the actual death
        /// needs StartDeathAnimation to run the tween.
        /// </summary>
        public override void Die(bool awardMoneyAndKill)
        {
            if (!ShowBossDeathAnimation)
            {
                ShowBossDeathAnimation = true;
            }
        }

        public void HideStompEffect()
        {
            StompEffectSprite.Visible = false;
        }

        public void StartDeathAnimationAfter(float timeToWait)
        {
            // Schedules the death animation on this entity after timeToWait seconds and hides the
            // stomp effect at once.
            this.Call(() => StartDeathAnimation()).After(timeToWait);
            StompEffectSprite.Visible = false;
        }

        private void StartDeathAnimation()
        {
            // Each tween step sets DeathSizeMultiplyer, which shrinks the sprite through
            // OnAfterDeathSizeMultiplyerSet.
            this.InterpolateToState(DeathSize.Big, DeathSize.Zero, DeathTime, InterpolationType.Linear, Easing.Out);

            XVelocity = DeathXVelocity;
            YVelocity = DeathYVelocity;
            MainSprite.RelativeRotationZVelocity = DeathZRotationSpeed;

            // Switching away from the stomp chain stops damage and move frames from matching the
            // stomp indices.
            MainSprite.CurrentChainName = "DieLeft";
        }

	    public override void TakeDamage(float damage, CreepBase source)
	    {
            //Nora doesn't take damage when dying
	        if (!ShowBossDeathAnimation)
	        {
                base.TakeDamage(damage, source);
	        }
	    }

	    private void OnAfterDeathSizeMultiplyerSet(object sender, EventArgs e)
	    {
	        // Base pixel size 0.0625 scaled by the multiplier: Big gives 0.125, Zero gives
	        // 0.0000625.
	        MainSprite.PixelSize = .0625f*DeathSizeMultiplyer;

	        AdjustOffsetsAccordingToMultiplier();

            // The collision radius and health bar offset use the base SizeMultiplier, not
            // DeathSizeMultiplyer, and the radius is changed only when both values are positive.
            if (DefaultRadius > 0 && SizeMultiplier > 0)
            {
                Circle.Radius = DefaultRadius * SizeMultiplier;
            }

            // The handler can run before EnemyInfo is assigned, so the health bar update is
            // skipped until then.
            if (EnemyInfo != null)
            {
                if (EnemyInfo.HealthBarOffset != 0)
                {
                    CreepHealthAndBuffsInstance.RelativeY = EnemyInfo.HealthBarOffset * SizeMultiplier;
                }
                else
                {
                    CreepHealthAndBuffsInstance.RelativeY = 4 * SizeMultiplier;
                }

                CreepHealthAndBuffsInstance.MaxHealth = MaximumHealth;
                CreepHealthAndBuffsInstance.CurrentHealth = CurrentHealth;
            }
	    }
	}
}
