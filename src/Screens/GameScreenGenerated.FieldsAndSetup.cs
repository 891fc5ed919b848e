/*
 * Holds the game screen's state enums, its per-level lists and settings, and the two-phase setup
 * that builds its scene. Initialize runs first. It loads static content and an animation chain
 * list, creates sound instances, layers, HUD and GUI entities and empty object lists, and wires
 * two tweeners. Then it runs PostInitialize and base.Initialize, and runs AddToManagers only when
 * asked. AddToManagers registers the layers, configures their cameras and hands lists to
 * factories. It then puts each entity on its layer, marks many of them to keep running during
 * pause, and finishes with the base registration, AddToManagersBottomUp and CustomInitialize.
 * Every object AddToManagers touches is created in Initialize, so Initialize must come first.
 */
namespace NewBaron.Screens
{
    public partial class GameScreen : FlatRedBall.Screens.Screen, NewBaron.Screens.ScreenInterfaces.ITimedLogicScreen, IGameScreen, NewBaron.Screens.ScreenInterfaces.IDialogBoxContainer, NewBaron.Screens.ScreenInterfaces.ITutorialArrowContainer
    {
        #region Enums

        /// <summary>
        /// Two working states plus Uninitialized and Unknown members, which sit outside both
        /// working states.
        /// </summary>
        public enum VariableState
        {
            Uninitialized,
            Unknown,
            SelectTargetDisplayOn,
            SelectTargetDisplayOff
        }

        /// <summary>
        /// Has the same shape as VariableState: two working values plus Uninitialized and Unknown,
        /// kept as a separate category so pause state can be set and tweened independently.
        /// </summary>
        public enum PauseCategory
        {
            Uninitialized,
            Unknown,
            PausedState,
            UnpausedState
        }

        #endregion

        #region Fields

        /// <summary>
        /// This list and the ones below are allocated once, when the screen object is constructed,
        /// so they start empty for each new screen instance rather than being null.
        /// </summary>
        System.Collections.Generic.List<NewBaron.Abilities.RuntimeAbility> mCurrentAbilities = new System.Collections.Generic.List<NewBaron.Abilities.RuntimeAbility>();
        
        System.Collections.Generic.List<string> mAbilitiesCastThisFrame = new System.Collections.Generic.List<string>();
        
        System.Collections.Generic.List<NewBaron.Data.CreepUnlockStatus> mUnlockedCreepsAtStartOfLevel = new System.Collections.Generic.List<NewBaron.Data.CreepUnlockStatus>();
        
        /// <summary>
        /// Player and enemy buildings, creeps and ability entities are kept in separate lists, one
        /// for each side.
        /// </summary>
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase> mPlayerBuildings = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase>();
        
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase> mEnemyBuildings = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase>();
        
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> mEnemyCreeps = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase>();
        
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> mPlayerCreeps = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase>();
        
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PersistentAbilityEntity> mPlayerAbilityEntities = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PersistentAbilityEntity>();
        
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PersistentAbilityEntity> mEnemyAbilityEntities = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PersistentAbilityEntity>();
        
        System.Collections.Generic.List<string> mKilledCreeps = new System.Collections.Generic.List<string>();
        
        System.Collections.Generic.List<NewBaron.Actions.LevelActions.ContinuousSpawnPeriod> mContinuousSpawns = new System.Collections.Generic.List<NewBaron.Actions.LevelActions.ContinuousSpawnPeriod>();
        
        System.Collections.Generic.List<NewBaron.Actions.LevelActions.CspContainer> mCspContainers = new System.Collections.Generic.List<NewBaron.Actions.LevelActions.CspContainer>();
        
        System.Collections.Generic.List<EmitterLocationPeriod> mEmitterLocationPeriods = new System.Collections.Generic.List<EmitterLocationPeriod>();
        
        /// <summary>
        /// Nullable with a null start, so a value exists only once something assigns one.
        /// </summary>
        float? mXAfterWhichEnemiesDie = null;
        
        float? mXAfterWhichPlayerUnitsDie = null;
        
        /// <summary>
        /// Holds sprites of the engine's Sprite type directly, not entities, unlike the
        /// PositionedObjectLists above.
        /// </summary>
        System.Collections.Generic.List<FlatRedBall.Sprite> mAttackParticleList = new System.Collections.Generic.List<FlatRedBall.Sprite>();
        
        System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo> ParallaxMulitpliers = new System.Collections.Generic.List<NewBaron.DataTypes.LevelLayerInfo>();
        
        System.Collections.Generic.List<NewBaron.Graphics.RepeatingTileLayer> mRepeatingTileLayer = new System.Collections.Generic.List<NewBaron.Graphics.RepeatingTileLayer>();
        
        /// <summary>
        /// Starts true, so the build button is treated as visible until something changes it.
        /// </summary>
        bool mUnderlyingBuildButtonVisibility = true;
        
        /// <summary>
        /// Player and enemy building start positions mirror each other around x = 0: -80 on one
        /// side and 80 on the other.
        /// </summary>
        float mPlayerBuildingStartX = -80f;
        
        float mEnemyBuildingStartX = 80f;
        
        /// <summary>
        /// The public tuning values from here down can be set from outside the screen. The private
        /// fields around them cannot.
        /// </summary>
        public float DistanceBetweenBuildings = 18f;
        
        public float HatcheryExtraSeparation = 2f;
        
        public float TreasureChestZ = -.5f;
        
        public float WinLoseMusicFadeOut = 2f;
        
        public bool UseTransitionsOnExit = true;
        
        /// <summary>
        /// Starts true, so non-farm buildings are allowed until something turns this off.
        /// </summary>
        bool mCanBuildNonFarms = true;
        
        System.Collections.Generic.List<NewBaron.Entities.GameScreen.BuildingBase> mListForGettingByType = new System.Collections.Generic.List<NewBaron.Entities.GameScreen.BuildingBase>();
        
        System.Collections.Generic.List<string> mBuildingsLeftToBuild = new System.Collections.Generic.List<string>();
        
        System.Collections.Generic.List<string> mListForShowBuildArrowActivity = new System.Collections.Generic.List<string>();
        
        FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.ResourceBuilding> mTreasures = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.ResourceBuilding>();
        
        /// <summary>
        /// Starts at negative infinity, below every finite x position, so any real position
        /// compares as ahead of it until a value is assigned.
        /// </summary>
        float mFrontier = float.NegativeInfinity;
        #endregion

        #region Events
        
        /// <summary>
        /// These events use the plain EventHandler signature. The three events further down use the
        /// engine's GUI WindowEvent delegate instead.
        /// </summary>
        public event System.EventHandler BuildMenuInstanceAfterVisibleSet;
        
        public event System.EventHandler WinLevelEvent;
        
        public event System.EventHandler LoseLevelEvent;
        
        public event System.EventHandler BuildCreepClickEvent;
        
        public event System.EventHandler AbilityUsedEvent;
        #endregion

        #region Delegate Events
        
        /// <summary>
        /// WindowEvent comes from FlatRedBall.Gui, so handlers for these click events use the GUI
        /// window callback signature rather than sender and EventArgs.
        /// </summary>
        public event FlatRedBall.Gui.WindowEvent ReplayLevelClick;
        
        public event FlatRedBall.Gui.WindowEvent UpgradeButtonClick;
        
        public event FlatRedBall.Gui.WindowEvent SkipButtonClick;
        #endregion

        /// <summary>
        /// Passes "Global" to the base Screen, and that becomes the ContentManagerName used by
        /// every load and entity constructor in this file.
        /// </summary>
        public GameScreen () 
            : 
                base ("Global")
        {
        }
        
        /// <summary>
        /// Builds every object the screen owns without drawing anything; objects reach the engine's
        /// managers only in AddToManagers. Passing false keeps the screen unregistered, and the
        /// caller must then call AddToManagers itself.
        /// </summary>
        public override void Initialize (bool addToManagers)
        {
            // Runs before any other content use in this method, including the sound effects whose
            // instances are created just below.
            LoadStaticContent(ContentManagerName);
            if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/screens/gamescreen/tileanimations.achx", ContentManagerName))
            {
            }
            // Loads through FlatRedBall's content system under the screen's content manager name,
            // so the animation chains share that manager's lifetime.
            TileAnimations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/screens/gamescreen/tileanimations.achx", ContentManagerName);
            // Each CreateInstance call gives a separate sound instance that can be started,
            // stopped or looped without affecting other plays of the same sound effect.
            RainLoopInstance = rain_loop.CreateInstance();
            Thunder1Instance = thunder_1.CreateInstance();
            Thunder2Instance = thunder_2.CreateInstance();
            Thunder3Instance = thunder_3.CreateInstance();
            ShotAbilityInstance = shot_ability.CreateInstance();
            HealInstance = heal.CreateInstance();
            // The layers are only constructed and named here. None is registered with
            // SpriteManager until AddToManagers, so nothing on them can draw before then.
            FogOfWarLayer = new FlatRedBall.Graphics.Layer();
            FogOfWarLayer.Name = "FogOfWarLayer";mHudLayer = new FlatRedBall.Graphics.Layer();
            mHudLayer.Name = "mHudLayer";BuildScreenLayer = new FlatRedBall.Graphics.Layer();
            BuildScreenLayer.Name = "BuildScreenLayer";AboveBuildScreenLayer = new FlatRedBall.Graphics.Layer();
            AboveBuildScreenLayer.Name = "AboveBuildScreenLayer";DialogBoxLayer = new FlatRedBall.Graphics.Layer();
            DialogBoxLayer.Name = "DialogBoxLayer";PauseLayer = new FlatRedBall.Graphics.Layer();
            PauseLayer.Name = "PauseLayer";EndLevelUnlockLayer = new FlatRedBall.Graphics.Layer();
            EndLevelUnlockLayer.Name = "EndLevelUnlockLayer";TransitionEntityLayer = new FlatRedBall.Graphics.Layer();
            TransitionEntityLayer.Name = "TransitionEntityLayer";AboveTransitionEntityLayer = new FlatRedBall.Graphics.Layer();
            // Every entity is built with false as its second argument, so it is not added to the
            // engine here; AddToManagers adds each one later on a specific layer.
            AboveTransitionEntityLayer.Name = "AboveTransitionEntityLayer";mPlayerStatHudInstance = new NewBaron.Entities.GameScreen.Hud.PlayerStatHud(ContentManagerName, false);
            mPlayerStatHudInstance.Name = "mPlayerStatHudInstance";
            mUnitAndAbilityIconStrip = new NewBaron.Entities.GameScreen.Hud.IconButtonStrip(ContentManagerName, false);
            mUnitAndAbilityIconStrip.Name = "mUnitAndAbilityIconStrip";
            // These PositionedObjectLists start empty. The poison cloud and icon lists are handed
            // to their factories in AddToManagers.
            mCreepList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase>();
            mCreepList.Name = "mCreepList";
            mBuildingList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase>();
            mBuildingList.Name = "mBuildingList";
            mPoisonCloudList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PoisonCloud>();
            mPoisonCloudList.Name = "mPoisonCloudList";
            mProjectileList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.HomingProjectile>();
            mProjectileList.Name = "mProjectileList";
            DebugDisplayInstance = new NewBaron.Entities.GameScreen.Hud.DebugDisplay(ContentManagerName, false);
            DebugDisplayInstance.Name = "DebugDisplayInstance";
            SelectTargetDisplayInstance = new NewBaron.Entities.GameScreen.Hud.SelectTargetDisplay(ContentManagerName, false);
            SelectTargetDisplayInstance.Name = "SelectTargetDisplayInstance";
            mPauseButton = new NewBaron.Entities.GeneralGui.GenericButton(ContentManagerName, false);
            mPauseButton.Name = "mPauseButton";
            mBuildMenuInstance = new NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuEntity(ContentManagerName, false);
            mBuildMenuInstance.Name = "mBuildMenuInstance";
            mBuildButton = new NewBaron.Entities.GeneralGui.BuildButton1(ContentManagerName, false);
            mBuildButton.Name = "mBuildButton";
            mDialogBoxInstance = new NewBaron.Entities.GeneralGui.DialogBox(ContentManagerName, false);
            mDialogBoxInstance.Name = "mDialogBoxInstance";
            mTutorialArrowInstance = new NewBaron.Entities.GameScreen.Hud.TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance.Name = "mTutorialArrowInstance";
            mTutorialArrowInstance3 = new NewBaron.Entities.GameScreen.Hud.TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance3.Name = "mTutorialArrowInstance3";
            mTutorialArrowInstance2 = new NewBaron.Entities.GameScreen.Hud.TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance2.Name = "mTutorialArrowInstance2";
            mYouCanBuildArrowInstance = new NewBaron.Entities.GameScreen.Hud.TutorialArrow(ContentManagerName, false);
            mYouCanBuildArrowInstance.Name = "mYouCanBuildArrowInstance";
            mMiniMapInstance = new NewBaron.Entities.GameScreen.Hud.MiniMap.MiniMap(ContentManagerName, false);
            mMiniMapInstance.Name = "mMiniMapInstance";
            mFogOfWarInstance = new NewBaron.Entities.GameScreen.FogOfWar(ContentManagerName, false);
            mFogOfWarInstance.Name = "mFogOfWarInstance";
            BuildingCompletionNotificationEntityInstance = new NewBaron.Entities.GameScreen.BuildingCompletionNotificationEntity(ContentManagerName, false);
            BuildingCompletionNotificationEntityInstance.Name = "BuildingCompletionNotificationEntityInstance";
            mIconWithNumberList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.IconWithNumber>();
            mIconWithNumberList.Name = "mIconWithNumberList";
            PauseMenuInstance = new NewBaron.Entities.GameScreen.PauseMenu(ContentManagerName, false);
            PauseMenuInstance.Name = "PauseMenuInstance";
            OkCancelWindowInstance = new NewBaron.Entities.GeneralGui.OkCancelWindow(ContentManagerName, false);
            OkCancelWindowInstance.Name = "OkCancelWindowInstance";
            mEndLevelEntityInstance = new NewBaron.Entities.GameScreen.EndLevelEntity(ContentManagerName, false);
            mEndLevelEntityInstance.Name = "mEndLevelEntityInstance";
            DeadBuildings = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase>();
            DeadBuildings.Name = "DeadBuildings";
            mObjectiveStatusList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.ObjectiveStatus>();
            mObjectiveStatusList.Name = "mObjectiveStatusList";
            mObjectiveStatusInstance = new NewBaron.Entities.GameScreen.Hud.ObjectiveStatus(ContentManagerName, false);
            mObjectiveStatusInstance.Name = "mObjectiveStatusInstance";
            mObjectiveStatusInstance2 = new NewBaron.Entities.GameScreen.Hud.ObjectiveStatus(ContentManagerName, false);
            mObjectiveStatusInstance2.Name = "mObjectiveStatusInstance2";
            mObjectiveStatusInstance3 = new NewBaron.Entities.GameScreen.Hud.ObjectiveStatus(ContentManagerName, false);
            mObjectiveStatusInstance3.Name = "mObjectiveStatusInstance3";
            mCameraControllerInstance = new NewBaron.Entities.GameScreen.CameraController(ContentManagerName, false);
            mCameraControllerInstance.Name = "mCameraControllerInstance";
            mTransitionEntityInstance = new NewBaron.Entities.GameScreen.TransitionEntity(ContentManagerName, false);
            mTransitionEntityInstance.Name = "mTransitionEntityInstance";
            mSkipButton = new NewBaron.Entities.GeneralGui.ScrollButton(ContentManagerName, false);
            mSkipButton.Name = "mSkipButton";
            Props = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
            Props.Name = "Props";
            mDemoObject = new NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash(ContentManagerName, false);
            mDemoObject.Name = "mDemoObject";
            mCreditsEntityInstance = new NewBaron.Entities.Title.CreditsEntity(ContentManagerName, false);
            mCreditsEntityInstance.Name = "mCreditsEntityInstance";
            
            // On each tween step the tweener calls PositionChanged with the current interpolation
            // value, and InterpolateBetween blends the from and to states by that value.
            mVariableStateTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mVariableStateTweener.PositionChanged = (value) => InterpolateBetween(mFromVariableStateTween, mToVariableStateTween, value);
            // When the tween finishes, the target state is assigned outright, so the screen ends
            // exactly in the target state, whatever the last interpolated step produced.
            mVariableStateTweener.Ended += () => CurrentState = mToVariableStateTween;

            // A second tweener works the same way for the pause category, with its own from and to
            // fields, so both tweens can run at once without sharing progress.
            mPauseCategoryTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mPauseCategoryTweener.PositionChanged = (value) => InterpolateBetween(mFromPauseCategoryTween, mToPauseCategoryTween, value);
            mPauseCategoryTweener.Ended += () => CurrentPauseCategoryState = mToPauseCategoryTween;

            
            // Runs after every object above exists but before base initialization and before
            // anything is registered. Work placed here sees built but undrawn objects.
            PostInitialize();
            base.Initialize(addToManagers);
            // When false, the screen stays unregistered until a caller invokes AddToManagers.
            if (addToManagers)
            {
                AddToManagers();
            }

        }
        /// <summary>
        /// Registers layers first and entities after, because every entity is added onto one of
        /// these layers. Each layer is added once, so calling this twice would add the same layers
        /// again.
        /// </summary>
        public override void AddToManagers ()
        {
            // Layers are added in this order, which is also their draw order, so later layers such
            // as the transition layers draw over the HUD and menus.
            FlatRedBall.SpriteManager.AddLayer(FogOfWarLayer);
            // The fog of war layer gets its own camera settings with Orthogonal false, so it draws
            // with a perspective view. It is the only layer here that skips pixel coordinates.
            FogOfWarLayer.LayerCameraSettings = new FlatRedBall.Graphics.LayerCameraSettings();
            FogOfWarLayer.LayerCameraSettings.Orthogonal = false;
            FlatRedBall.SpriteManager.AddLayer(mHudLayer);
            // UsePixelCoordinates makes the layer orthographic with a pixel-sized view. If the
            // main camera is itself orthogonal, the layer's width and height are then overwritten
            // with the camera's, for example 800 by 600 if the camera uses 800 by 600, so layer
            // units match world units.
            mHudLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                mHudLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                mHudLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            // The build screen and above-build-screen layers get the same pixel-then-camera
            // sizing, so the build button on the upper layer lines up with the build menu beneath
            // it.
            FlatRedBall.SpriteManager.AddLayer(BuildScreenLayer);
            BuildScreenLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                BuildScreenLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                BuildScreenLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            FlatRedBall.SpriteManager.AddLayer(AboveBuildScreenLayer);
            AboveBuildScreenLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                AboveBuildScreenLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                AboveBuildScreenLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            FlatRedBall.SpriteManager.AddLayer(DialogBoxLayer);
            DialogBoxLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                DialogBoxLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                DialogBoxLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            // The pause and end-level layers are added after the dialog layer, so the pause menu,
            // confirm window and end-level entity draw over dialog boxes and tutorial arrows.
            FlatRedBall.SpriteManager.AddLayer(PauseLayer);
            PauseLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                PauseLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                PauseLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            FlatRedBall.SpriteManager.AddLayer(EndLevelUnlockLayer);
            EndLevelUnlockLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                EndLevelUnlockLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                EndLevelUnlockLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            // The two transition layers come last and so draw on top of every other layer
            // registered here.
            FlatRedBall.SpriteManager.AddLayer(TransitionEntityLayer);
            TransitionEntityLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                TransitionEntityLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                TransitionEntityLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            FlatRedBall.SpriteManager.AddLayer(AboveTransitionEntityLayer);
            AboveTransitionEntityLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                AboveTransitionEntityLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
                AboveTransitionEntityLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
            }
            // Each factory receives the list created in Initialize and the screen's content
            // manager name. Both lists must already exist, which Initialize guarantees.
            NewBaron.Factories.PoisonCloudFactory.Initialize(mPoisonCloudList, ContentManagerName);
            NewBaron.Factories.IconWithNumberFactory.Initialize(mIconWithNumberList, ContentManagerName);
            // Each entity is added on a chosen layer. Most HUD pieces go on the HUD layer, and
            // tutorial arrows and the skip button go on the dialog layer, except the third arrow,
            // which goes on the HUD layer.
            mPlayerStatHudInstance.AddToManagers(HudLayer);
            // SetToIgnorePausing keeps an entity updating while the screen is paused. The entities
            // that skip this call will freeze during pause: the debug display, select-target
            // display, fog of war, building completion notification, the three objective statuses,
            // the transition entity, the demo object and the credits entity.
            PlayerStatHudInstance.SetToIgnorePausing();
            mUnitAndAbilityIconStrip.AddToManagers(HudLayer);
            UnitAndAbilityIconStrip.SetToIgnorePausing();
            DebugDisplayInstance.AddToManagers(HudLayer);
            SelectTargetDisplayInstance.AddToManagers(HudLayer);
            mPauseButton.AddToManagers(HudLayer);
            PauseButton.SetToIgnorePausing();
            // The build menu and pause menu must keep responding during pause, so both are marked
            // to ignore pausing right after being added.
            mBuildMenuInstance.AddToManagers(BuildScreenLayer);
            BuildMenuInstance.SetToIgnorePausing();
            mBuildButton.AddToManagers(AboveBuildScreenLayer);
            BuildButton.SetToIgnorePausing();
            mDialogBoxInstance.AddToManagers(DialogBoxLayer);
            DialogBoxInstance.SetToIgnorePausing();
            mTutorialArrowInstance.AddToManagers(DialogBoxLayer);
            TutorialArrowInstance.SetToIgnorePausing();
            mTutorialArrowInstance3.AddToManagers(HudLayer);
            TutorialArrowInstance3.SetToIgnorePausing();
            mTutorialArrowInstance2.AddToManagers(DialogBoxLayer);
            TutorialArrowInstance2.SetToIgnorePausing();
            mYouCanBuildArrowInstance.AddToManagers(DialogBoxLayer);
            YouCanBuildArrowInstance.SetToIgnorePausing();
            mMiniMapInstance.AddToManagers(HudLayer);
            MiniMapInstance.SetToIgnorePausing();
            // Fog of war is the only entity placed on the perspective fog layer.
            mFogOfWarInstance.AddToManagers(FogOfWarLayer);
            BuildingCompletionNotificationEntityInstance.AddToManagers(HudLayer);
            PauseMenuInstance.AddToManagers(PauseLayer);
            PauseMenuInstance.SetToIgnorePausing();
            OkCancelWindowInstance.AddToManagers(PauseLayer);
            OkCancelWindowInstance.SetToIgnorePausing();
            mEndLevelEntityInstance.AddToManagers(EndLevelUnlockLayer);
            EndLevelEntityInstance.SetToIgnorePausing();
            mObjectiveStatusInstance.AddToManagers(HudLayer);
            mObjectiveStatusInstance2.AddToManagers(HudLayer);
            mObjectiveStatusInstance3.AddToManagers(HudLayer);
            // The camera controller is added on the HUD layer and marked to ignore pausing, so
            // camera control keeps working while the game is paused.
            mCameraControllerInstance.AddToManagers(HudLayer);
            CameraControllerInstance.SetToIgnorePausing();
            mTransitionEntityInstance.AddToManagers(TransitionEntityLayer);
            mSkipButton.AddToManagers(DialogBoxLayer);
            SkipButton.SetToIgnorePausing();
            mDemoObject.AddToManagers(HudLayer);
            mCreditsEntityInstance.AddToManagers(HudLayer);
            
            // Base registration runs only after all entities are on their layers.
            // AddToManagersBottomUp and then CustomInitialize follow, so custom setup runs last
            // and sees a fully registered screen.
            base.AddToManagers();
            AddToManagersBottomUp();
            CustomInitialize();
        }
        }
}
