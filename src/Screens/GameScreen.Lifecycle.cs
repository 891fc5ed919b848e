/*
 * Runs the game screen's lifecycle: setup on entry, a fixed sequence of per-frame updates,
 * teardown on exit, plus environment loading and song lookup. CustomActivity drives each frame
 * through income and cooldowns, crowd pushing of creeps sorted by X, actions, HUD and abilities.
 * It then handles deaths, paying the first attacker before the per-frame attacker lists and
 * earnings are cleared, and goes on to the end-of-level Baron spawn, fog of war, particle cleanup
 * and environment updates. Environments come from a LevelInfo whose scene becomes a layered tile
 * map; scrolling or repeating layers are split out into separate repeating layers, and sound flags
 * are set from layer and tile names. Songs are loaded lazily from mp3 files in the download folder
 * and cached in static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.ManagedSpriteGroups;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Media;
using NewBaron.Entities.GeneralGui;
using Net = Android.Net;
using System.Reflection;
using IOFile = System.IO.File;

namespace NewBaron.Screens
{
    public partial class GameScreen
    {
        #region Ai Methods

        #region AiActivity

        /// <summary>
        /// Spawns the end-of-level Baron at most once per screen. After the first spawn, the null
        /// check on mEndOfLevelBaron makes later frames skip the block, and nothing spawns while a
        /// cutscene is running.
        /// </summary>
        private void AiActivity()
        {
            if (EndLevelEntityInstance.Visible && mEndOfLevelBaron == null
                && GlobalData.LevelDataManager.CutsceneMode == CutsceneMode.None)
            {
                mEndOfLevelBaron =
                    SpawnCreep("Baron",
                    Entities.GameScreen.Direction.Right,
                    ActionSource.Script);

					
                // One unit left of the camera's left edge at Z 0 puts the Baron just off screen,
                // so the walk-on action brings it into view.
                mEndOfLevelBaron.X = FlatRedBall.Camera.Main.AbsoluteLeftXEdgeAt(0) - 1;
                Actions.CreepBaseActions.WalkOnCameraAndCheer walkOnCameraAndCheer = 
                    new Actions.CreepBaseActions.WalkOnCameraAndCheer();
                walkOnCameraAndCheer.CreepBase = mEndOfLevelBaron;
                // Won is taken from the screen's state at the moment of spawning.
                walkOnCameraAndCheer.Won = this.WinOrLoseOrPlaying == WinOrLoseOrPlaying.Win;

                // Taking the Baron out of mPlayerCreeps keeps it out of the crowd separation that
                // runs over that list each frame.
                mPlayerCreeps.Remove(mEndOfLevelBaron);
                mEndOfLevelBaron.ActionManager.SetAction("", walkOnCameraAndCheer);
            }
        }

        #endregion

        #region TryToBuildNextItem

        /// <summary>
        /// Asks the AI manager for its next goal and acts on it at once if that goal is an
        /// affordable creep, spawned facing Left with a PlayerInitiated source. An empty or null
        /// goal does nothing, and so does a creep the AI cannot yet afford.
        /// </summary>
        private void TryToBuildNextItem()
        {
            // pick the thing to build
            string nextBuilding = mAiPlayerManager.NextBuildGoal;


            // if it's null (happens if e.g. building farms that can't be built), then return
            if (string.IsNullOrEmpty(nextBuilding))
            {
                return;
            }

            //If it's a creep...
            else if (GlobalContent.EnemyInfo.ContainsKey(nextBuilding))
            {
                var enemyInfo = GlobalContent.EnemyInfo[nextBuilding];
                // The cost is compared with the AI's own InGameData money; for example, money 40
                // against a cost of 50 spawns nothing on this call.
                int cost = GetUnitCost(enemyInfo.Name);

                // if I can afford it, build it
                if (mAiPlayerManager.InGameData.Money >= cost)

                {
                    SpawnCreep(enemyInfo.Name,
                       Entities.GameScreen.Direction.Left,
                        ActionSource.PlayerInitiated);
                }
            }

            //It's a building...not yet implemented...
            else
            {
                var buildingInfo = GlobalContent.BuildingInfo[nextBuilding];

                throw new NotImplementedException();
            }
        }

        #endregion

        #endregion

        #region AiDestroy

        private void AiDestroy()
        {


        }

        #endregion


        private void DestroyAudio()
        {
        }


        #region BuildingHud


        /// <summary>
        /// Every key in GlobalContent.BuildingInfo starts in mBuildingsLeftToBuild. The build menu
        /// starts hidden, and its three buttons share one click handler, which tells them apart
        /// through the window it receives.
        /// </summary>
        private void InitializeBuildingHud()
        {



            foreach (var kvp in GlobalContent.BuildingInfo)
            {
                mBuildingsLeftToBuild.Add(kvp.Key);
            }


            BuildMenuInstance.GameScreen = this;
            BuildMenuInstance.Visible = false;
            BuildMenuInstance.BuildButton1ClickNoSlide += this.BuildBuildingClick;
            BuildMenuInstance.BuildButton2ClickNoSlide += this.BuildBuildingClick;
            BuildMenuInstance.BuildButton3ClickNoSlide += this.BuildBuildingClick;

            BuildMenuInstance.ConvertToManuallyUpdated();
        }



        #region BuildBuildingClick

        /// <summary>
        /// All three build buttons land here, so the cast assumes each sender is a BuildButton1;
        /// any other window type throws InvalidCastException. When CanBuildNonFarms is false, the
        /// click is ignored and the menu's CanBuild flag keeps its old value. Otherwise CanBuild
        /// mirrors the button's enabled state. Only an enabled button starts construction or
        /// upgrade of its building and raises OnBuildButtonClick(true).
        /// </summary>
        private void BuildBuildingClick(FlatRedBall.Gui.IWindow window)
        {
            BuildButton1 buildButton = (BuildButton1)window;

            if (!CanBuildNonFarms)
            {
                return;
            }

            bool canBuild = buildButton.CurrentEnabledStateState ==
                BuildButton1.EnabledState.Enabled;

            BuildMenuInstance.CanBuild = canBuild;

            if (canBuild)
            {
                BeginBuildingConstructionOrUpgrade(buildButton.BuildingInfo.Name);
                OnBuildButtonClick(true);
            }

            bool buildMenuVisible = BuildMenuInstance.Visible;


        }

        #endregion

        #endregion

        #region Fields/Properties

        // Not always displayed - the particles will be removed if the user moves out of combat mode.
        public List<Sprite> AttackParticleList
        {
            get { return mAttackParticleList; }
        }

        #endregion

        #region Methods

        #region Initialize

		
        /// <summary>
        /// Resets the upgrade level and sets up the HUD, camera and actions. It then takes the
        /// current level from the level data manager, initialises the AI, resets the save's in-game
        /// data and records the start-of-level stats. The screen type is stored as the previous
        /// screen for navigation, and play begins in the Playing state.
        /// </summary>
        void CustomInitialize()
        {
            GlobalData.InGameData.UpgradeLevel = 0;
            


            // Content loaded through this screen's content manager is unloaded along with the
            // screen when it is destroyed.
            this.UnloadsContentManagerWhenDestroyed = true;

            InitializeHud();
            InitializeCamera();

            InitializeActions();

			LevelInfo = GlobalData.LevelDataManager.CurrentLevel;

            AiInitialize();
            InitializeGameData();
            InitializeStartOfGameStats();

            GlobalData.NavigationInfo.PreviousScreenType = this.GetType();

            PauseMenuInstance.SetOptionsEntitySong();

            this.WinOrLoseOrPlaying = Screens.WinOrLoseOrPlaying.Playing;

            DialogBoxInstance.RelativeY -= 0.25f;



            #region Android-speific stuff
            OkCancelWindowInstance.PerformAndroidGameScreenAdjustments();
            PauseMenuInstance.PerformAndroidGameScreenAdjustments();
            EndLevelEntityInstance.PerformAndroidAdjustments();

            #endregion

        }

        /// <summary>
        /// Records what the player had when the level began. Reset first clears the previous
        /// snapshot, then Experience is copied from the save, and every creep type whose unlock
        /// status is set is listed as unlocked at the beginning.
        /// </summary>
        private void InitializeStartOfGameStats()
        {
            var levelStats = GlobalData.LevelDataManager.StartOfLevelStats;
            levelStats.Reset();

            var saveGameData = GlobalData.ProfileManager.PlayerSave;

            levelStats.Experience = saveGameData.Experience;


            foreach (var unlockStatus in saveGameData.CreepUnlockStatus)
            {
                if (unlockStatus.IsUnlocked)
                {
                    levelStats.UnitsUnlockedAtTheBeginning.Add(unlockStatus.CreepType);
                }
            }

        }


        private void InitializeCamera()
        {
        }

        private void InitializeGameData()
        {
            GlobalData.ProfileManager.PlayerSave.ResetGameData();
        }
        #endregion

        #region Activity




        /// <summary>
        /// Runs the per-frame steps in a fixed order. KillAllCreepsThatNeedToDie must come before
        /// ClearAllAttackerListsAndRewards, because the kill step pays the first entry of each dead
        /// creep's AttackersThisFrame and the clear step empties those lists.
        /// </summary>
        void CustomActivity(bool firstTimeCalled)
        {
            AccumulationActivity();

            CreepSeparationLogic();

            ActionActivity();

            HudActivity();

            AbilityActivity();

            KillAllCreepsThatNeedToDie();

            ClearAllAttackerListsAndRewards();

            AiActivity();

            FogOfWarActivity();

            AttackParticleActivity();

            TreasureActivity();

            EnvironmentActivity();

            EnvironmentSoundActivity();

        }

        /// <summary>
        /// Removes each particle on the frame its animation reports JustCycled. Going from the end
        /// keeps the remaining indices valid as RemoveAt shifts later items down.
        /// </summary>
        private void AttackParticleActivity()
        {

            for (int i = mAttackParticleList.Count - 1; i > -1; i--)
            {
                if (mAttackParticleList[i].JustCycled)
                {
                    FlatRedBall.SpriteManager.RemoveSprite(mAttackParticleList[i]);
                    mAttackParticleList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Vision starts at the camera controller's MinimumX. The last player creep replaces that
        /// value outright, while the last building and the last ability entity can only raise it.
        /// The fog edge then sits TransitionWidth plus VisionBuffer beyond that point: a rightmost
        /// creep at X 100 with a transition width of 20 and a buffer of 5 puts the fog at X 125.
        /// </summary>
        private void FogOfWarActivity()
        {
            float visionXPosition = CameraControllerInstance.MinimumX;

            if (PlayerCreeps.Count != 0)
            {
                // we want to reveal up to the most-right-farthest creep, because if it's going right
                // then we want to reveal where it's going.
                visionXPosition = PlayerCreeps.Last.X;
            }

            if (PlayerBuildings.Count != 0)
            {
                visionXPosition = Math.Max(visionXPosition, PlayerBuildings.Last.X);
            }

            if (mPlayerAbilityEntities.Count != 0)
            {
                // this should already be sorted due to how it's added in base code
                mPlayerAbilityEntities.SortXInsertionAscending();
                visionXPosition = Math.Max(visionXPosition, mPlayerAbilityEntities.Last.X);
            }

            FogOfWarInstance.X = visionXPosition + FogOfWarInstance.TransitionWidth + FogOfWarInstance.VisionBuffer;


            // Enemy visibility is recomputed only while the fog is shown; while it is hidden,
            // creeps keep whatever Visible value they last had.
            if (FogOfWarInstance.Visible)
            {
                // inefficient, but the actual creep list doesn't change often
                for (int i = 0; i < EnemyCreeps.Count; i++)
                {
                    var creep = EnemyCreeps[i];

                    UpdateCreepVisibilityForFogOfWar(creep);
                }
            }
        }

        /// <summary>
        /// A creep facing Right is always visible. Any other creep is visible only while strictly
        /// left of the fog's X, so one at exactly the fog position is hidden.
        /// </summary>
        private void UpdateCreepVisibilityForFogOfWar(Entities.GameScreen.CreepBase creep)
        {
            creep.Visible = creep.Direction == Entities.GameScreen.Direction.Right || creep.X < FogOfWarInstance.X;
        }

        /// <summary>
        /// Separation runs only while unpaused and with enemy AI enabled. Sorting both lists by X
        /// first is required, because SeparateCreepsInList stops scanning at the first neighbour
        /// beyond range. Each side is pushed only against its own list, with a range of 2 units.
        /// </summary>
        private void CreepSeparationLogic()
        {
            if (!IsPaused && GlobalData.LevelDataManager.PerformEnemyAi)
            {
                mEnemyCreeps.SortXInsertionAscending();
                mPlayerCreeps.SortXInsertionAscending();

                SeparateCreepsInList(2, mPlayerCreeps);
                SeparateCreepsInList(2, mEnemyCreeps);
            }
        }

        /// <summary>
        /// For each creep, walks the later creeps in the sorted list and pushes each close pair
        /// apart. Because the list is ascending in X, distance is never negative, and the inner
        /// loop can stop at the first creep more than maximumDistance away. Attacking, dead or
        /// IgnoreCrowdPushing creeps are not moved, but they still take part in the range check, so
        /// the scan stays correct.
        /// </summary>
        private static void SeparateCreepsInList(float maximumDistance, FlatRedBall.Math.PositionedObjectList<Entities.GameScreen.CreepBase> list)
        {
            for (int i = 0; i < list.Count - 1; i++)
            {
                var creep = list[i];

                // A dead creep at i is skipped as a pusher; a dead creep at j is excluded through
                // bothCreepsArePushable instead.
                if (creep.IsDead)
                {
                    continue;
                }

                for (int j = i + 1; j < list.Count; j++)
                {
                    var secondCreep = list[j];

                    float distance = secondCreep.Position.X - creep.Position.X;

                    bool bothCreepsArePushable =
                        !creep.IsAttacking &&
                        !secondCreep.IsAttacking &&
                        !secondCreep.IsDead &&
                        !creep.EnemyInfo.IgnoreCrowdPushing &&
                        !secondCreep.EnemyInfo.IgnoreCrowdPushing;

                    if (distance > maximumDistance)
                    {
                        // things are sorted, so no creeps after this guy will be within range
                        break;
                    }
                    else if (bothCreepsArePushable)
                    {
                        // The push falls off linearly with distance. With maximumDistance 2,
                        // creeps 0.5 apart get (1 - 0.25) = 0.75 of CrowdPushForce, and creeps at
                        // the same X get the full force. Both move by that amount times the frame
                        // time in opposite directions: the left one further left, the right one
                        // further right.
                        float pushAmount = (1 - distance / maximumDistance) * Entities.GameScreen.CreepBase.CrowdPushForce;


                        creep.Position.X -= pushAmount * TimeManager.SecondDifference;
                        secondCreep.Position.X += pushAmount * TimeManager.SecondDifference;
                    }
                }

            }
        }

        #endregion

        #region Destroy

        /// <summary>
        /// Clears the creep and building lists before the AI, HUD, treasure and environment
        /// teardown. Afterwards the camera is returned to 2D, music volume is restored to full, and
        /// the thunder and rain loops are stopped.
        /// </summary>
        void CustomDestroy()
        {
            mEnemyCreeps.Clear();
            mPlayerCreeps.Clear();
            mPlayerBuildings.Clear();
            mEnemyBuildings.Clear();

            AiDestroy();
            HudDestroy();

            TreasureDestroy();

            EnvironmentDestroy();

            // These loops end only if Destroy takes the entity out of its list; each pass destroys
            // the current last entity until the list is empty.
            while (mPlayerAbilityEntities.Count != 0)
            {
                mPlayerAbilityEntities.Last.Destroy();
            }

            while (mEnemyAbilityEntities.Count != 0)
            {
                mEnemyAbilityEntities.Last.Destroy();
            }


            Entities.GameScreen.CameraController.MakeCamera2D(SpriteManager.Camera);


            MediaPlayer.Volume = 1;

            Thunder1Instance.Stop();
            Thunder2Instance.Stop();
            Thunder3Instance.Stop();
            RainLoopInstance.Stop();

        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Gives creeps and buildings this screen's content manager name, so their static content
        /// loads under it.
        /// </summary>
        static void CustomLoadStaticContent(string contentManagerName)
        {

            Entities.GameScreen.CreepBase.ContentManagerName = contentManagerName;
            Entities.GameScreen.BuildingBase.ContentManagerName = contentManagerName;

        }

        #endregion



        /// <summary>
        /// Creates a particle at the source's position with pixel size 1/16, raised 0.01 in Z from
        /// the source. It is registered in the current screen's AttackParticleList, so
        /// AttackParticleActivity removes it once its animation cycles. The current screen must be
        /// a GameScreen, or the cast throws.
        /// </summary>
        public Sprite CreateParticleSprite(PositionedObject source)
        {
            Sprite particle = SpriteManager.AddParticleSprite(null);
            particle.PixelSize = 1 / 16.0f;
            particle.Position = source.Position;
            particle.Z += .01f;

            ((GameScreen)ScreenManager.CurrentScreen).AttackParticleList.Add(particle);
            return particle;
        }

        //This is used in some scripts
        public int MaximumInstancesAllowed(string buildingType)
        {
            // Hacky: farms are not actual construction limits - their construction limits are
            // determined by max farms allowed in the level data.
            if (buildingType == "Farm")
            {
                // For a Farm, the allowance is the smaller of its MaxInstances and the number of
                // player buildings that are neither farms nor Broken. For example, MaxInstances 5
                // with three such buildings gives 3, and with none gives 0. Other building types
                // return their MaxInstances unchanged.
                int count = 0;

                for (int i = 0; i < mPlayerBuildings.Count; i++)
                {
                    if (mPlayerBuildings[i].BuildingInfo.Name != "Farm" &&
                        mPlayerBuildings[i].ConstructionState != Entities.GameScreen.ConstructionState.Broken)
                    {
                        count++;
                    }
                }

                return Math.Min(GlobalContent.BuildingInfo[buildingType].MaxInstances, count);
            }
            else
            {
                return GlobalContent.BuildingInfo[buildingType].MaxInstances;
            }
        }



        public bool GetIsPaused()
        {
            return this.IsPaused;
        }

        /// <summary>
        /// Pause records who asked even when the screen is already paused, so the last caller
        /// decides whether the pause counts as a script pause. Unpause resumes only if the pause
        /// was not made by a script or the caller is a script. For example, after Pause(true),
        /// Unpause(false) does nothing and Unpause(true) resumes and clears the flag.
        /// </summary>
        public void Pause(bool pausedByScript) 
        {
            mWasPausedByScript = pausedByScript;
            if (!IsPaused)
            {
                PauseThisScreen();
            }
        }

        public void Unpause(bool unpausedByScript)
        {
            if (!mWasPausedByScript || unpausedByScript)
            {
                UnpauseThisScreen();
                mWasPausedByScript = false;
            }
        }

        /// <summary>
        /// Opens the pause menu only when no cutscene is active, the transition is not closing and
        /// no dominant GUI window is up. It reuses the pause button handler with a null window.
        /// </summary>
        public void ShowPauseScreen()
        {
            if ((GlobalData.LevelDataManager.CutsceneMode == CutsceneMode.None) &&
                !TransitionEntityInstance.IsSandwichClosing &&
                !FlatRedBall.Gui.GuiManager.DominantWindowActive)
            {
                OnPauseButtonClickNoSlide(null);
            }
        }

        /// <summary>
        /// On AboveTransitionEntityLayer the dialog box draws over the transition entity;
        /// MoveDialogBoxBackToDefaultLayer puts it back.
        /// </summary>
        public void MoveDialogBoxToLayerAboveTransitionEntity()
        {
            DialogBoxInstance.MoveToLayer(AboveTransitionEntityLayer);
        }

        public void MoveDialogBoxBackToDefaultLayer()
        {
            DialogBoxInstance.MoveToDefaultLayer();
        }

        /// <summary>
        /// Income is skipped while ActivityCallCount is below 3. Gold and energy each accrue unless
        /// their earning is stopped, and while paused only if their earning-while-paused flag is
        /// set; cooldowns advance only when unpaused. For example, paused with gold-while-paused
        /// true and energy-while-paused false, gold still grows while energy and cooldowns freeze.
        /// </summary>
        private void AccumulationActivity()
        {
            if (ActivityCallCount < 3)
            {
                return;
            }

            bool shouldUpdateGold = !IsGoldEarningStopped &&
                (!IsPaused || this.IsGoldEarningWhilePaused);

            bool shouldUpdateEnergy = !IsEnergyEarningStopped &&
                (!IsPaused || this.IsEnergyEarningWhilePaused);

            GlobalData.ProfileManager.PlayerSave.InGameData.AddMoneyAndEnergyForFrame(shouldUpdateGold, shouldUpdateEnergy);

            if (!IsPaused) 
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.CooldownActivity();
            }
        }

        /// <summary>
        /// Finds creeps whose health has reached zero but are not yet marked dead. It pays the
        /// reward to the first creep in the attackers list, then kills the creep; a creep with no
        /// attackers this frame dies with no reward. Going backward keeps indices valid if dying
        /// takes creeps out of mCreepList.
        /// </summary>
        private void KillAllCreepsThatNeedToDie()
        {
            for (int i = mCreepList.Count - 1; i > -1; i--)
            {
                if (mCreepList[i].CurrentHealth <= 0 && !mCreepList[i].IsDead)
                {
                    var attackers = mCreepList[i].AttackersThisFrame;

                    if (attackers.Count > 0)
                    {
                        // This makes the payout all to the nearest attacker
                        attackers[0].RewardSelf();
                    }

                    mCreepList[i].DieIfHealthIs0();
                }
            }
        }

        /// <summary>
        /// Abilities placed on creeps get their end-of-turn call only while unpaused, and before
        /// the attacker lists are cleared. Every creep's attackers and per-frame energy, money and
        /// health earnings are then reset whether paused or not, so each frame starts from zero.
        /// </summary>
        private void ClearAllAttackerListsAndRewards()
        {
            if (!IsPaused)
            {
                // for creeps dying from poison, we need to let them clear their poison before
                // clearing the attackers list
                foreach (var creep in mCreepList)
                {
                    foreach (var abilityOnCreep in creep.CreepAbilitiesPlacedOnThis)
                    {
                        abilityOnCreep.OnEndTurn(creep);
                    }
                }
            }

            foreach (var creep in mCreepList)
            {
                creep.AttackersThisFrame.Clear();
                creep.EnergyEarnedThisFrame = 0;
                creep.MoneyEarnedThisFrame = 0;
                creep.HealthEarnedThisFrame = 0;
            }
        }
		
		public double EndOfGameTime { get; set; }
		
	
		/// <summary>
		/// Tears down the current environment and switches LevelInfo to the named entry. A null or
		/// unknown name throws with a message asking to check the spelling, and in that case the
		/// current environment stays in place.
		/// </summary>
		public void LoadNewEnvironmentFromScriptUsingNewLevelInfo(string levelInfo)
		{
			if(levelInfo != null && GlobalContent.LevelInfo.ContainsKey(levelInfo))
            {
               EnvironmentDestroy();
		

               LevelInfo = GlobalContent.LevelInfo[levelInfo];
            } 
            else
            {
                string error = "The desired levelInfo was either null or did not exist in GlobalContent.LevelInfo.csv";
                error += "\nDouble check the spelling to make sure it matches the desired object.";
                throw new Exception(error);
            }
		}	

        /// <summary>
        /// Builds a changed copy of the current LevelInfo, so the object held before the call keeps
        /// its scene, color and layer count. Alpha is forced to 255, so SetBackgroundColorFrom uses
        /// the given color rather than its alpha-0 fallback. A null scene leaves everything
        /// unchanged.
        /// </summary>
        public void LoadNewEnvironmentFromScript(string scene, int red, int green, int blue, int layerInFrontOfPlayer)
        {
			if(scene != null)
			{
            EnvironmentDestroy();
			
			
			var oldLevelInfo	= FlatRedBall.IO.FileManager.CloneObject(LevelInfo);
			oldLevelInfo.Scene = scene;
			oldLevelInfo.BackgroundColor = new Color(red, green, blue, 255);
			oldLevelInfo.LayersInFrontOfPlayer = layerInFrontOfPlayer;
			
			LevelInfo = oldLevelInfo;
			}
        }

        /// <summary>
        /// Builds parallax settings from LevelInfo and creates the tile map and its repeating
        /// layers. It turns off sorting on every map and repeating batch, sets up the tile
        /// animation over both, and finally sets the rain and thunder flags from the loaded layers.
        /// </summary>
        private void LoadEnvironment()
        {
            CreateParallaxMultipliers(ParallaxMulitpliers, LevelInfo);
            mTileMap = InitializeLayeredTileMap(LevelInfo, ParallaxMulitpliers, mRepeatingTileLayer, ContentManagerName, CameraControllerInstance);

            foreach (var batch in mTileMap.MapLayers)
            {
                batch.SortAxis = FlatRedBall.TileGraphics.SortAxis.None;
            }

            foreach (var layer in mRepeatingTileLayer)
            {
                layer.MapDrawableBatch.SortAxis = FlatRedBall.TileGraphics.SortAxis.None;
            }

            foreach (var batch in mTileMap.MapLayers)
            {
                batch.SortAxis = FlatRedBall.TileGraphics.SortAxis.None;
            }

            foreach (var layer in mRepeatingTileLayer)
            {
                layer.MapDrawableBatch.SortAxis = FlatRedBall.TileGraphics.SortAxis.None;
            }



            mLayeredTileMapAnimation = new FlatRedBall.TileGraphics.LayeredTileMapAnimation(Beach01AnimationInfo, TileAnimations, mTileMap, mRepeatingTileLayer);

            CheckForSoundsToPlay();
        }

        /// <summary>
        /// Rain is flagged when any repeating layer's name contains "Rain". Thunder is flagged when
        /// any named tile in a repeating layer contains "Lightning", after which the tile scan is
        /// skipped for the remaining layers. Neither flag is cleared here, so earlier values
        /// persist when nothing matches, and static map layers are not checked.
        /// </summary>
        private void CheckForSoundsToPlay()
        {
            foreach (var layer in mRepeatingTileLayer)
            {
                if (layer.MapDrawableBatch.Name.Contains ("Rain"))
                {
                    mPlayRain = true;
                }

                if (!mPlayThunder)
                {
                    foreach (var kvp in layer.MapDrawableBatch.NamedTileOrderedIndexes)
                    {
                        if (kvp.Key.Contains("Lightning"))
                        {
                            mPlayThunder = true;
                            break;
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Lets scripts turn thunder on or off; a later environment load can set it back to true
        /// but never to false.
        /// </summary>
        public void SetPlayThunder(bool value)
        {
            mPlayThunder = value;
        }

        //This could be moved to an environment plugin, which may be wanted to simplify this screen
        public static FlatRedBall.TileGraphics.LayeredTileMap InitializeLayeredTileMap(DataTypes.LevelInfo levelInfo, List<DataTypes.LevelLayerInfo> ParallaxMulitpliers, List<Graphics.RepeatingTileLayer> mRepeatingTileLayer, string contentManagerName, Entities.GameScreen.CameraController cameraController)
        {
            // If the loaded scene is not a LayeredTileMap, the as-cast gives null and the next
            // line throws NullReferenceException.
            FlatRedBall.TileGraphics.LayeredTileMap layeredMap = GetFile(levelInfo.Scene) as FlatRedBall.TileGraphics.LayeredTileMap;

            int numberOfLayers = layeredMap.MapLayers.Count;
            int numberOfLayersBehindPlayer = levelInfo.LayersInFrontOfPlayer;
            // Map Z is -(layer count) + 0.1 + LayersInFrontOfPlayer, and the last
            // LayersInFrontOfPlayer layers get RelativeZ equal to their index plus 10. For
            // example, with 6 layers and 2 in front, map Z is -3.9, and layers 4 and 5 get
            // RelativeZ 14 and 15, which puts them at absolute Z 10.1 and 11.1.
            float FroggerBackgrounds = -(float)numberOfLayers + .1f + (float)numberOfLayersBehindPlayer;

            int numberOfMapLayersInParallax = numberOfLayers - numberOfLayersBehindPlayer;

            for (int i = numberOfMapLayersInParallax; i < numberOfLayers; i++)
            {
                layeredMap.MapLayers[i].RelativeZ = i + 10;
            }

            layeredMap.X = StartingMapX;
			
			layeredMap.Y = 30;
			
            layeredMap.Z = FroggerBackgrounds;
            // Updating dependencies here gives every layer its absolute position from the map's
            // new X, Y and Z before any layer is detached below.
            layeredMap.ForceUpdateDependenciesDeep();

            // Goes from the last index, so RemoveAt on both MapLayers and ParallaxMulitpliers
            // leaves lower indices unchanged; this relies on ParallaxMulitpliers[i] describing
            // MapLayers[i]. A layer with a nonzero scrolling speed or repeat distance is moved out
            // of the map into its own RepeatingTileLayer, and its entry is removed. Afterwards the
            // list describes only the layers still in the map.
            for (int i = ParallaxMulitpliers.Count - 1; i > -1; i--)
            {
                if (ParallaxMulitpliers[i].ScrollingSpeed != 0 || ParallaxMulitpliers[i].RepeatDistance != 0)
                {
                    Graphics.RepeatingTileLayer newLayer = new Graphics.RepeatingTileLayer(cameraController);
                    mRepeatingTileLayer.Add(newLayer);

                    // Spacing is RepeatDistance times 8/64, that is one eighth, so a
                    // RepeatDistance of 16 gives a spacing of 2.
                    newLayer.Spacing = ParallaxMulitpliers[i].RepeatDistance * 8 * ((float)1 / 64);
                    newLayer.MapDrawableBatch = layeredMap.MapLayers[i];
                    newLayer.MapDrawableBatch.Name = ParallaxMulitpliers[i].Name;
                    newLayer.ParallaxMultplier = ParallaxMulitpliers[i].ParallaxMultiplier;
                    newLayer.ScrollRate = ParallaxMulitpliers[i].ScrollingSpeed;
                    // A Repetitions value of 0 keeps the RepeatingTileLayer's own default.
                    if (ParallaxMulitpliers[i].Repetitions != 0)
                    {
                        newLayer.Repetitions = ParallaxMulitpliers[i].Repetitions;
                    }
                    newLayer.ShiftByRepeatDistance = ParallaxMulitpliers[i].ShiftByRepeatDistance;

                    layeredMap.MapLayers[i].Detach();
                    layeredMap.MapLayers.RemoveAt(i);

                    newLayer.X = layeredMap.X;
                    newLayer.Y = layeredMap.Y;

                    FlatRedBall.SpriteManager.AddDrawableBatch(newLayer);

                    ParallaxMulitpliers.RemoveAt(i);
                }
            }

			// AddToManagers covers only the layers left in the map; the repeating layers were
			// already added as drawable batches above.
			layeredMap.AddToManagers();
            SetBackgroundColorFrom(levelInfo);

            return layeredMap;
        }

        /// <summary>
        /// A level color with alpha 0 is replaced by a fixed opaque default. Any other alpha uses
        /// the level color as given.
        /// </summary>
        private static void SetBackgroundColorFrom(DataTypes.LevelInfo levelInfo)
        {
            if (levelInfo.BackgroundColor.A == 0)
            {
                FlatRedBall.SpriteManager.Camera.BackgroundColor = new Color(171, 234, 255);
            }
            else
            {
                FlatRedBall.SpriteManager.Camera.BackgroundColor = levelInfo.BackgroundColor;
            }
        }
        #endregion


        #region Load AUdiop

        /// <summary>
        /// Each song property loads its file on first access and caches it in a static field. While
        /// LoadSong returns null the field stays null, so every later access tries to load again.
        /// </summary>
        public static Song Nora
        {
            get
            {
                if (mNora == null)
                {
                    mNora = LoadSong("nora");
                }
                return mNora;
            }
        }
        #region Song Nora2

        public static Song Nora2
        {
            get
            {
                if (mNora2 == null)
                {
                    mNora2 = LoadSong("nora2");
                }
                return mNora2;
            }
        }
        #endregion

        #region Song Norab

        public static Song Norab
        {
            get
            {
                if (mNorab == null)
                {
                    mNorab = LoadSong("norab");
                }
                return mNorab;
            }
        }
        #endregion

        #region Song Robaron

        public static Song Robaron
        {
            get
            {
                if (mRobaron == null)
                {
                    mRobaron = LoadSong("robaron");
                }
                return mRobaron;
            }
        }
        #endregion

        #region Song Ship1

        public static Song Ship1
        {
            get
            {
                if (mShip1 == null)
                {
                    mShip1 = LoadSong("ship1");
                }
                return mShip1;
            }
        }
        #endregion

        #region Song Smartlee2

        public static Song Smartlee2
        {
            get
            {
                if (mSmartlee2 == null)
                {
                    mSmartlee2 = LoadSong("smartlee2");
                }
                return mSmartlee2;
            }
        }
        #endregion

        #region Song Snow1

        public static Song Snow1
        {
            get
            {
                if (mSnow1 == null)
                {
                    mSnow1 = LoadSong("snow1");
                }
                return mSnow1;
            }
        }
        #endregion

        #region Song Snow2

        public static Song Snow2
        {
            get
            {
                if (mSnow2 == null)
                {
                    mSnow2 = LoadSong("snow2");
                }
                return mSnow2;
            }
        }
        #endregion

        #region Song Cave1

        public static Song Cave1
        {
            get
            {
                if (mCave1 == null)
                {
                    mCave1 = LoadSong("cave1");
                }
                return mCave1;
            }
        }
        #endregion

        #region Song CaveBoss

        public static Song CaveBoss
        {
            get
            {
                if (mCaveBoss == null)
                {
                    mCaveBoss = LoadSong("caveboss");
                }
                return mCaveBoss;
            }
        }
        #endregion

        #region Song Desert1

        public static Song Desert1
        {
            get
            {
                if (mDesert1 == null)
                {
                    mDesert1 = LoadSong("desert1");
                }
                return mDesert1;
            }
        }
        #endregion

        #region Song Jungle1

        public static Song Jungle1
        {
            get
            {
                if (mJungle1 == null)
                {
                    mJungle1 = LoadSong("jungle1");
                }
                return mJungle1;
            }
        }
        #endregion

        #region Song Jungle2

        public static Song Jungle2
        {
            get
            {
                if (mJungle2 == null)
                {
                    mJungle2 = LoadSong("jungle2");
                }
                return mJungle2;
            }
        }
        #endregion

        #region Song Lava1

        public static Song Lava1
        {
            get
            {
                if (mLava1 == null)
                {
                    mLava1 = LoadSong("lava1");
                }
                return mLava1;
            }
        }
        #endregion

        #region Song Beach1

        public static Song Beach1
        {
            get
            {
                if (mBeach1 == null)
                {
                    mBeach1 = LoadSong("beach1");
                }
                return mBeach1;
            }
        }
        #endregion

        #region Song FinalBoss

        public static Song FinalBoss
        {
            get
            {
                if (mFinalBoss == null)
                {
                    mFinalBoss = LoadSong("finalboss");
                }
                return mFinalBoss;
            }
        }
        #endregion

        #region Song Happy1

        public static Song Happy1
        {
            get
            {
                if (mHappy1 == null)
                {
                    mHappy1 = LoadSong("happy1");
                }
                return mHappy1;
            }
        }
        #endregion

        #region Song Defeat

        public static Song Defeat
        {
            get
            {
                if (mDefeat == null)
                {
                    mDefeat = LoadSong("defeat");
                }
                return mDefeat;
            }
        }
        #endregion

        #region Song LoveLetter

        public static Song LoveLetter
        {
            get
            {
                if (mLoveLetter == null)
                {
                    mLoveLetter = LoadSong("loveletter");
                }
                return mLoveLetter;
            }
        }
        #endregion

        #region Song Night1

        public static Song Night1
        {
            get
            {
                if (mNight1 == null)
                {
                    mNight1 = LoadSong("night1");
                }
                return mNight1;
            }
        }
        #endregion

        #region Song TitleTheme

        public static Song TitleTheme
        {
            get
            {
                if (mTitleTheme == null)
                {
                    mTitleTheme = LoadSong("titletheme");
                }
                return mTitleTheme;
            }
        }
        #endregion

        #region Song Victory

        public static Song Victory
        {
            get
            {
                if (mVictory == null)
                {
                    mVictory = LoadSong("victory");
                }
                return mVictory;
            }
        }
        #endregion

        #region Song Baron

        public static Song Baron
        {
            get
            {
                if (mBaron == null)
                {
                    mBaron = LoadSong("baron");
                }
                return mBaron;
            }
        }
        #endregion

        /// <summary>
        /// Looks for songName plus ".mp3" in DownloadContentScreen.UnzippingDestinationFolder and
        /// returns null when that file does not exist. Otherwise it creates the Song from the path,
        /// then uses reflection to write an Android Uri, parsed from the same path, into the song's
        /// non-public instance field assetUri. If the runtime type has no such field, GetField
        /// returns null and SetValue throws NullReferenceException.
        /// </summary>
        private static Song LoadSong(string songName)
        {
            bool useCustom = true;
            if (useCustom)
            {
                var basePath = DownloadContentScreen.UnzippingDestinationFolder;
                // For songName "nora", this gives the folder path joined with "nora", then ".mp3".
                var gamePath = System.IO.Path.Combine(basePath, songName) + ".mp3";

                if (!IOFile.Exists(gamePath)) return null;

                var songUri = new Uri(gamePath, UriKind.Relative);
                var song = Song.FromUri(gamePath, songUri);

                var type = song.GetType();

                var assetUri = type.GetField("assetUri", BindingFlags.NonPublic | BindingFlags.Instance);

                var uri = Net.Uri.Parse(gamePath);

                assetUri.SetValue(song, uri);
                return song;

            }

            return FlatRedBall.FlatRedBallServices.Load<Song>("content/screens/gamescreen/audio/" + songName, "Global");
        }

        /// <summary>
        /// Maps a display name to its cached song property. Matching is case-sensitive, so "nora"
        /// returns null rather than Nora. Any unmatched name, including null, gives null, and a
        /// matched name can also give null when its mp3 is missing.
        /// </summary>
        public static Song GetSong(string songName)
        {
            switch (songName)
            {
                case "Nora":
                    return Nora;
                case "Nora2":
                    return Nora2;
                case "Norab":
                    return Norab;
                case "Robaron":
                    return Robaron;
                case "Ship1":
                    return Ship1;
                case "Smartlee2":
                    return Smartlee2;
                case "Snow1":
                    return Snow1;
                case "Snow2":
                    return Snow2;
                case "Cave1":
                    return Cave1;
                case "CaveBoss":
                    return CaveBoss;
                case "Desert1":
                    return Desert1;
                case "Jungle1":
                    return Jungle1;
                case "Jungle2":
                    return Jungle2;
                case "Lava1":
                    return Lava1;
                case "Beach1":
                    return Beach1;
                case "FinalBoss":
                    return FinalBoss;
                case "Happy1":
                    return Happy1;
                case "Defeat":
                    return Defeat;
                case "LoveLetter":
                    return LoveLetter;
                case "Night1":
                    return Night1;
                case "TitleTheme":
                    return TitleTheme;
                case "Victory":
                    return Victory;
                default:
                    return null;
            }
        }
        #endregion

    }



}
