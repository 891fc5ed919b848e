/*
 * Runs a screen that shows three building frames, a scrolling unit or ability list with two tabs,
 * an encyclopedia entry, a colour preview and tutorial popups. Initialize loads the shared
 * content, constructs every object, then calls PostInitialize to fill the frame list, wire events
 * and pin the popups to the camera; AddToManagers (only when requested) registers four layers,
 * puts each entity on one, resets the camera, assigns positions and states, and calls
 * CustomInitialize last. Activity ticks the entities unless the screen is paused, then calls
 * CustomActivity while activity is unfinished. Destroy removes the layers, destroys and detaches
 * each entity, and nulls the static exclamation sound that LoadStaticContent set.
 */
using System;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Audio;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.RoomFilling;

namespace NewBaron.Screens
{
    public partial class RoomFillingScreen : Screen
    {
        #region Enums

        /// <summary>
        /// Which list the tabs show: the units or the abilities of the current building.
        /// </summary>
        public enum Tab
        {
            /// <summary>
            /// Zero is also the default of the int field mCurrentTabState, so until something
            /// assigns CurrentTabState the getter reports Uninitialized.
            /// </summary>
            Uninitialized = 0,
            /// <summary>
            /// Never stored by the screen's own setup; the getter returns it when mCurrentTabState
            /// holds an int outside 0 to 3, for example 7.
            /// </summary>
            Unknown = 1,
            Unit = 2,
            Ability = 3
        }

        #endregion

        #region Generated Fields

        /// <summary>
        /// Played by the room-filling scripts when something needs the player's attention.
        /// </summary>
        public static SoundEffect exclamation;

        /// <summary>
        /// Holds the raw number behind CurrentTabState; any int can sit here, and only the
        /// property's getter filters it through the Tab values.
        /// </summary>
        protected int mCurrentTabState;

        /// <summary>
        /// These four layers exist only after Initialize and join SpriteManager in AddToManagers;
        /// the first two get cut-down viewports, while EncyclopediaLayer and TopLayer cover the
        /// whole screen, and TopLayer, added last, carries the dragged icon, popups, dialog, arrows
        /// and camera controller.
        /// </summary>
        private Layer ScrollingListLayer;
        private Layer DescriptionLayer;
        private Layer EncyclopediaLayer;
        private Layer TopLayer;

        private WoodenBackground WoodenBackgroundInstance;
        /// <summary>
        /// Empty when constructed; PostInitialize adds the three frame instances in order, so index
        /// 0, 1 and 2 match the indexes the click handlers pass to OnRoomClick.
        /// </summary>
        private PositionedObjectList<BuildMenuSelectionFrame> mBuildMenuSelectionFrameList;
        private BuildMenuSelectionFrame BuildMenuSelectionFrameInstance;
        private BuildMenuSelectionFrame BuildMenuSelectionFrameInstance2;
        private BuildMenuSelectionFrame BuildMenuSelectionFrameInstance3;
        private EncyclopediaTab UnitTab;
        private EncyclopediaTab AbilityTab;
        private SmoothScrollingContainer SmoothScrollingContainerInstance;
        /// <summary>
        /// Starts empty; Activity and Destroy walk whatever items it holds at the time.
        /// </summary>
        private PositionedObjectList<IconFrame> ListIconFrameList;
        /// <summary>
        /// A single frame kept on TopLayer rather than ScrollingListLayer, so it is not confined to
        /// the list's viewport; AssignCustomVariables hides it at start.
        /// </summary>
        private IconFrame DraggedIconFrame;
        private EnemyInfoDisplay mEnemyInfoDisplayInstance;
        private ScrollingDescription ScrollingDescriptionInstance;
        private ColorPreviewer mColorPreviewerInstance;
        private ColorStrengthPopup ColorStrengthPopupInstance;
        private EnemyEncyclopediaPopup EnemyEncyclopediaPopupInstance;
        private StartButton StartButtonInstance;
        private BackButton BackButtonInstance;
        private OkCancelWindow mSkipTutorialPopUp;
        private CameraSlidingController CameraSlidingControllerInstance;
        private DialogBox mDialogBoxInstance;
        private TutorialArrow mTutorialArrowInstance;
        private TutorialArrow mTutorialArrowInstance2;
        private TutorialArrow mTutorialArrowInstance3;

        #endregion

        #region Generated Properties

        /// <summary>
        /// Reading and writing go through mCurrentTabState, and writing also updates both tabs'
        /// highlight, so the setter needs UnitTab and AbilityTab already constructed by Initialize.
        /// </summary>
        public Tab CurrentTabState
        {
            get
            {
                // Enum.IsDefined checks the int against Tab's four values: 3 maps to Ability,
                // while 5 falls through to Unknown.
                if (Enum.IsDefined(typeof(Tab), mCurrentTabState))
                {
                    return (Tab)mCurrentTabState;
                }
                else
                {
                    return Tab.Unknown;
                }
            }
            set
            {
                // The value is stored first and the switch reads it back through the getter;
                // Uninitialized and Unknown match no case, so setting them leaves both tabs'
                // highlight as it was.
                mCurrentTabState = (int)value;
                switch (CurrentTabState)
                {
                    // Exactly one tab ends up Selected and the other Unselected for the two real
                    // tabs.
                    case Tab.Unit:
                        UnitTab.CurrentSelectedCategoryState = EncyclopediaTab.SelectedCategory.Selected;
                        AbilityTab.CurrentSelectedCategoryState = EncyclopediaTab.SelectedCategory.Unselected;
                        break;
                    case Tab.Ability:
                        UnitTab.CurrentSelectedCategoryState = EncyclopediaTab.SelectedCategory.Unselected;
                        AbilityTab.CurrentSelectedCategoryState = EncyclopediaTab.SelectedCategory.Selected;
                        break;
                }
            }
        }

        /// <summary>
        /// The frames of the Barracks, the Armory (hatchery) and the MilitarySchool (den), in
        /// BuildingInfo.BuildingOrder; the scripts enable, disable and clear them by index.
        /// </summary>
        public PositionedObjectList<BuildMenuSelectionFrame> BuildMenuSelectionFrameList
        {
            get { return mBuildMenuSelectionFrameList; }
        }

        public EnemyInfoDisplay EnemyInfoDisplayInstance
        {
            get { return mEnemyInfoDisplayInstance; }
        }

        public ColorPreviewer ColorPreviewerInstance
        {
            get { return mColorPreviewerInstance; }
        }

        /// <summary>
        /// Forwards straight to the popup's Visible, so reading it before Initialize throws;
        /// AssignCustomVariables starts the popup hidden and transparent.
        /// </summary>
        public bool ColorStrengthPopupVisible
        {
            get { return ColorStrengthPopupInstance.Visible; }
            set { ColorStrengthPopupInstance.Visible = value; }
        }

        /// <summary>
        /// Offers to skip a tutorial the player has seen before; the scripts show it.
        /// </summary>
        public OkCancelWindow SkipTutorialPopUp
        {
            get { return mSkipTutorialPopUp; }
        }

        public DialogBox DialogBoxInstance
        {
            get { return mDialogBoxInstance; }
        }

        public TutorialArrow TutorialArrowInstance
        {
            get { return mTutorialArrowInstance; }
        }

        public TutorialArrow TutorialArrowInstance2
        {
            get { return mTutorialArrowInstance2; }
        }

        public TutorialArrow TutorialArrowInstance3
        {
            get { return mTutorialArrowInstance3; }
        }

        #endregion

        #region Generated Methods

        /// <summary>
        /// Only names the screen; no layer or entity exists until Initialize runs.
        /// </summary>
        public RoomFillingScreen()
            : base("RoomFillingScreen")
        {
        }

        /// <summary>
        /// The order matters: content loads before any entity is built, objects are wired in
        /// PostInitialize before base.Initialize, and drawing starts only in AddToManagers.
        /// </summary>
        public override void Initialize(bool addToManagers)
        {
            // Throws ArgumentException before anything is built if ContentManagerName is null or
            // empty.
            LoadStaticContent(ContentManagerName);

            // The layers are only created here; they have no viewport and draw nothing until
            // AddToManagers adds them to SpriteManager.
            ScrollingListLayer = new Layer();
            ScrollingListLayer.Name = "ScrollingListLayer";
            DescriptionLayer = new Layer();
            DescriptionLayer.Name = "DescriptionLayer";
            EncyclopediaLayer = new Layer();
            EncyclopediaLayer.Name = "EncyclopediaLayer";
            TopLayer = new Layer();
            TopLayer.Name = "TopLayer";

            // Each entity is built with false and is placed on its layer later in AddToManagers,
            // which picks a different layer for different objects.
            WoodenBackgroundInstance = new WoodenBackground(ContentManagerName, false);
            WoodenBackgroundInstance.Name = "WoodenBackgroundInstance";
            mBuildMenuSelectionFrameList = new PositionedObjectList<BuildMenuSelectionFrame>();
            mBuildMenuSelectionFrameList.Name = "BuildMenuSelectionFrameList";
            BuildMenuSelectionFrameInstance = new BuildMenuSelectionFrame(ContentManagerName, false);
            BuildMenuSelectionFrameInstance.Name = "BuildMenuSelectionFrameInstance";
            BuildMenuSelectionFrameInstance2 = new BuildMenuSelectionFrame(ContentManagerName, false);
            BuildMenuSelectionFrameInstance2.Name = "BuildMenuSelectionFrameInstance2";
            BuildMenuSelectionFrameInstance3 = new BuildMenuSelectionFrame(ContentManagerName, false);
            BuildMenuSelectionFrameInstance3.Name = "BuildMenuSelectionFrameInstance3";
            UnitTab = new EncyclopediaTab(ContentManagerName, false);
            UnitTab.Name = "UnitTab";
            AbilityTab = new EncyclopediaTab(ContentManagerName, false);
            AbilityTab.Name = "AbilityTab";
            SmoothScrollingContainerInstance = new SmoothScrollingContainer(ContentManagerName, false);
            SmoothScrollingContainerInstance.Name = "SmoothScrollingContainerInstance";
            ListIconFrameList = new PositionedObjectList<IconFrame>();
            ListIconFrameList.Name = "ListIconFrameList";
            DraggedIconFrame = new IconFrame(ContentManagerName, false);
            DraggedIconFrame.Name = "DraggedIconFrame";
            mEnemyInfoDisplayInstance = new EnemyInfoDisplay(ContentManagerName, false);
            mEnemyInfoDisplayInstance.Name = "EnemyInfoDisplayInstance";
            ScrollingDescriptionInstance = new ScrollingDescription(ContentManagerName, false);
            ScrollingDescriptionInstance.Name = "ScrollingDescriptionInstance";
            mColorPreviewerInstance = new ColorPreviewer(ContentManagerName, false);
            mColorPreviewerInstance.Name = "ColorPreviewerInstance";
            ColorStrengthPopupInstance = new ColorStrengthPopup(ContentManagerName, false);
            ColorStrengthPopupInstance.Name = "ColorStrengthPopupInstance";
            EnemyEncyclopediaPopupInstance = new EnemyEncyclopediaPopup(ContentManagerName, false);
            EnemyEncyclopediaPopupInstance.Name = "EnemyEncyclopediaPopupInstance";
            StartButtonInstance = new StartButton(ContentManagerName, false);
            StartButtonInstance.Name = "StartButtonInstance";
            BackButtonInstance = new BackButton(ContentManagerName, false);
            BackButtonInstance.Name = "BackButtonInstance";
            mSkipTutorialPopUp = new OkCancelWindow(ContentManagerName, false);
            mSkipTutorialPopUp.Name = "SkipTutorialPopUp";
            CameraSlidingControllerInstance = new CameraSlidingController(ContentManagerName, false);
            CameraSlidingControllerInstance.Name = "CameraSlidingControllerInstance";
            mDialogBoxInstance = new DialogBox(ContentManagerName, false);
            mDialogBoxInstance.Name = "DialogBoxInstance";
            mTutorialArrowInstance = new TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance.Name = "TutorialArrowInstance";
            mTutorialArrowInstance2 = new TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance2.Name = "TutorialArrowInstance2";
            mTutorialArrowInstance3 = new TutorialArrow(ContentManagerName, false);
            mTutorialArrowInstance3.Name = "TutorialArrowInstance3";

            // PostInitialize runs before base.Initialize, so the frame list is filled and the
            // click and tab events are hooked before the screen starts.
            PostInitialize();
            base.Initialize(addToManagers);
            // With false the objects exist but are never layered or laid out, and
            // CustomInitialize, called only from AddToManagers, does not run either.
            if (addToManagers)
            {
                AddToManagers();
            }
        }

        /// <summary>
        /// The unit or ability list draws only into its panel, left of the tabs between the frames
        /// and the encyclopedia entry, and the description only into the entry's text panel; both
        /// keep the main camera's scale, so their pixels match.
        /// </summary>
        public override void AddToManagers()
        {
            // Each edge is a fraction of the main camera's destination rectangle rounded to whole
            // pixels: with Right 800 and Bottom 480 the list viewport runs from x 20 to 540 and y
            // 140 to 344, that is 520 by 204 pixels, the same 0.65 and 0.425 shares used for its
            // orthogonal size.
            SpriteManager.AddLayer(ScrollingListLayer);
            ScrollingListLayer.UsePixelCoordinates();
            ScrollingListLayer.LayerCameraSettings.LeftDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Right * 0.025);
            ScrollingListLayer.LayerCameraSettings.TopDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Bottom * 0.2916667);
            ScrollingListLayer.LayerCameraSettings.RightDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Right * 0.675);
            ScrollingListLayer.LayerCameraSettings.BottomDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Bottom * 0.7166667);
            ScrollingListLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth * 0.65f;
            ScrollingListLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight * 0.425f;

            SpriteManager.AddLayer(DescriptionLayer);
            DescriptionLayer.UsePixelCoordinates();
            // With Right 800 and Bottom 480 the description viewport spans x 350 to 590 and y 390
            // to 450, 240 by 60 pixels; at an orthogonal size of 800 by 480 that is 240 by 60
            // units, matching ScrollingDescriptionInstance's TextMaxWidth 240 and its half-extents
            // ScaleX 120 and ScaleY 30.
            DescriptionLayer.LayerCameraSettings.LeftDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Right * 0.4375);
            DescriptionLayer.LayerCameraSettings.TopDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Bottom * 0.8125);
            DescriptionLayer.LayerCameraSettings.RightDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Right * 0.7375);
            DescriptionLayer.LayerCameraSettings.BottomDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Bottom * 0.9375);
            DescriptionLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth * 0.3f;
            DescriptionLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight * 0.125f;

            SpriteManager.AddLayer(EncyclopediaLayer);
            EncyclopediaLayer.UsePixelCoordinates();
            // Only an orthogonal main camera has its size copied; otherwise the layer keeps
            // whatever UsePixelCoordinates gave it.
            if (SpriteManager.Camera.Orthogonal)
            {
                EncyclopediaLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                EncyclopediaLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }

            SpriteManager.AddLayer(TopLayer);
            TopLayer.UsePixelCoordinates();
            if (SpriteManager.Camera.Orthogonal)
            {
                TopLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                TopLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }

            // mLayer is the base Screen's layer; the background, frames, tabs, info display,
            // preview, Start and Back draw there, while the list, description, encyclopedia popup
            // and top objects use the layers set up above.
            WoodenBackgroundInstance.AddToManagers(mLayer);
            BuildMenuSelectionFrameInstance.AddToManagers(mLayer);
            BuildMenuSelectionFrameInstance2.AddToManagers(mLayer);
            BuildMenuSelectionFrameInstance3.AddToManagers(mLayer);
            UnitTab.AddToManagers(mLayer);
            AbilityTab.AddToManagers(mLayer);
            // The list container and the items it scrolls draw through ScrollingListLayer's
            // cut-down viewport.
            SmoothScrollingContainerInstance.AddToManagers(ScrollingListLayer);
            DraggedIconFrame.AddToManagers(TopLayer);
            mEnemyInfoDisplayInstance.AddToManagers(mLayer);
            ScrollingDescriptionInstance.AddToManagers(DescriptionLayer);
            mColorPreviewerInstance.AddToManagers(mLayer);
            StartButtonInstance.AddToManagers(mLayer);
            BackButtonInstance.AddToManagers(mLayer);
            EnemyEncyclopediaPopupInstance.AddToManagers(EncyclopediaLayer);
            ColorStrengthPopupInstance.AddToManagers(TopLayer);
            mSkipTutorialPopUp.AddToManagers(TopLayer);
            CameraSlidingControllerInstance.AddToManagers(TopLayer);
            mDialogBoxInstance.AddToManagers(TopLayer);
            mTutorialArrowInstance.AddToManagers(TopLayer);
            mTutorialArrowInstance2.AddToManagers(TopLayer);
            mTutorialArrowInstance3.AddToManagers(TopLayer);

            // CustomInitialize comes last, after the camera reset and AssignCustomVariables, so it
            // sees the final positions, tab state and hidden popups.
            base.AddToManagers();
            AddToManagersBottomUp();
            CustomInitialize();
        }

        /// <summary>
        /// While paused the entities' Activity calls are skipped, yet base.Activity and, if
        /// activity is unfinished, CustomActivity still run.
        /// </summary>
        public override void Activity(bool firstTimeCalled)
        {
            if (!IsPaused)
            {
                WoodenBackgroundInstance.Activity();
                // Walking backwards with a count check tolerates removals during the loop: with 3
                // frames, if item 2 removes two items, index 1 fails 1 < 1 and is skipped, and
                // index 0 still runs.
                for (int i = mBuildMenuSelectionFrameList.Count - 1; i > -1; i--)
                {
                    if (i < mBuildMenuSelectionFrameList.Count)
                    {
                        mBuildMenuSelectionFrameList[i].Activity();
                    }
                }
                UnitTab.Activity();
                AbilityTab.Activity();
                SmoothScrollingContainerInstance.Activity();
                for (int i = ListIconFrameList.Count - 1; i > -1; i--)
                {
                    if (i < ListIconFrameList.Count)
                    {
                        ListIconFrameList[i].Activity();
                    }
                }
                DraggedIconFrame.Activity();
                mEnemyInfoDisplayInstance.Activity();
                ScrollingDescriptionInstance.Activity();
                mColorPreviewerInstance.Activity();
                ColorStrengthPopupInstance.Activity();
                EnemyEncyclopediaPopupInstance.Activity();
                StartButtonInstance.Activity();
                BackButtonInstance.Activity();
                mSkipTutorialPopUp.Activity();
                CameraSlidingControllerInstance.Activity();
                mDialogBoxInstance.Activity();
                mTutorialArrowInstance.Activity();
                mTutorialArrowInstance2.Activity();
                mTutorialArrowInstance3.Activity();
            }

            base.Activity(firstTimeCalled);

            // Once IsActivityFinished is set, CustomActivity is skipped from then on.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
        }

        /// <summary>
        /// The lists are one-way while their items are destroyed, so the loops keep their counts.
        /// </summary>
        public override void Destroy()
        {
            // The sound is static, so nulling it affects every instance; the next
            // LoadStaticContent loads it again.
            exclamation = null;

            mBuildMenuSelectionFrameList.MakeOneWay();
            ListIconFrameList.MakeOneWay();

            // The layers are null only if Initialize never ran, so Destroy also works on a screen
            // that was constructed but not initialized.
            if (ScrollingListLayer != null)
            {
                SpriteManager.RemoveLayer(ScrollingListLayer);
            }
            if (DescriptionLayer != null)
            {
                SpriteManager.RemoveLayer(DescriptionLayer);
            }
            if (EncyclopediaLayer != null)
            {
                SpriteManager.RemoveLayer(EncyclopediaLayer);
            }
            if (TopLayer != null)
            {
                SpriteManager.RemoveLayer(TopLayer);
            }

            if (WoodenBackgroundInstance != null)
            {
                // Detach drops the parent link, which for the objects AttachToCamera pinned is
                // Camera.Main.
                WoodenBackgroundInstance.Destroy();
                WoodenBackgroundInstance.Detach();
            }
            // The three frame fields are not destroyed one by one: PostInitialize put them into
            // this list, so this loop reaches each of them once.
            for (int i = mBuildMenuSelectionFrameList.Count - 1; i > -1; i--)
            {
                mBuildMenuSelectionFrameList[i].Destroy();
            }
            if (UnitTab != null)
            {
                UnitTab.Destroy();
                UnitTab.Detach();
            }
            if (AbilityTab != null)
            {
                AbilityTab.Destroy();
                AbilityTab.Detach();
            }
            for (int i = ListIconFrameList.Count - 1; i > -1; i--)
            {
                ListIconFrameList[i].Destroy();
            }
            if (SmoothScrollingContainerInstance != null)
            {
                SmoothScrollingContainerInstance.Destroy();
                SmoothScrollingContainerInstance.Detach();
            }
            if (DraggedIconFrame != null)
            {
                DraggedIconFrame.Destroy();
                DraggedIconFrame.Detach();
            }
            if (mEnemyInfoDisplayInstance != null)
            {
                mEnemyInfoDisplayInstance.Destroy();
                mEnemyInfoDisplayInstance.Detach();
            }
            if (ScrollingDescriptionInstance != null)
            {
                ScrollingDescriptionInstance.Destroy();
                ScrollingDescriptionInstance.Detach();
            }
            if (mColorPreviewerInstance != null)
            {
                mColorPreviewerInstance.Destroy();
                mColorPreviewerInstance.Detach();
            }
            if (ColorStrengthPopupInstance != null)
            {
                ColorStrengthPopupInstance.Destroy();
                ColorStrengthPopupInstance.Detach();
            }
            if (EnemyEncyclopediaPopupInstance != null)
            {
                EnemyEncyclopediaPopupInstance.Destroy();
                EnemyEncyclopediaPopupInstance.Detach();
            }
            if (StartButtonInstance != null)
            {
                StartButtonInstance.Destroy();
                StartButtonInstance.Detach();
            }
            if (BackButtonInstance != null)
            {
                BackButtonInstance.Destroy();
                BackButtonInstance.Detach();
            }
            if (mSkipTutorialPopUp != null)
            {
                mSkipTutorialPopUp.Destroy();
                mSkipTutorialPopUp.Detach();
            }
            if (CameraSlidingControllerInstance != null)
            {
                CameraSlidingControllerInstance.Destroy();
                CameraSlidingControllerInstance.Detach();
            }
            if (mDialogBoxInstance != null)
            {
                mDialogBoxInstance.Destroy();
                mDialogBoxInstance.Detach();
            }
            if (mTutorialArrowInstance != null)
            {
                mTutorialArrowInstance.Destroy();
                mTutorialArrowInstance.Detach();
            }
            if (mTutorialArrowInstance2 != null)
            {
                mTutorialArrowInstance2.Destroy();
                mTutorialArrowInstance2.Detach();
            }
            if (mTutorialArrowInstance3 != null)
            {
                mTutorialArrowInstance3.Destroy();
                mTutorialArrowInstance3.Detach();
            }

            // The lists go back to two-way only after every item has been destroyed, so the items
            // are not removed mid-loop.
            mBuildMenuSelectionFrameList.MakeTwoWay();
            ListIconFrameList.MakeTwoWay();

            // CustomDestroy runs after the base screen and every entity are torn down.
            base.Destroy();

            CustomDestroy();
        }

        /// <summary>
        /// Wires the events and attaches the popups, the dialog, the arrows and the back button to
        /// the camera, so they stay on screen while it slides.
        /// </summary>
        public virtual void PostInitialize()
        {
            // The current setting is saved and restored at the end, so shapes made visible during
            // this setup are not added to ShapeManager and the caller's setting survives.
            bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
            ShapeManager.SuppressAddingOnVisibilityTrue = true;

            // Adding in this order gives the frames indexes 0, 1 and 2, the same numbers their
            // handlers below pass to OnRoomClick.
            mBuildMenuSelectionFrameList.Add(BuildMenuSelectionFrameInstance);
            mBuildMenuSelectionFrameList.Add(BuildMenuSelectionFrameInstance2);
            mBuildMenuSelectionFrameList.Add(BuildMenuSelectionFrameInstance3);
            BuildMenuSelectionFrameInstance.AnyFrameClick += OnBuildMenuSelectionFrameInstanceAnyFrameClick;
            BuildMenuSelectionFrameInstance2.AnyFrameClick += OnBuildMenuSelectionFrameInstance2AnyFrameClick;
            BuildMenuSelectionFrameInstance3.AnyFrameClick += OnBuildMenuSelectionFrameInstance3AnyFrameClick;
            // Both tabs share one handler, so it must work out which tab sent the click by itself.
            UnitTab.ClickNoSlide += OnTabClickNoSlide;
            AbilityTab.ClickNoSlide += OnTabClickNoSlide;
            mEnemyInfoDisplayInstance.ButtonClick += OnEnemyInfoDisplayInstanceButtonClick;
            StartButtonInstance.ClickNoSlide += OnStartButtonInstanceClickNoSlide;
            BackButtonInstance.ClickNoSlide += OnBackButtonInstanceClickNoSlide;
            mSkipTutorialPopUp.OkButtonInstanceClick += OnSkipTutorialPopUpOkButtonInstanceClick;
            mSkipTutorialPopUp.CancelButtonInstanceClick += OnSkipTutorialPopUpCancelButtonInstanceClick;

            // Objects pinned here keep a fixed place on screen however the camera moves;
            // everything else stays in world space.
            AttachToCamera(EnemyEncyclopediaPopupInstance);
            AttachToCamera(ColorStrengthPopupInstance);
            AttachToCamera(mSkipTutorialPopUp);
            // Back stands on the right, between the colour preview and Start: the middle of the
            // screen holds the list and the dialogs, whose touches must not go back.
            BackButtonInstance.X = 340f;
            // The position has to be set before AttachToCamera, because that call turns the
            // current absolute position into the offset from the camera.
            BackButtonInstance.Y = -95f;
            AttachToCamera(BackButtonInstance);
            AttachToCamera(mDialogBoxInstance);
            AttachToCamera(mTutorialArrowInstance);
            AttachToCamera(mTutorialArrowInstance2);
            AttachToCamera(mTutorialArrowInstance3);

            ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Keeps the object's place as its offset from the camera, 40 units toward it.
        /// </summary>
        private static void AttachToCamera(PositionedObject positionedObject)
        {
            // Objects that already have a parent are left alone, so calling this twice never
            // shifts an object another 40 units.
            if (positionedObject.Parent == null)
            {
                // Copying absolute to relative makes the current world position the offset: Back
                // at (340, -95, 0) ends up at the camera's position plus (340, -95, -40).
                positionedObject.CopyAbsoluteToRelative();
                positionedObject.RelativeZ += -40f;
                // Passing false keeps the relative values just set instead of recomputing them
                // from the object's world position.
                positionedObject.AttachTo(Camera.Main, false);
            }
        }

        public virtual void AddToManagersBottomUp()
        {
            // The camera is reset before the layout is assigned, and only this screen's own values
            // are assigned: false skips the entities' own defaults.
            CameraSetup.ResetCamera(SpriteManager.Camera);
            AssignCustomVariables(false);
        }

        /// <summary>
        /// The layout: the three building frames across the top; the list below them on the left
        /// with the unit and ability tabs to its right and the colour preview above the right
        /// corner; the encyclopedia entry, its description and the start button along the bottom.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            // With true each entity first reapplies its own defaults, and the screen's settings
            // below then override them.
            if (callOnContainedElements)
            {
                WoodenBackgroundInstance.AssignCustomVariables(true);
                BuildMenuSelectionFrameInstance.AssignCustomVariables(true);
                BuildMenuSelectionFrameInstance2.AssignCustomVariables(true);
                BuildMenuSelectionFrameInstance3.AssignCustomVariables(true);
                UnitTab.AssignCustomVariables(true);
                AbilityTab.AssignCustomVariables(true);
                SmoothScrollingContainerInstance.AssignCustomVariables(true);
                DraggedIconFrame.AssignCustomVariables(true);
                mEnemyInfoDisplayInstance.AssignCustomVariables(true);
                ScrollingDescriptionInstance.AssignCustomVariables(true);
                mColorPreviewerInstance.AssignCustomVariables(true);
                ColorStrengthPopupInstance.AssignCustomVariables(true);
                EnemyEncyclopediaPopupInstance.AssignCustomVariables(true);
                StartButtonInstance.AssignCustomVariables(true);
                BackButtonInstance.AssignCustomVariables(true);
                mSkipTutorialPopUp.AssignCustomVariables(true);
                CameraSlidingControllerInstance.AssignCustomVariables(true);
                mDialogBoxInstance.AssignCustomVariables(true);
                mTutorialArrowInstance.AssignCustomVariables(true);
                mTutorialArrowInstance2.AssignCustomVariables(true);
                mTutorialArrowInstance3.AssignCustomVariables(true);
            }

            WoodenBackgroundInstance.Z = -1f;

            // The frames sit 250 units apart at X -250, 0 and 250 on one row at Y 170; only the
            // first starts RA_Selected, so the first building begins selected.
            BuildMenuSelectionFrameInstance.X = -250f;
            BuildMenuSelectionFrameInstance.Y = 170f;
            BuildMenuSelectionFrameInstance.ShowEmptyRoomSprites = true;
            BuildMenuSelectionFrameInstance.CurrentState = BuildMenuSelectionFrame.VariableState.RA_Selected;
            BuildMenuSelectionFrameInstance2.X = 0f;
            BuildMenuSelectionFrameInstance2.Y = 170f;
            BuildMenuSelectionFrameInstance2.ShowEmptyRoomSprites = true;
            BuildMenuSelectionFrameInstance2.CurrentState = BuildMenuSelectionFrame.VariableState.RA_Deselected;
            BuildMenuSelectionFrameInstance3.X = 250f;
            BuildMenuSelectionFrameInstance3.Y = 170f;
            BuildMenuSelectionFrameInstance3.ShowEmptyRoomSprites = true;
            BuildMenuSelectionFrameInstance3.CurrentState = BuildMenuSelectionFrame.VariableState.RA_Deselected;

            // The unit tab sits 60 units above the ability tab at the same X, and the Kind values
            // tell each tab which list it stands for.
            UnitTab.Kind = IconFrame.CreepOrAbility.Creep;
            UnitTab.X = 200f;
            UnitTab.Y = 60f;
            AbilityTab.Kind = IconFrame.CreepOrAbility.Ability;
            AbilityTab.X = 200f;
            AbilityTab.Y = 0f;
            // Assigned only after both tabs exist and have their Kind, this highlights the unit
            // tab and dims the ability tab.
            CurrentTabState = Tab.Unit;

            SmoothScrollingContainerInstance.CurrentState = SmoothScrollingContainer.VariableState.Vertical2D;
            SmoothScrollingContainerInstance.X = 0f;
            SmoothScrollingContainerInstance.Y = 0f;
            // The container's size and drag area come from ListHalfWidth, ListHalfHeight,
            // ListCenterX and ListCenterY rather than fixed numbers.
            SmoothScrollingContainerInstance.ScaleX = ListHalfWidth;
            SmoothScrollingContainerInstance.ScaleY = ListHalfHeight;
            SmoothScrollingContainerInstance.DraggableX = ListCenterX;
            SmoothScrollingContainerInstance.DraggableY = ListCenterY;
            SmoothScrollingContainerInstance.MinY = 0f;
            SmoothScrollingContainerInstance.MaxY = 0f;

            DraggedIconFrame.Visible = false;

            mEnemyInfoDisplayInstance.X = 0f;
            mEnemyInfoDisplayInstance.Y = 0f;

            // The text is placed 190 units right of DescriptionLeft while its drag area centres
            // 120 units right, half its 240-unit TextMaxWidth; StartingY and MinY both equal
            // DescriptionTop, and scrolling is allowed once the text passes 3 lines.
            ScrollingDescriptionInstance.X = DescriptionLeft + 190f;
            ScrollingDescriptionInstance.Y = DescriptionTop;
            ScrollingDescriptionInstance.StartingY = DescriptionTop;
            ScrollingDescriptionInstance.MinY = DescriptionTop;
            ScrollingDescriptionInstance.NumberOfLinesBeforeScrollingIsAllowed = 3;
            ScrollingDescriptionInstance.TextMaxWidth = 240f;
            ScrollingDescriptionInstance.ScaleX = 120f;
            ScrollingDescriptionInstance.ScaleY = 30f;
            ScrollingDescriptionInstance.DraggableX = DescriptionLeft + 120f;
            ScrollingDescriptionInstance.DraggableY = DescriptionTop - 30f;
            // The description starts with no text.
            ScrollingDescriptionInstance.DisplayText = null;

            // The colour preview sits at (320, 90), to the right of the tabs at X 200.
            mColorPreviewerInstance.X = 320f;
            mColorPreviewerInstance.Y = 90f;

            // The strength popup starts both transparent and hidden; ColorStrengthPopupVisible is
            // the way to show it.
            ColorStrengthPopupInstance.CurrentOpacityState = ColorStrengthPopup.Opacity.Transparent;
            ColorStrengthPopupInstance.Visible = false;

            EnemyEncyclopediaPopupInstance.Visible = false;

            // Start sits at (322.5, -180), below Back at (340, -95).
            StartButtonInstance.X = 322.5f;
            StartButtonInstance.Y = -180f;
            StartButtonInstance.TextState = NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.VariableState.White;
            // The label is looked up by the key T_Start through LocalizationManager.
            StartButtonInstance.DisplayText = LocalizationManager.Translate("T_Start");
            StartButtonInstance.SmallTextVisible = true;

            // The popup's message comes from the key T_SkipTutorial, and the popup stays hidden
            // until shown.
            mSkipTutorialPopUp.MessageDisplayText = LocalizationManager.Translate("T_SkipTutorial");
            mSkipTutorialPopUp.Visible = false;

            // The dialog and the three arrows start hidden; the properties above expose them for
            // showing.
            mDialogBoxInstance.Visible = false;
            mTutorialArrowInstance.Visible = false;
            mTutorialArrowInstance2.Visible = false;
            mTutorialArrowInstance3.Visible = false;
        }

        /// <summary>
        /// Static, so the sound and each entity type's content load once per content manager name,
        /// ahead of any constructor; CustomLoadStaticContent runs after all the others.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // Null or empty names throw before any content is loaded.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }

            // The path has no file extension and is loaded through the named content manager, so
            // unloading that manager releases the sound.
            exclamation = FlatRedBallServices.Load<SoundEffect>(@"content/screens/roomfillingscreen/exclamation", contentManagerName);
            WoodenBackground.LoadStaticContent(contentManagerName);
            BuildMenuSelectionFrame.LoadStaticContent(contentManagerName);
            EncyclopediaTab.LoadStaticContent(contentManagerName);
            SmoothScrollingContainer.LoadStaticContent(contentManagerName);
            IconFrame.LoadStaticContent(contentManagerName);
            EnemyInfoDisplay.LoadStaticContent(contentManagerName);
            ScrollingDescription.LoadStaticContent(contentManagerName);
            ColorPreviewer.LoadStaticContent(contentManagerName);
            ColorStrengthPopup.LoadStaticContent(contentManagerName);
            EnemyEncyclopediaPopup.LoadStaticContent(contentManagerName);
            StartButton.LoadStaticContent(contentManagerName);
            BackButton.LoadStaticContent(contentManagerName);
            OkCancelWindow.LoadStaticContent(contentManagerName);
            CameraSlidingController.LoadStaticContent(contentManagerName);
            DialogBox.LoadStaticContent(contentManagerName);
            TutorialArrow.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Each frame handler passes its list index and casts the clicked window to IconFrame; a
        /// window of another type throws InvalidCastException.
        /// </summary>
        private void OnBuildMenuSelectionFrameInstanceAnyFrameClick(FlatRedBall.Gui.IWindow window)
        {
            OnRoomClick(0, (IconFrame)window);
        }

        /// <summary>
        /// Same as the first handler, with index 1 for the second frame.
        /// </summary>
        private void OnBuildMenuSelectionFrameInstance2AnyFrameClick(FlatRedBall.Gui.IWindow window)
        {
            OnRoomClick(1, (IconFrame)window);
        }

        /// <summary>
        /// Same as the first handler, with index 2 for the third frame.
        /// </summary>
        private void OnBuildMenuSelectionFrameInstance3AnyFrameClick(FlatRedBall.Gui.IWindow window)
        {
            OnRoomClick(2, (IconFrame)window);
        }

        #endregion
    }
}
