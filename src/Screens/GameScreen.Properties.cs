/*
 * Exposes the screen's content and child objects to the rest of the game: static tile maps that
 * load on first use, read-only accessors for HUD, list and GUI instances, and a few settable
 * values. Each tile map is cached in a static field, so every GameScreen instance sees the same
 * loaded map until the cache check forces a reload. Most instance properties wrap a backing field
 * and keep assignment inside the class, while the visibility properties forward straight to their
 * child objects. LevelInfo and two of the visibility setters bracket each change with before and
 * after events, so subscribers can react on either side of the assignment.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.Title;
using NewBaron.DataTypes;
using FlatRedBall.Gui;
using FlatRedBall.Math;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Graphics;
using FlatRedBall.Screens;
using FlatRedBall.TileGraphics;
using NewBaron.Screens.ScreenInterfaces;

namespace NewBaron.Screens
{
	public partial class GameScreen : Screen, ITimedLogicScreen, IGameScreen, IDialogBoxContainer, ITutorialArrowContainer
	{

        #region Tile Maps

        /// <summary>
        /// Loads lazily. On the first get mDesert04 is null, so the marker is set to "GameScreen"
        /// and the map is built from the .tilb file into the "Global" content manager. On later
        /// gets the field is non-null and the marker matches, so the cached object is returned
        /// without reading the file again. If the marker ever holds another value, the next get
        /// reloads and replaces the cached map.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Desert04
        {
            get
            {
                if (mDesert04 == null || mLastContentManagerForDesert04 != "GameScreen")
                {
                    // The marker is written before the load. If FromReducedTileMapInfo throws, the
                    // marker already reads "GameScreen" while mDesert04 stays null, and the null
                    // test alone still triggers a retry on the next get.
                    mLastContentManagerForDesert04 = "GameScreen";
                    mDesert04 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/desert04.tilb", "Global");
                }
                return mDesert04;
            }
        }

        /// <summary>
        /// Uses the same static, lazy caching as Desert04, but with its own field and marker, so
        /// loading or reloading this map never touches another map's cache.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Desert05
        {
            get
            {
                if (mDesert05 == null || mLastContentManagerForDesert05 != "GameScreen")
                {
                    mLastContentManagerForDesert05 = "GameScreen";
                    mDesert05 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/desert05.tilb", "Global");
                }
                return mDesert05;
            }
        }

        /// <summary>
        /// Because the field is static, the first screen instance to read this property pays the
        /// load cost and later instances reuse the same LayeredTileMap object.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Waterfall02
        {
            get
            {
                if (mWaterfall02 == null || mLastContentManagerForWaterfall02 != "GameScreen")
                {
                    mLastContentManagerForWaterfall02 = "GameScreen";
                    mWaterfall02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/waterfall02.tilb", "Global");
                }
                return mWaterfall02;
            }
        }

        public static FlatRedBall.TileGraphics.LayeredTileMap Mountain01
        {
            get
            {
                if (mMountain01 == null || mLastContentManagerForMountain01 != "GameScreen")
                {
                    mLastContentManagerForMountain01 = "GameScreen";
                    mMountain01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/mountain01.tilb", "Global");
                }
                return mMountain01;
            }
        }

        /// <summary>
        /// Ship03 and Ship02 are independent: reading one leaves the other's field null until it is
        /// read itself.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Ship03
        {
            get
            {
                if (mShip03 == null || mLastContentManagerForShip03 != "GameScreen")
                {
                    mLastContentManagerForShip03 = "GameScreen";
                    mShip03 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/ship03.tilb", "Global");
                }
                return mShip03;
            }
        }

        public static FlatRedBall.TileGraphics.LayeredTileMap Ship02
        {
            get
            {
                if (mShip02 == null || mLastContentManagerForShip02 != "GameScreen")
                {
                    mLastContentManagerForShip02 = "GameScreen";
                    mShip02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/ship02.tilb", "Global");
                }
                return mShip02;
            }
        }

        /// <summary>
        /// Same lazy pattern: a failed load leaves mCave05 null, so each later get tries the file
        /// again.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Cave05
        {
            get
            {
                if (mCave05 == null || mLastContentManagerForCave05 != "GameScreen")
                {
                    mLastContentManagerForCave05 = "GameScreen";
                    mCave05 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/cave05.tilb", "Global");
                }
                return mCave05;
            }
        }

        public static FlatRedBall.TileGraphics.LayeredTileMap Desert01
        {
            get
            {
                if (mDesert01 == null || mLastContentManagerForDesert01 != "GameScreen")
                {
                    mLastContentManagerForDesert01 = "GameScreen";
                    mDesert01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/desert01.tilb", "Global");
                }
                return mDesert01;
            }
        }

        public static FlatRedBall.TileGraphics.LayeredTileMap Crypt01
        {
            get
            {
                if (mCrypt01 == null || mLastContentManagerForCrypt01 != "GameScreen")
                {
                    mLastContentManagerForCrypt01 = "GameScreen";
                    mCrypt01 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/crypt01.tilb", "Global");
                }
                return mCrypt01;
            }
        }

        public static FlatRedBall.TileGraphics.LayeredTileMap Crypt02
        {
            get
            {
                if (mCrypt02 == null || mLastContentManagerForCrypt02 != "GameScreen")
                {
                    mLastContentManagerForCrypt02 = "GameScreen";
                    mCrypt02 = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/crypt02.tilb", "Global");
                }
                return mCrypt02;
            }
        }

        /// <summary>
        /// Loaded and cached exactly like the level maps above, from its own .tilb file and with
        /// its own marker field.
        /// </summary>
        public static FlatRedBall.TileGraphics.LayeredTileMap Credits
        {
            get
            {
                if (mCredits == null || mLastContentManagerForCredits != "GameScreen")
                {
                    mLastContentManagerForCredits = "GameScreen";
                    mCredits = FlatRedBall.TileGraphics.LayeredTileMap.FromReducedTileMapInfo("content/screens/gamescreen/credits.tilb", "Global");
                }
                return mCredits;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Private setter: code outside GameScreen can read the layer, but only the class itself
        /// can replace it.
        /// </summary>
        public Layer HudLayer
        {
            get { return mHudLayer; }
            private set { mHudLayer = value; }
        }

        /// <summary>
        /// Each accessor from here through CreditsEntityInstance has the same shape: a public
        /// getter over a backing field and a private setter. Other objects can reach the screen's
        /// children this way but cannot swap them for different instances.
        /// </summary>
        public NewBaron.Entities.GameScreen.Hud.PlayerStatHud PlayerStatHudInstance
		{
			get{ return mPlayerStatHudInstance; }
			private set { mPlayerStatHudInstance = value; }
		}

        public NewBaron.Entities.GameScreen.Hud.IconButtonStrip UnitAndAbilityIconStrip
		{
			get{ return mUnitAndAbilityIconStrip; }
			private set { mUnitAndAbilityIconStrip = value; }
		}

        /// <summary>
        /// The list properties hand out the list object itself. Callers cannot assign a new list,
        /// but they can still add or remove entries in the one returned.
        /// </summary>
        public FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.CreepBase> CreepList
		{
			get{ return mCreepList; }
			private set { mCreepList = value; }
		}

        public FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.BuildingBase> BuildingList
		{
			get{ return mBuildingList; }
			private set { mBuildingList = value; }
		}

        public FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PoisonCloud> PoisonCloudList
		{
			get{ return mPoisonCloudList; }
			private set { mPoisonCloudList = value; }
		}

        public FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.HomingProjectile> ProjectileList
		{
			get{ return mProjectileList; }
			private set { mProjectileList = value; }
		}

        public NewBaron.Entities.GeneralGui.GenericButton PauseButton
		{
			get{ return mPauseButton; }
			private set { mPauseButton = value; }
		}

        public NewBaron.Entities.GeneralGui.BuildMenu.BuildMenuEntity BuildMenuInstance
		{
			get{ return mBuildMenuInstance; }
			private set { mBuildMenuInstance = value; }
		}

        public NewBaron.Entities.GeneralGui.BuildButton1 BuildButton
		{
			get{ return mBuildButton; }
			private set { mBuildButton = value; }
		}

        public NewBaron.Entities.GeneralGui.DialogBox DialogBoxInstance
		{
			get{ return mDialogBoxInstance; }
			private set { mDialogBoxInstance = value; }
		}

        /// <summary>
        /// Four separate TutorialArrow accessors each return their own backing field, so changing
        /// one arrow through its property leaves the others alone.
        /// </summary>
        public NewBaron.Entities.GameScreen.Hud.TutorialArrow TutorialArrowInstance
		{
			get{ return mTutorialArrowInstance; }
			private set { mTutorialArrowInstance = value; }
		}

        public NewBaron.Entities.GameScreen.Hud.TutorialArrow TutorialArrowInstance3
		{
			get{ return mTutorialArrowInstance3; }
			private set { mTutorialArrowInstance3 = value; }
		}

        public NewBaron.Entities.GameScreen.Hud.TutorialArrow TutorialArrowInstance2
		{
			get{ return mTutorialArrowInstance2; }
			private set { mTutorialArrowInstance2 = value; }
		}

        public NewBaron.Entities.GameScreen.Hud.TutorialArrow YouCanBuildArrowInstance
		{
			get{ return mYouCanBuildArrowInstance; }
			private set { mYouCanBuildArrowInstance = value; }
		}

        public NewBaron.Entities.GameScreen.Hud.MiniMap.MiniMap MiniMapInstance
		{
			get{ return mMiniMapInstance; }
			private set { mMiniMapInstance = value; }
		}

        public NewBaron.Entities.GameScreen.FogOfWar FogOfWarInstance
		{
			get{ return mFogOfWarInstance; }
			private set { mFogOfWarInstance = value; }
		}

        /// <summary>
        /// Same pattern as the creep and building lists: the getter returns the live list rather
        /// than a copy.
        /// </summary>
        public FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.IconWithNumber> IconWithNumberList
		{
			get{ return mIconWithNumberList; }
			private set { mIconWithNumberList = value; }
		}

        public NewBaron.Entities.GameScreen.EndLevelEntity EndLevelEntityInstance
		{
			get{ return mEndLevelEntityInstance; }
			private set { mEndLevelEntityInstance = value; }
		}

        public FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.ObjectiveStatus> ObjectiveStatusList
		{
			get{ return mObjectiveStatusList; }
			private set { mObjectiveStatusList = value; }
		}

        /// <summary>
        /// ObjectiveStatusList and these three ObjectiveStatus accessors read separate backing
        /// fields; nothing here ties the single instances to the list.
        /// </summary>
        public NewBaron.Entities.GameScreen.Hud.ObjectiveStatus ObjectiveStatusInstance
		{
			get{ return mObjectiveStatusInstance; }
			private set { mObjectiveStatusInstance = value; }
		}

        public NewBaron.Entities.GameScreen.Hud.ObjectiveStatus ObjectiveStatusInstance2
		{
			get{ return mObjectiveStatusInstance2; }
			private set { mObjectiveStatusInstance2 = value; }
		}

        public NewBaron.Entities.GameScreen.Hud.ObjectiveStatus ObjectiveStatusInstance3
		{
			get{ return mObjectiveStatusInstance3; }
			private set { mObjectiveStatusInstance3 = value; }
		}

        /// <summary>
        /// Read-only from outside like the other children; only GameScreen can replace the
        /// controller through the private setter.
        /// </summary>
        public NewBaron.Entities.GameScreen.CameraController CameraControllerInstance
		{
			get{ return mCameraControllerInstance; }
			private set { mCameraControllerInstance = value; }
		}

        public NewBaron.Entities.GameScreen.TransitionEntity TransitionEntityInstance
		{
			get{ return mTransitionEntityInstance; }
			private set { mTransitionEntityInstance = value; }
		}

        public NewBaron.Entities.GeneralGui.ScrollButton SkipButton
		{
			get{ return mSkipButton; }
			private set { mSkipButton = value; }
		}

        public NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash DemoObject
		{
			get{ return mDemoObject; }
			private set { mDemoObject = value; }
		}

        public NewBaron.Entities.Title.CreditsEntity CreditsEntityInstance
		{
			get{ return mCreditsEntityInstance; }
			private set { mCreditsEntityInstance = value; }
		}

        /// <summary>
        /// Unlike the child accessors, both start-X values have public setters, so any caller can
        /// change them, and no range check is applied to the new value.
        /// </summary>
        public float PlayerBuildingStartX
        {
            get
            {
                return mPlayerBuildingStartX;
            }
            set
            {
                mPlayerBuildingStartX = value;
            }
        }

        public float EnemyBuildingStartX
        {
            get
            {
                return mEnemyBuildingStartX;
            }
            set
            {
                mEnemyBuildingStartX = value;
            }
        }

        /// <summary>
        /// Stores nothing of its own. Both get and set go straight to
        /// SelectTargetDisplayInstance.Visible, so the value always matches that object's current
        /// visibility.
        /// </summary>
        public bool SelectTargetVisible
        {
            get
            {
                return SelectTargetDisplayInstance.Visible;
            }
            set
            {
                SelectTargetDisplayInstance.Visible = value;
            }
        }

        #endregion

        #region LevelInfo

		/// <summary>
		/// Raised by the LevelInfo setter with this screen as sender and null event args, so
		/// handlers must not read anything from the args.
		/// </summary>
		public event System.EventHandler BeforeLevelInfoSet;
		public event System.EventHandler AfterLevelInfoSet;
		/// <summary>
		/// The setter runs in a fixed order: raise BeforeLevelInfoSet, store the value, then raise
		/// AfterLevelInfoSet. A Before handler that reads LevelInfo sees the old value, and an
		/// After handler sees the new one.
		/// </summary>
		public LevelInfo LevelInfo
		{
            get { return mLevelInfo; }
            set
            {
                // An event with no subscribers is null, and invoking it would throw
                // NullReferenceException; this check skips the raise in that case.
                if(BeforeLevelInfoSet != null)
                {
                    BeforeLevelInfoSet(this, null);
                }
                // Assigned without comparing to the current value, so setting the same LevelInfo
                // again still fires both events.
                mLevelInfo = value; 
                if(AfterLevelInfoSet != null)
                {
                    AfterLevelInfoSet(this, null);
                }
            }
		}

        #endregion

        #region GameScreen PauseButtonVisible property

        /// <summary>
        /// A plain pass-through to PauseButton.Visible. Unlike the two visibility properties below,
        /// it raises no events.
        /// </summary>
        public bool PauseButtonVisible
		{
			get{ return PauseButton.Visible; }
			set{  
                PauseButton.Visible = value; 

			}
		}
        #endregion

        #region GameScreen PauseMenuInstanceVisible property, PauseMenuInstance before visible set, after visible set

		/// <summary>
		/// These events are raised only by the PauseMenuInstanceVisible setter, with null event
		/// args.
		/// </summary>
		public event System.EventHandler BeforePauseMenuInstanceVisibleSet;
		public event System.EventHandler AfterPauseMenuInstanceVisibleSet;

        /// <summary>
        /// The assignment sits between the two raises. A Before handler that reads
        /// PauseMenuInstanceVisible gets the old visibility, and an After handler gets the new one.
        /// </summary>
        public bool PauseMenuInstanceVisible
		{
			get{ return PauseMenuInstance.Visible; }
			set{  
                // Both raises are guarded against null, so setting visibility with no subscribers
                // simply changes PauseMenuInstance.Visible.
                if(BeforePauseMenuInstanceVisibleSet != null)
                {
                    BeforePauseMenuInstanceVisibleSet(this, null);
                }
                // Written even when the value is unchanged, so both events fire on every
                // assignment.
                PauseMenuInstance.Visible = value; 
                if(AfterPauseMenuInstanceVisibleSet != null)
                {
                    AfterPauseMenuInstanceVisibleSet(this, null);
                }
			}
		}

        #endregion

        #region GameScreen BuildMenuVisible property, BuildMenuInstance before visible set, after visible set

		public event System.EventHandler BeforeBuildMenuVisibleSet;
		public event System.EventHandler AfterBuildMenuVisibleSet;

        /// <summary>
        /// Follows the same before/after order as PauseMenuInstanceVisible. For example, if the
        /// menu is hidden and BuildMenuVisible is set to true, a Before handler reading
        /// BuildMenuVisible gets false and an After handler gets true.
        /// </summary>
        public bool BuildMenuVisible
		{
			get{ return BuildMenuInstance.Visible; }
			set{  
                if(BeforeBuildMenuVisibleSet != null)
                {
                    BeforeBuildMenuVisibleSet(this, null);
                }
                // The getter reads BuildMenuInstance.Visible directly, so this property holds no
                // separate flag that could drift from the menu's real state.
                BuildMenuInstance.Visible = value; 
                if(AfterBuildMenuVisibleSet != null)
                {
                    AfterBuildMenuVisibleSet(this, null);
                }

			}
		}
        #endregion

        #region Gui Events

        /// <summary>
        /// Subscribers attach handlers to these click events. Each event stays null until something
        /// subscribes, so any code that raises one needs the same null check the setters above use.
        /// </summary>
        public event FlatRedBall.Gui.WindowEvent BuildButtonClick;
        public event FlatRedBall.Gui.WindowEvent PauseButtonClickNoSlide;
        /// <summary>
        /// These two dialog events use EventHandler, unlike the click events around them, which use
        /// FlatRedBall's WindowEvent delegate type.
        /// </summary>
        public event System.EventHandler DialogBoxInstanceAfterVisibleSet;
        public event System.EventHandler DialogBoxInstanceBeforeVisibleSet;
        public event FlatRedBall.Gui.WindowEvent PauseResumeButtonClick;
        public event FlatRedBall.Gui.WindowEvent PauseOptionsButtonClick;
        public event FlatRedBall.Gui.WindowEvent PauseExitButtonClick;
        public event FlatRedBall.Gui.WindowEvent OkCancelWindowInstanceOkButtonInstanceClick;
        public event FlatRedBall.Gui.WindowEvent OkCancelWindowInstanceCancelButtonInstanceClick;
        /// <summary>
        /// Three notification click events are declared separately, so a handler attached to one
        /// notification does not run for the others.
        /// </summary>
        public event FlatRedBall.Gui.WindowEvent Notification1Click;
        public event FlatRedBall.Gui.WindowEvent Notification2Click;
        public event FlatRedBall.Gui.WindowEvent Notification3Click;
        /// <summary>
        /// Declared like the pause-menu click events; nothing in these properties raises it or ties
        /// it to a particular child object.
        /// </summary>
        public event FlatRedBall.Gui.WindowEvent ExitToMapClick;

        #endregion
    }
}
