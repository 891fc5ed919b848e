#region Using Statements

using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Effect = Microsoft.Xna.Framework.Graphics.Effect;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector4 = Microsoft.Xna.Framework.Vector4;
using Matrix = Microsoft.Xna.Framework.Matrix;
using CutsceneModeType = NewBaron.Screens.CutsceneMode;
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;
using FlatRedBall.IO.Csv;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

using FlatRedBall.Math.Geometry;
using NewBaron.DataTypes;
using NewBaron.Entities;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GeneralGui;
using Microsoft.Xna.Framework.Media;
using FlatRedBall.Gui;
using NewBaron.Screens.ScreenInterfaces;
using FlatRedBall.TileGraphics;
using FlatRedBall.Debugging;
#endregion




// Generated Usings

#if ANDROID || IOS
#endif

namespace NewBaron.Screens
{
    public partial class GameScreen : Screen , ITimedLogicScreen, IGameScreen, NewBaron.Screens.ScreenInterfaces.IDialogBoxContainer, NewBaron.Screens.ScreenInterfaces.ITutorialArrowContainer
    {
        public static void CreateParallaxMultipliers(List<LevelLayerInfo> ParallaxMulitpliers, LevelInfo levelInfo)
        {
            ParallaxMulitpliers.Clear();

            string fileName = levelInfo.Scene + "LayerInfo";

            var fileContents = GetFile(fileName);

            if (fileContents == null)
            {
                ParallaxMulitpliers.Add(new LevelLayerInfo { ParallaxMultiplier = .8f, ScrollingSpeed = .5f, RepeatDistance = 18f} );
                ParallaxMulitpliers.Add(new LevelLayerInfo { ParallaxMultiplier = .5f, ScrollingSpeed = 0.0f, RepeatDistance = 18f} );
                ParallaxMulitpliers.Add(new LevelLayerInfo { ParallaxMultiplier = 0f, ScrollingSpeed = 0.0f, RepeatDistance = 18f} );
                ParallaxMulitpliers.Add(new LevelLayerInfo { ParallaxMultiplier = 0f, ScrollingSpeed = 0.0f, RepeatDistance = 18f} );
                ParallaxMulitpliers.Add(new LevelLayerInfo { ParallaxMultiplier = -0.5f, ScrollingSpeed = 0.0f, RepeatDistance = 18f} );
            }
            else
            {
                var listTiled = fileContents as List<LevelLayerInfo>;
                ParallaxMulitpliers.AddRange(listTiled);
            }
        }

        private void EnvironmentActivity()
        {
            if (mTileMap != null)
            {
                SpriteManager.Camera.ForceUpdateDependencies();
                var currentCameraOffset = Camera.Main.X - mTileMap.X + StartingMapX;

                foreach (var layer in mRepeatingTileLayer)
                {
                    layer.ScrollingActivity(currentCameraOffset, mTileMap.X);
                }

                for (int i = 0; i < mTileMap.MapLayers.Count; i++)
                {
                    if (i < ParallaxMulitpliers.Count)
                    {
                        var targetRelativeX = currentCameraOffset * ParallaxMulitpliers[i].ParallaxMultiplier;
                        mTileMap.MapLayers[i].RelativeX = targetRelativeX;
                        mTileMap.MapLayers[i].UpdateDependencies(TimeManager.CurrentTime);
                    }
                }

                mLayeredTileMapAnimation.Activity();
            }
        }

        private void EnvironmentSoundActivity()
        {
            // Play the environment's sound effect (This is used to play the rain sound)
            if (mPlayRain)
            {
                if (RainLoopInstance.State == Microsoft.Xna.Framework.Audio.SoundState.Stopped && FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
                {
                    RainLoopInstance.IsLooped = true;
                    RainLoopInstance.Play();
                }
            }

            if (mPlayThunder)
            {
                PlayThunderSfx();
            }
        }

        private void PlayThunderSfx()
        {
            var lightning01 = mLayeredTileMapAnimation.GetAnimationChainFromKey("Lightning01");
            var lightning07 = mLayeredTileMapAnimation.GetAnimationChainFromKey("Lightning07");
            var flashing = (lightning01.CurrentFrameIndex == 2) || (lightning07.CurrentFrameIndex == 2);

            // Play a random thunder sound effect when the lightning flashes
            if (flashing && FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
            {
                var thunderIndex = FlatRedBallServices.Random.Next(3);
                switch (thunderIndex)
                {
                    case 0:
                        Thunder1Instance.Play();
                        break;
                    case 1:
                        Thunder2Instance.Play();
                        break;
                    case 2:
                        Thunder3Instance.Play();
                        break;
                }
            }
        }

        private void EnvironmentDestroy()
        {
            if (mTileMap != null)
            {
                mTileMap.Destroy();
            }

            foreach (var layer in mRepeatingTileLayer)
            {
                SpriteManager.RemoveDrawableBatch(layer);
            }
        }

        // Closing is the normal state; level scripts disable it around their build menu tutorials.
        public bool CanCloseBuildMenu { get; set; } = true;

        private void OnBuildButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            OnBuildButtonClick(false);
        }
        private void OnBuildButtonClick(bool forceClose)
        {

            if (!PauseMenuInstance.AbsoluteVisible && !IsDismissableDialogVisible && !HasLevelEnded)
            {
                bool isBuildMenuOpen = BuildMenuInstance.IsOpenOrOpening;
                if (!isBuildMenuOpen)
                {
                    //don't allow the menu to show if it is currently sliding
                    if (this.Instructions.Count == 0)
                    {
                        BuildMenuInstance.CurrentEnemy = null;
                        BuildMenuInstance.CurrentAbility = null;
                        BuildMenuInstance.CurrentBuildingInfo = null;
                        BuildMenuInstance.Visible = true;
                        CameraControllerInstance.AddScrollingBlocker(this);
                        if (!IsPaused) // if we are paused then don't bother with this.  (shouldn't get here anyways since you can't click the button while paused)
                        {
                            PauseThisScreen();
                        }
                        BuildMenuInstance.Show();
                    }
                }
                else if(IsPaused)
                {
                    if (CanCloseBuildMenu || forceClose)
                    {
                        CloseBuildMenu();
                    }
                }
            }

        }

        public void CloseBuildMenu()
        {
            var farOffScreenTime = BuildMenuInstance.Hide();

            CameraControllerInstance.RemoveScrollingBlocker(this);
            this.Call(() =>
            {
                BuildMenuInstance.Visible = false;
                BuildMenuInstance.Visible = false;
                this.Unpause(false);
            }).After(farOffScreenTime);
        }

        private void SetBuildButtonState()
        {
            if (BuildMenuInstance.Visible)
            {
                BuildButton.InterpolateToState(BuildButton1.VariableState.BuildMenuOpen, 0);
            }
            else
            {
                BuildButton.InterpolateToState(BuildButton1.VariableState.BuildMenuClosed, 0);
            }
        }

        private void OnAfterLevelInfoSet(object sender, EventArgs e)
        {
            if (LevelInfo != null)
            {
                if (!string.IsNullOrEmpty(LevelInfo.Scene)) //we use this check because when the placeholder levelinfo is set, scene is null
                {
                    LoadEnvironment();
                    StartMusicFrom(LevelInfo);
                }
                else //this is important because GameScreen is supposed to show up properly in Glue (having no scene), but have a transparent background so it appears ontop of WorldMapScreen (where the GameScreen is launched from on Editor level clicks).  
                {
                    SetBackgroundColorFrom(LevelInfo);
                }
            }
        }

        private void StartMusicFrom(LevelInfo LevelInfo)
        {
            FlatRedBall.Audio.AudioManager.StopSong();
            var songContents = GetSong(LevelInfo.MusicFile);
            if (songContents != null && GlobalData.LevelDataManager.CutsceneMode == CutsceneModeType.None)
            {
                var song = songContents as Microsoft.Xna.Framework.Media.Song;
                FlatRedBall.Audio.AudioManager.PlaySong(song, true, true);
            }
        }

        private void OnPauseButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (!BuildMenuInstance.AbsoluteVisible && !IsDismissableDialogVisible)
            {
                if (!IsPaused)
                {
                    PauseThisScreen();
                    CurrentPauseCategoryState = PauseCategory.PausedState;
                }
            }
        }

        public bool UnderlyingBuildButtonVisibility
        {
            get
            {
                return mUnderlyingBuildButtonVisibility;
            }
            set
            {
                mUnderlyingBuildButtonVisibility = value;
            }
        }

        private void OnDialogBoxInstanceAfterVisibleSet(object sender, EventArgs e)
        {
            if (DialogBoxInstance.Visible != mDialogVisibleBeforeValue)
            {
                if (DialogBoxInstance.Visible)
                {
                    UnderlyingBuildButtonVisibility = BuildButton.Visible;
                    BuildButton.Visible = false;
                }
                else
                {
                    BuildButton.Visible = UnderlyingBuildButtonVisibility;
                }
            }
        }

        private void OnDialogBoxInstanceBeforeVisibleSet(object sender, EventArgs e)
        {
            mDialogVisibleBeforeValue = DialogBoxInstance.Visible;
        }

        private void OnPauseResumeButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            InstructionManager.Add(new DelegateInstruction(PauseResumeClickDelay) { TimeToExecute = TimeManager.CurrentTime + ScrollButton.ClickDelay });
        }

        private void PauseResumeClickDelay()
        {
            Unpause(false);
            CurrentPauseCategoryState = PauseCategory.UnpausedState;
        }

        private void OnPauseOptionsButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
        }

        private void OnPauseExitButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            InstructionManager.Add(new DelegateInstruction(PauseExitClickDelay) { TimeToExecute = TimeManager.CurrentTime + ScrollButton.ClickDelay });
        }

        private void PauseExitClickDelay()
        {
            OkCancelWindowInstance.Visible = true;
            PauseMenuInstance.Visible = false;
            OkCancelWindowInstance.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_EndLevel");
        }

        private void OnOkCancelWindowInstanceOkButtonInstanceClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (UseTransitionsOnExit && mIsTransitioning == false)
            {
                mIsTransitioning = true;
                var delayUntilUnpause = TransitionEntityInstance.CloseSandwichFast();
                UnpauseThisScreen();
                this.Call(() =>
                {
                    this.IsActivityFinished = true;
                    this.NextScreen = typeof(LevelSelectionMenuScreen).FullName;
                }).After(delayUntilUnpause);
            }
            else if (mIsTransitioning == false)
            {
                this.IsActivityFinished = true;
                this.NextScreen = typeof(LevelSelectionMenuScreen).FullName;
            }
        }

        private void OnOkCancelWindowInstanceCancelButtonInstanceClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            OkCancelWindowInstance.Visible = false;
            PauseMenuInstance.Visible = true;
        }

        private void OnNotification1Click(FlatRedBall.Gui.IWindow callingWindow)
        {
            var buildingInfo = (callingWindow as ClickableNotification).BuildingInfo;
            if (BuildButton.Visible)
            {
                ShowBuildMenuAndSelect(buildingInfo);
            }
        }

        private void OnNotification2Click(FlatRedBall.Gui.IWindow callingWindow)
        {
            var buildingInfo = (callingWindow as ClickableNotification).BuildingInfo;
            if (BuildButton.Visible)
            {
                ShowBuildMenuAndSelect(buildingInfo);
            }
        }

        private void OnNotification3Click(FlatRedBall.Gui.IWindow callingWindow)
        {
            var buildingInfo = (callingWindow as ClickableNotification).BuildingInfo;
            if (BuildButton.Visible)
            {
                ShowBuildMenuAndSelect(buildingInfo);
            }
        }

        private void ShowBuildMenuAndSelect(BuildingInfo buildingInfo)
        {
            OnBuildButtonClick(false);
        }

        private void OnExitToMapClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (UseTransitionsOnExit && mIsTransitioning == false)
            {
                mIsTransitioning = true;
                var delayUntilUnpause = TransitionEntityInstance.CloseSandwichFast();
                UnpauseThisScreen();
                this.Call(() =>
                {
                    if (EndLevelEntityInstance.WinOrLose == WinOrLoseOrPlaying.Win)
                    {
                        ExitLevel(WinOrLoseOrPlaying.Win);
                    }
                    else
                    {
                        ExitLevel(WinOrLoseOrPlaying.Lose);
                    }
                }).After(delayUntilUnpause);
            }
            else if (mIsTransitioning == false)
            {
                if (EndLevelEntityInstance.WinOrLose == WinOrLoseOrPlaying.Win)
                {
                    ExitLevel(WinOrLoseOrPlaying.Win);
                }
                else
                {
                    ExitLevel(WinOrLoseOrPlaying.Lose);
                }

            }
        }

        private void OnReplayLevelClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (UseTransitionsOnExit && mIsTransitioning == false)
            {
                mIsTransitioning = true;
                var delayUntilUnpause = TransitionEntityInstance.CloseSandwichFast();
                UnpauseThisScreen();
                this.Call(() =>
                {
                    this.UnloadsContentManagerWhenDestroyed = false;
                    this.MoveToScreen(GetType().FullName);
                }).After(delayUntilUnpause);
            }
            else if (mIsTransitioning == false)
            {
                this.UnloadsContentManagerWhenDestroyed = false;
                this.MoveToScreen(GetType().FullName);
            }
        }

        private void OnBuildMenuInstanceAfterVisibleSet(object sender, EventArgs e)
        {
            SetBuildButtonState();
            MiniMapInstance.Enabled = !BuildMenuVisible;
        }

        private void OnWinLevelEvent(object sender, EventArgs e)
        {

        }

        private void OnLoseLevelEvent(object sender, EventArgs e)
        {

        }

        private void OnBuildCreepClickEvent(object sender, EventArgs e)
        {
        }

        private void OnAbilityUsedEvent(object sender, EventArgs e)
        {
            var ability = sender as AbilityInfo;

            switch (ability.Name)
            {
                case "DirectDamageSpell":

                    break;
                case "DirectDamageSpell2":

                    break;
            }
        }

        private void OnUpgradeButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            PlayerStatHudInstance.TimeUpgradeStarted = PauseAdjustedCurrentTime;
            GlobalData.InGameData.Money -= GlobalData.InGameData.NextUpgradeCost;
            GlobalData.InGameData.UpgradeLevel++;
            UpdateCreepIcons();
        }

        private void OnSkipButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (UseTransitionsOnExit && mIsTransitioning == false)
            {
                mIsTransitioning = true;
                var delayUntilUnpause = TransitionEntityInstance.CloseSandwichFast();
                UnpauseThisScreen();
                this.Call(() =>
                { EndCinematic(); }).After(delayUntilUnpause);
            }
            else if (mIsTransitioning == false)
            {
                EndCinematic();
            }
        }

        private void OnAfterBuildMenuVisibleSet(object sender, EventArgs e)
        {
        }

        private void OnAfterPauseMenuInstanceVisibleSet(object sender, EventArgs e)
        {
            // no special functionality is needed due to this
        }
        public GameScreen.VariableState CurrentState
        {
            get
            {
                if (Enum.IsDefined(typeof(GameScreen.VariableState), mCurrentState) == false)
                {
                    return GameScreen.VariableState.Unknown;
                }
                else
                {
                    return (GameScreen.VariableState)mCurrentState;
                }
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case GameScreen.VariableState.SelectTargetDisplayOn:
                        {
                            SelectTargetVisible = true;
                            break;
                        }
                    case GameScreen.VariableState.SelectTargetDisplayOff:
                        {
                            SelectTargetVisible = false;
                            break;
                        }
                }
            }
        }
        public GameScreen.PauseCategory CurrentPauseCategoryState
        {
            get
            {
                if (Enum.IsDefined(typeof(GameScreen.PauseCategory), mCurrentPauseCategoryState) == false)
                {
                    return GameScreen.PauseCategory.Unknown;
                }
                else
                {
                    return (GameScreen.PauseCategory)mCurrentPauseCategoryState;
                }
            }
            set
            {
                mCurrentPauseCategoryState = (int)value;
                switch(CurrentPauseCategoryState)
                {
                    case GameScreen.PauseCategory.PausedState:
                        {
                            PauseButtonVisible = false;
                            PauseMenuInstanceVisible = true;
                            break;
                        }
                    case GameScreen.PauseCategory.UnpausedState:
                        {
                            PauseButtonVisible = true;
                            PauseMenuInstanceVisible = false;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets the SmokePuffEmitterClass for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.SmokePuffEmitter;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.SmokePuffEmitter.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.SmokePuffEmitter); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.Graphics.Particle.EmitterList SmokePuffEmitter
        {
            get
            {
                // We check to see if the mSmokePuffEmitter is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mSmokePuffEmitter == null || mLastContentManagerForSmokePuffEmitter != "GameScreen")
                {
                    mLastContentManagerForSmokePuffEmitter = "GameScreen";
                    mSmokePuffEmitter = FlatRedBallServices.Load<FlatRedBall.Graphics.Particle.EmitterList>(@"content/entities/gamescreen/buildingbase/effects/smokepuffemitter.emix", "Global");
                }
                return mSmokePuffEmitter;
            }
        }

        /// <summary>
        /// Gets the Beach01 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Beach01;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Beach01.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Beach01); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Beach01
        {
            get
            {
                // We check to see if the mBeach01 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mBeach01 == null || mLastContentManagerForBeach01 != "GameScreen")
                {
                    mLastContentManagerForBeach01 = "GameScreen";
                    mBeach01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/beach01.tilb", "Global");
                }
                return mBeach01;
            }
        }

        /// <summary>
        /// Gets the Beach01AnimationInfo for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Beach01AnimationInfo;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Beach01AnimationInfo.Clone(); // clone if you edit th
        /// e value
        /// Type2 variableToSet = new Type2(GameScreen.Beach01AnimationInfo); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static List<TileAnimationInfo> Beach01AnimationInfo
        {
            get
            {
                if (mBeach01AnimationInfo == null || mLastContentManagerForBeach01AnimationInfo != "GameScreen")
                {
                    mLastContentManagerForBeach01AnimationInfo = "GameScreen";
                    var oldDelimeter = CsvFileManager.Delimiter;
                    CsvFileManager.Delimiter = ',';
                    var temporaryBeach01AnimationInfo = new List<TileAnimationInfo>();
                    CsvFileManager.CsvDeserializeList(typeof(TileAnimationInfo), "content/screens/gamescreen/beach01animationinfo.csv", temporaryBeach01AnimationInfo);
                    CsvFileManager.Delimiter = oldDelimeter;
                    mBeach01AnimationInfo = temporaryBeach01AnimationInfo;
                }
                return mBeach01AnimationInfo;
            }
        }

        /// <summary>
        /// Gets the Beach01LayerInfo for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Beach01LayerInfo;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Beach01LayerInfo.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Beach01LayerInfo); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static List<LevelLayerInfo> Beach01LayerInfo
        {
            get
            {
                if (mBeach01LayerInfo == null || mLastContentManagerForBeach01LayerInfo != "GameScreen")
                {
                    mLastContentManagerForBeach01LayerInfo = "GameScreen";
                    var oldDelimeter = CsvFileManager.Delimiter;
                    CsvFileManager.Delimiter = ',';
                    var temporaryBeach01LayerInfo = new List<LevelLayerInfo>();
                    CsvFileManager.CsvDeserializeList(typeof(LevelLayerInfo), "content/screens/gamescreen/beach01layerinfo.csv", temporaryBeach01LayerInfo);
                    CsvFileManager.Delimiter = oldDelimeter;
                    mBeach01LayerInfo = temporaryBeach01LayerInfo;
                }
                return mBeach01LayerInfo;
            }
        }

        /// <summary>
        /// Gets the Beach02 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Beach02;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Beach02.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Beach02); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Beach02
        {
            get
            {
                // We check to see if the mBeach02 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mBeach02 == null || mLastContentManagerForBeach02 != "GameScreen")
                {
                    mLastContentManagerForBeach02 = "GameScreen";
                    mBeach02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/beach02.tilb", "Global");
                }
                return mBeach02;
            }
        }

        /// <summary>
        /// Gets the Beach03 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Beach03;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Beach03.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Beach03); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Beach03
        {
            get
            {
                // We check to see if the mBeach03 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mBeach03 == null || mLastContentManagerForBeach03 != "GameScreen")
                {
                    mLastContentManagerForBeach03 = "GameScreen";
                    mBeach03 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/beach03.tilb", "Global");
                }
                return mBeach03;
            }
        }

        /// <summary>
        /// Gets the Beach04 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Beach04;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Beach04.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Beach04); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Beach04
        {
            get
            {
                // We check to see if the mBeach04 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mBeach04 == null || mLastContentManagerForBeach04 != "GameScreen")
                {
                    mLastContentManagerForBeach04 = "GameScreen";
                    mBeach04 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/beach04.tilb", "Global");
                }
                return mBeach04;
            }
        }

        /// <summary>
        /// Gets the Beach05 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Beach05;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Beach05.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Beach05); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Beach05
        {
            get
            {
                // We check to see if the mBeach05 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mBeach05 == null || mLastContentManagerForBeach05 != "GameScreen")
                {
                    mLastContentManagerForBeach05 = "GameScreen";
                    mBeach05 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/beach05.tilb", "Global");
                }
                return mBeach05;
            }
        }

        /// <summary>
        /// Gets the BlueprintLevel for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.BlueprintLevel;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.BlueprintLevel.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.BlueprintLevel); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap BlueprintLevel
        {
            get
            {
                // We check to see if the mBlueprintLevel is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mBlueprintLevel == null || mLastContentManagerForBlueprintLevel != "GameScreen")
                {
                    mLastContentManagerForBlueprintLevel = "GameScreen";
                    mBlueprintLevel = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/blueprintlevel.tilb", "Global");
                }
                return mBlueprintLevel;
            }
        }

        /// <summary>
        /// Gets the Cave01 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Cave01;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Cave01.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Cave01); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Cave01
        {
            get
            {
                // We check to see if the mCave01 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mCave01 == null || mLastContentManagerForCave01 != "GameScreen")
                {
                    mLastContentManagerForCave01 = "GameScreen";
                    mCave01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/cave01.tilb", "Global");
                }
                return mCave01;
            }
        }

        /// <summary>
        /// Gets the Cave01LayerInfo for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Cave01LayerInfo;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Cave01LayerInfo.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Cave01LayerInfo); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static List<LevelLayerInfo> Cave01LayerInfo
        {
            get
            {
                if (mCave01LayerInfo == null || mLastContentManagerForCave01LayerInfo != "GameScreen")
                {
                    mLastContentManagerForCave01LayerInfo = "GameScreen";
                    var oldDelimeter = CsvFileManager.Delimiter;
                    CsvFileManager.Delimiter = ',';
                    var temporaryCave01LayerInfo = new List<LevelLayerInfo>();
                    CsvFileManager.CsvDeserializeList(typeof(LevelLayerInfo), "content/screens/gamescreen/cave01layerinfo.csv", temporaryCave01LayerInfo);
                    CsvFileManager.Delimiter = oldDelimeter;
                    mCave01LayerInfo = temporaryCave01LayerInfo;
                }
                return mCave01LayerInfo;
            }
        }

        /// <summary>
        /// Gets the Forest01 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Forest01;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Forest01.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Forest01); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Forest01
        {
            get
            {
                // We check to see if the mForest01 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mForest01 == null || mLastContentManagerForForest01 != "GameScreen")
                {
                    mLastContentManagerForForest01 = "GameScreen";
                    mForest01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/forest01.tilb", "Global");
                }
                return mForest01;
            }
        }

        /// <summary>
        /// Gets the Waterfall01 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Waterfall01;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Waterfall01.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Waterfall01); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Waterfall01
        {
            get
            {
                // We check to see if the mWaterfall01 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mWaterfall01 == null || mLastContentManagerForWaterfall01 != "GameScreen")
                {
                    mLastContentManagerForWaterfall01 = "GameScreen";
                    mWaterfall01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/waterfall01.tilb", "Global");
                }
                return mWaterfall01;
            }
        }

        /// <summary>
        /// Gets the Desert02 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Desert02;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Desert02.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Desert02); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Desert02
        {
            get
            {
                // We check to see if the mDesert02 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mDesert02 == null || mLastContentManagerForDesert02 != "GameScreen")
                {
                    mLastContentManagerForDesert02 = "GameScreen";
                    mDesert02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/desert02.tilb", "Global");
                }
                return mDesert02;
            }
        }

        /// <summary>
        /// Gets the Forest02 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Forest02;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Forest02.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Forest02); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Forest02
        {
            get
            {
                // We check to see if the mForest02 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mForest02 == null || mLastContentManagerForForest02 != "GameScreen")
                {
                    mLastContentManagerForForest02 = "GameScreen";
                    mForest02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/forest02.tilb", "Global");
                }
                return mForest02;
            }
        }

        /// <summary>
        /// Gets the Beach06 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Beach06;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Beach06.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Beach06); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Beach06
        {
            get
            {
                // We check to see if the mBeach06 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mBeach06 == null || mLastContentManagerForBeach06 != "GameScreen")
                {
                    mLastContentManagerForBeach06 = "GameScreen";
                    mBeach06 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/beach06.tilb", "Global");
                }
                return mBeach06;
            }
        }

        /// <summary>
        /// Gets the Extended01 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Extended01;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Extended01.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Extended01); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Extended01
        {
            get
            {
                // We check to see if the mExtended01 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mExtended01 == null || mLastContentManagerForExtended01 != "GameScreen")
                {
                    mLastContentManagerForExtended01 = "GameScreen";
                    mExtended01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/extended01.tilb", "Global");
                }
                return mExtended01;
            }
        }

        /// <summary>
        /// Gets the Ship01 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Ship01;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Ship01.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Ship01); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Ship01
        {
            get
            {
                // We check to see if the mShip01 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mShip01 == null || mLastContentManagerForShip01 != "GameScreen")
                {
                    mLastContentManagerForShip01 = "GameScreen";
                    mShip01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/ship01.tilb", "Global");
                }
                return mShip01;
            }
        }

        /// <summary>
        /// Gets the Snow01 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Snow01;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Snow01.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Snow01); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Snow01
        {
            get
            {
                // We check to see if the mSnow01 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mSnow01 == null || mLastContentManagerForSnow01 != "GameScreen")
                {
                    mLastContentManagerForSnow01 = "GameScreen";
                    mSnow01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/snow01.tilb", "Global");
                }
                return mSnow01;
            }
        }

        /// <summary>
        /// Gets the Desert03 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Desert03;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Desert03.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Desert03); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Desert03
        {
            get
            {
                // We check to see if the mDesert03 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mDesert03 == null || mLastContentManagerForDesert03 != "GameScreen")
                {
                    mLastContentManagerForDesert03 = "GameScreen";
                    mDesert03 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/desert03.tilb", "Global");
                }
                return mDesert03;
            }
        }

        /// <summary>
        /// Gets the Cave02 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Cave02;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Cave02.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Cave02); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Cave02
        {
            get
            {
                // We check to see if the mCave02 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mCave02 == null || mLastContentManagerForCave02 != "GameScreen")
                {
                    mLastContentManagerForCave02 = "GameScreen";
                    mCave02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/cave02.tilb", "Global");
                }
                return mCave02;
            }
        }

        /// <summary>
        /// Gets the Cave03 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Cave03;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Cave03.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Cave03); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Cave03
        {
            get
            {
                // We check to see if the mCave03 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mCave03 == null || mLastContentManagerForCave03 != "GameScreen")
                {
                    mLastContentManagerForCave03 = "GameScreen";
                    mCave03 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/cave03.tilb", "Global");
                }
                return mCave03;
            }
        }

        /// <summary>
        /// Gets the Snow02 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Snow02;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Snow02.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Snow02); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Snow02
        {
            get
            {
                // We check to see if the mSnow02 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mSnow02 == null || mLastContentManagerForSnow02 != "GameScreen")
                {
                    mLastContentManagerForSnow02 = "GameScreen";
                    mSnow02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/snow02.tilb", "Global");
                }
                return mSnow02;
            }
        }

        /// <summary>
        /// Gets the Cave04 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Cave04;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Cave04.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Cave04); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Cave04
        {
            get
            {
                // We check to see if the mCave04 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mCave04 == null || mLastContentManagerForCave04 != "GameScreen")
                {
                    mLastContentManagerForCave04 = "GameScreen";
                    mCave04 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/cave04.tilb", "Global");
                }
                return mCave04;
            }
        }

        /// <summary>
        /// Gets the Snow03 for this class. This property 
        /// automatically loads and caches the files in the mContentManagerName content manager.
        /// </summary>
        /// <example>
        /// for Structs, used like this:
        /// MyStruct value = GameScreen.Snow03;
        /// for classes, used like this:
        /// Type1 variableToSet = GameScreen.Snow03.Clone(); // clone if you edit the val
        /// ue
        /// Type2 variableToSet = new Type2(GameScreen.Snow03); // if calling a function that takes a parameter of the same 
        /// type as this.
        /// </example>
        public static FlatRedBall.TileGraphics.LayeredTileMap Snow03
        {
            get
            {
                // We check to see if the mSnow03 is null or was created for a different 
                // content manager.  If so, we recreate it.
                // This was done to implement per-screen content management.
                if (mSnow03 == null || mLastContentManagerForSnow03 != "GameScreen")
                {
                    mLastContentManagerForSnow03 = "GameScreen";
                    mSnow03 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/snow03.tilb", "Global");
                }
                return mSnow03;
            }
        }
    }
}
