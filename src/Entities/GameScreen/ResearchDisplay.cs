/*
 * Shows one research entry: a progress bar filled to where a starting value falls between an empty
 * value and a full requirement, plus a unit display, a status text, a decorative splitter and a
 * hidden star, all attached to this positioned object. Construction loads shared textures from
 * GlobalContent, builds the children and lays them out in PostInitialize. By default it also
 * registers everything with the managers, and AssignCustomVariables then resets layout and default
 * visibility. Once StartingDiscreteValue, DiscreteValueToGrowTo and EnemyInfo are set, StartGrowth
 * stretches an extra strip from the bar's right edge, and Activity advances it each frame until
 * its end time passes. Growth ending raises GrowthFinished, which shows the status text and, at a
 * full unlock percentage, the star.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework.Graphics; // Texture2D
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;
using FlatRedBall.Localization;
using FlatRedBall.Screens;
using NewBaron.Entities.RoomFilling;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.DataTypes;


namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// Implements IDestroyable and IVisible, so containers can destroy it and can query its
    /// visibility through the parent chain.
    /// </summary>
    public class ResearchDisplay : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        /// <summary>
        /// Guards mRegisteredUnloads while LoadStaticContent registers unload callbacks.
        /// </summary>
        static object mLockObject = new object();
        /// <summary>
        /// Names of content managers that already have the static unload callback, so it is added
        /// at most once per manager.
        /// </summary>
        static List<string> mRegisteredUnloads = new List<string>();

        /// <summary>
        /// Content manager names for which the static assets were already copied from
        /// GlobalContent; LoadStaticContent skips the copy for names already in this list.
        /// </summary>
        static List<string> LoadedContentManagers = new List<string>();

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by all instances; assigned in LoadStaticContent and used as the star sprite's
        /// texture.
        /// </summary>
        protected static Texture2D creatures_full;
        /// <summary>
        /// Animation chains for DecorativeSprite, which plays the "DecorativeSplitter" chain.
        /// </summary>
        protected static AnimationChainList GeneralUiAnimations;
        /// <summary>
        /// Texture atlas from which AdditionalEarningsSprite draws a thin strip.
        /// </summary>
        protected static Texture2D masterUI;

        /// <summary>
        /// Child bar whose fill is interpolated between its Empty and Full states by the current
        /// ratio.
        /// </summary>
        protected ColorPreviewBar ColorPreviewBarInstance;
        private SimpleUnitDisplay SimpleUnitDisplayInstance;
        private Sprite DecorativeSprite;
        /// <summary>
        /// Extra strip drawn to the right of the bar fill during growth; AssignCustomVariables
        /// hides it until StartGrowth shows it.
        /// </summary>
        private Sprite AdditionalEarningsSprite;
        /// <summary>
        /// Shows either the translated "T_Unlocked" text or a "+N%" string built in
        /// OnAfterEnemyInfoSet; it stays hidden until growth finishes.
        /// </summary>
        private TextAlphaBeta UnlockedStatusText;
        /// <summary>
        /// Shown only after growth, when the player's unlocked percentage for EnemyInfo reaches
        /// 100.
        /// </summary>
        protected Sprite StarSprite;

        private EnemyInfo mEnemyInfo;

        /// <summary>
        /// Layer the children were last added to; MoveToLayer removes the sprites from it before
        /// adding them to the new layer.
        /// </summary>
        protected Layer LayerProvidedByContainer = null;
        protected bool mIsPaused;
        protected bool mVisible = true;

        #endregion


        #region Properties

        /// <summary>
        /// Passes straight through to the bar's usage category; AssignCustomVariables sets it to
        /// ResearchBar.
        /// </summary>
        public ColorPreviewBar.UsageCategory ColorPreviewBarInstanceCurrentUsageCategoryState
        {
            get
            {
                return ColorPreviewBarInstance.CurrentUsageCategoryState;
            }
            set
            {
                ColorPreviewBarInstance.CurrentUsageCategoryState = value;
            }
        }

        private float additionalBarXVelocity;
        /// <summary>
        /// Texture pixels per second added to AdditionalEarningsSprite.RightTexturePixel while
        /// growing; StartGrowth sets it to 40 / GrowthTimeFull, which is 50 for the default 0.8.
        /// </summary>
        private float additionalBarRightTextureRate;
        /// <summary>
        /// Raised when growth ends: at once from StartGrowth when the full requirement is 0,
        /// otherwise from GrowthActivity once the end time passes. CustomInitialize subscribes
        /// ShowStarIfNecessary to it.
        /// </summary>
        public event Action<ResearchDisplay> GrowthFinished;
        /// <summary>
        /// True from StartGrowth until growth ends; GrowthActivity does nothing while it is false.
        /// </summary>
        bool mIsGrowing;
        /// <summary>
        /// Seconds that growth from an empty bar to a full bar takes; a partial growth takes this
        /// value times the ratio gained.
        /// </summary>
        public float GrowthTimeFull = .8f;
        /// <summary>
        /// Value of TimeManager.CurrentTime at which GrowthActivity stops the growth.
        /// </summary>
        double timeToEndGrowth;


        /// <summary>
        /// Full requirement used when EnemyInfo is null; GetCurrentRatio reads this field directly.
        /// </summary>
        long mFullBarRequirement;
        /// <summary>
        /// When EnemyInfo is set, its UnlockRequirement takes precedence over the stored value, but
        /// the setter still writes only the field.
        /// </summary>
        public long DiscreteFullBarRequirement
        {
            get
            {
                if (EnemyInfo != null)
                {
                    return EnemyInfo.UnlockRequirement;
                }
                else
                {
                    return mFullBarRequirement;
                }
            }
            set
            {
                mFullBarRequirement = value;
            }
        }

        /// <summary>
        /// Target count the bar grows to in StartGrowth; OnAfterEnemyInfoSet also compares it
        /// against the unlock requirement.
        /// </summary>
        int mValueToGrowTo;
        public int DiscreteValueToGrowTo
        {
            get { return mValueToGrowTo; }
            set { mValueToGrowTo = value; }
        }


        /// <summary>
        /// Value at which the bar is empty; all ratios are measured from it.
        /// </summary>
        long mEmptyDiscreteValue;

        long mStartingDiscreteValue;

        /// <summary>
        /// Setting this recomputes the bar fill at once, so EmptyDiscreteValue and
        /// DiscreteFullBarRequirement should be set first; changing them later does not refill the
        /// bar.
        /// </summary>
        public long StartingDiscreteValue
        {
            get
            {
                return mStartingDiscreteValue;
            }
            set
            {
                mStartingDiscreteValue = value;

                // Example: empty 0, full 10 and starting 4 give 0.4, so the fill sits 40% of the
                // way from the Empty state to the Full state.
                float currentRatio = GetCurrentRatio();
                ColorPreviewBarInstance.InterpolateBetween(ColorPreviewBar.VariableState.Empty, ColorPreviewBar.VariableState.Full, currentRatio);
                // Starts the extra strip's texture where the fill's texture ends, so the two parts
                // read as one continuous bar.
                AdditionalEarningsSprite.LeftTextureCoordinate = ColorPreviewBarInstance.FillSprite.RightTextureCoordinate;
            }
        }

        public long EmptyDiscreteValue
        {
            get { return mEmptyDiscreteValue; }
            set { mEmptyDiscreteValue = value; }
        }

        public bool AdditionalEarningsSpriteVisible
        {
            get
            {
                return AdditionalEarningsSprite.Visible;
            }
            set
            {
                AdditionalEarningsSprite.Visible = value;
            }
        }

        public bool StarSpriteVisible
        {
            get
            {
                return StarSprite.Visible;
            }
            set
            {
                StarSprite.Visible = value;
            }
        }

        public bool UnlockedTextVisible
        {
            get
            {
                return UnlockedStatusText.Visible;
            }
            set
            {
                UnlockedStatusText.Visible = value;
            }
        }

        public virtual bool SimpleUnitDisplayInstanceVisible
        {
            get
            {
                return SimpleUnitDisplayInstance.Visible;
            }
            set
            {
                SimpleUnitDisplayInstance.Visible = value;
            }
        }

        public virtual bool DecorativeSpriteVisible
        {
            get
            {
                return DecorativeSprite.Visible;
            }
            set
            {
                DecorativeSprite.Visible = value;
            }
        }

        /// <summary>
        /// Only stores the flag and raises the before and after events; the child sprites and
        /// entities keep their own Visible values.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                mVisible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }

        public bool IgnoresParentVisibility { get; set; }

        /// <summary>
        /// False whenever Visible is false. Otherwise it is true unless the parent is an IVisible,
        /// is not ignored through IgnoresParentVisibility, and is itself not absolutely visible;
        /// the check recurses up the whole chain.
        /// </summary>
        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (this.Parent == null || IgnoresParentVisibility || this.Parent is IVisible == false || (this.Parent as IVisible).AbsoluteVisible);
            }
        }

        /// <summary>
        /// Exposes the parent only when it implements IVisible; any other parent, or no parent,
        /// reads as null.
        /// </summary>
        IVisible IVisible.Parent
        {
            get
            {
                if (this.Parent != null && this.Parent is IVisible)
                {
                    return this.Parent as IVisible;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region Events

        public event EventHandler BeforeEnemyInfoSet;
        public event EventHandler AfterEnemyInfoSet;
        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;
        #endregion

        /// <summary>
        /// Raises BeforeEnemyInfoSet and AfterEnemyInfoSet around the assignment; PostInitialize
        /// hooks OnAfterEnemyInfoSet to the second event, and that handler updates the unit display
        /// and the status text.
        /// </summary>
        public EnemyInfo EnemyInfo
        {
            get { return mEnemyInfo; }
            set
            {
                if (BeforeEnemyInfoSet != null)
                {
                    BeforeEnemyInfoSet(this, null);
                }
                mEnemyInfo = value;
                if (AfterEnemyInfoSet != null)
                {
                    AfterEnemyInfoSet(this, null);
                }
            }
        }

        #region Initialization

        /// <summary>
        /// Uses the current screen's content manager name, so ScreenManager.CurrentScreen must be
        /// non-null when this runs.
        /// </summary>
        public ResearchDisplay()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public ResearchDisplay(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        /// <summary>
        /// ContentManagerName is static and is set to the global content manager here, so every
        /// instance loads through the same manager.
        /// </summary>
        public ResearchDisplay(string contentManagerName, bool addToManagers)
            : base()
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }

        /// <summary>
        /// Order matters here: static content must be loaded before PostInitialize assigns textures
        /// and animations, and every child must exist before PostInitialize attaches it.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            ColorPreviewBarInstance = new ColorPreviewBar(ContentManagerName, false);
            ColorPreviewBarInstance.Name = "ColorPreviewBarInstance";
            SimpleUnitDisplayInstance = new SimpleUnitDisplay(ContentManagerName, false);
            SimpleUnitDisplayInstance.Name = "SimpleUnitDisplayInstance";
            DecorativeSprite = new Sprite();
            DecorativeSprite.Name = "DecorativeSprite";
            AdditionalEarningsSprite = new Sprite();
            AdditionalEarningsSprite.Name = "AdditionalEarningsSprite";
            UnlockedStatusText = new TextAlphaBeta(ContentManagerName, false);
            UnlockedStatusText.Name = "UnlockedStatusText";
            StarSprite = new Sprite();
            StarSprite.Name = "StarSprite";

            // PostInitialize runs whether or not the entity joins the managers, so layout and
            // event hooks are in place even for instances added later by hand.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Registers again with the managers on the given layer without rerunning
        /// AssignCustomVariables or CustomInitialize, so current property values and subscriptions
        /// are kept.
        /// </summary>
        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            ColorPreviewBarInstance.ReAddToManagers(LayerProvidedByContainer);
            SimpleUnitDisplayInstance.ReAddToManagers(LayerProvidedByContainer);
            SpriteManager.AddToLayer(DecorativeSprite, LayerProvidedByContainer);
            SpriteManager.AddToLayer(AdditionalEarningsSprite, LayerProvidedByContainer);
            UnlockedStatusText.ReAddToManagers(LayerProvidedByContainer);
            SpriteManager.AddToLayer(StarSprite, LayerProvidedByContainer);
        }

        /// <summary>
        /// Full registration: records the layer, adds this object and every child to it, resets the
        /// defaults through AddToManagersBottomUp, and runs CustomInitialize last.
        /// </summary>
        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            ColorPreviewBarInstance.AddToManagers(LayerProvidedByContainer);
            SimpleUnitDisplayInstance.AddToManagers(LayerProvidedByContainer);
            SpriteManager.AddToLayer(DecorativeSprite, LayerProvidedByContainer);
            SpriteManager.AddToLayer(AdditionalEarningsSprite, LayerProvidedByContainer);
            UnlockedStatusText.AddToManagers(LayerProvidedByContainer);
            SpriteManager.AddToLayer(StarSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            // Each call adds one more ShowStarIfNecessary subscription to GrowthFinished.
            CustomInitialize();
        }

        /// <summary>
        /// Children update first, then CustomActivity advances the growth and the star animation.
        /// </summary>
        public virtual void Activity()
        {
            ColorPreviewBarInstance.Activity();
            SimpleUnitDisplayInstance.Activity();
            UnlockedStatusText.Activity();
            CustomActivity();
        }

        /// <summary>
        /// Removes this object and every child from the managers; entity children are destroyed and
        /// then detached, and plain sprites are removed from SpriteManager.
        /// </summary>
        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);

            if (ColorPreviewBarInstance != null)
            {
                ColorPreviewBarInstance.Destroy();
                ColorPreviewBarInstance.Detach();
            }
            if (SimpleUnitDisplayInstance != null)
            {
                SimpleUnitDisplayInstance.Destroy();
                SimpleUnitDisplayInstance.Detach();
            }
            if (DecorativeSprite != null)
            {
                SpriteManager.RemoveSprite(DecorativeSprite);
            }
            if (AdditionalEarningsSprite != null)
            {
                SpriteManager.RemoveSprite(AdditionalEarningsSprite);
            }
            if (UnlockedStatusText != null)
            {
                UnlockedStatusText.Destroy();
                UnlockedStatusText.Detach();
            }
            if (StarSprite != null)
            {
                SpriteManager.RemoveSprite(StarSprite);
            }

            CustomDestroy();
        }

        /// <summary>
        /// Attaches each child to this entity and applies its fixed offset, texture and defaults.
        /// Each Parent check chooses between absolute and relative coordinates, and after the
        /// attach just above it the relative branch is the one taken.
        /// </summary>
        public virtual void PostInitialize()
        {
            // The old flag is saved and then restored at the end, so the global ShapeManager
            // setting is unchanged once setup is done.
            bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
            ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // These handlers are added once per construction, not in AddToManagers.
            this.AfterEnemyInfoSet += OnAfterEnemyInfoSet;
            this.ResearchBarGrowingEvent += OnResearchBarGrowingEvent;
            if (ColorPreviewBarInstance.Parent == null)
            {
                // Turns the current absolute position into the relative one before attaching,
                // because AttachTo is called with changeRelative set to false.
                ColorPreviewBarInstance.CopyAbsoluteToRelative();
                ColorPreviewBarInstance.AttachTo(this, false);
            }
            if (ColorPreviewBarInstance.Parent == null)
            {
                ColorPreviewBarInstance.X = 70f;
            }
            else
            {
                ColorPreviewBarInstance.RelativeX = 70f;
            }
            if (ColorPreviewBarInstance.Parent == null)
            {
                ColorPreviewBarInstance.Y = 30f;
            }
            else
            {
                ColorPreviewBarInstance.RelativeY = 30f;
            }
            if (ColorPreviewBarInstance.Parent == null)
            {
                ColorPreviewBarInstance.Z = 1f;
            }
            else
            {
                ColorPreviewBarInstance.RelativeZ = 1f;
            }
            if (SimpleUnitDisplayInstance.Parent == null)
            {
                SimpleUnitDisplayInstance.CopyAbsoluteToRelative();
                SimpleUnitDisplayInstance.AttachTo(this, false);
            }
            if (SimpleUnitDisplayInstance.Parent == null)
            {
                SimpleUnitDisplayInstance.X = -50f;
            }
            else
            {
                SimpleUnitDisplayInstance.RelativeX = -50f;
            }
            if (SimpleUnitDisplayInstance.Parent == null)
            {
                SimpleUnitDisplayInstance.Y = 18f;
            }
            else
            {
                SimpleUnitDisplayInstance.RelativeY = 18f;
            }
            if (SimpleUnitDisplayInstance.Parent == null)
            {
                SimpleUnitDisplayInstance.Z = 1f;
            }
            else
            {
                SimpleUnitDisplayInstance.RelativeZ = 1f;
            }
            if (DecorativeSprite.Parent == null)
            {
                DecorativeSprite.CopyAbsoluteToRelative();
                DecorativeSprite.AttachTo(this, false);
            }
            DecorativeSprite.AnimationChains = GeneralUiAnimations;
            if (DecorativeSprite.Parent == null)
            {
                DecorativeSprite.X = 0f;
            }
            else
            {
                DecorativeSprite.RelativeX = 0f;
            }
            if (DecorativeSprite.Parent == null)
            {
                DecorativeSprite.Z = 1f;
            }
            else
            {
                DecorativeSprite.RelativeZ = 1f;
            }
            DecorativeSprite.PixelSize = 1f;
            DecorativeSprite.CurrentChainName = "DecorativeSplitter";
            if (AdditionalEarningsSprite.Parent == null)
            {
                AdditionalEarningsSprite.CopyAbsoluteToRelative();
                AdditionalEarningsSprite.AttachTo(this, false);
            }
            AdditionalEarningsSprite.Texture = masterUI;
            if (AdditionalEarningsSprite.Parent == null)
            {
                AdditionalEarningsSprite.Z = 2f;
            }
            else
            {
                AdditionalEarningsSprite.RelativeZ = 2f;
            }
            AdditionalEarningsSprite.PixelSize = 1f;
            // Selects a strip of masterUI that is 1 texture pixel wide (916 to 917) and 12 tall
            // (1867 to 1879); StartGrowth and GrowthActivity later widen it by moving
            // RightTexturePixel.
            AdditionalEarningsSprite.BottomTexturePixel = 1879f;
            AdditionalEarningsSprite.LeftTexturePixel = 916f;
            AdditionalEarningsSprite.TopTexturePixel = 1867f;
            AdditionalEarningsSprite.RightTexturePixel = 917f;
            if (UnlockedStatusText.Parent == null)
            {
                UnlockedStatusText.CopyAbsoluteToRelative();
                UnlockedStatusText.AttachTo(this, false);
            }
            UnlockedStatusText.DisplayText = LocalizationManager.Translate("T_Unlocked");
            if (UnlockedStatusText.Parent == null)
            {
                UnlockedStatusText.X = 48f;
            }
            else
            {
                UnlockedStatusText.RelativeX = 48f;
            }
            if (UnlockedStatusText.Parent == null)
            {
                UnlockedStatusText.Y = 70f;
            }
            else
            {
                UnlockedStatusText.RelativeY = 70f;
            }
            if (UnlockedStatusText.Parent == null)
            {
                UnlockedStatusText.Z = 2f;
            }
            else
            {
                UnlockedStatusText.RelativeZ = 2f;
            }
            // Starts hidden; ShowStarIfNecessary reveals it once growth finishes with EnemyInfo
            // set.
            UnlockedStatusText.Visible = false;
            UnlockedStatusText.TextInstanceHorizontalAlignment = HorizontalAlignment.Center;
            if (StarSprite.Parent == null)
            {
                StarSprite.CopyAbsoluteToRelative();
                StarSprite.AttachTo(this, false);
            }
            StarSprite.Texture = creatures_full;
            if (StarSprite.Parent == null)
            {
                StarSprite.X = -80f;
            }
            else
            {
                StarSprite.RelativeX = -80f;
            }
            if (StarSprite.Parent == null)
            {
                StarSprite.Y = 30f;
            }
            else
            {
                StarSprite.RelativeY = 30f;
            }
            if (StarSprite.Parent == null)
            {
                StarSprite.Z = 2f;
            }
            else
            {
                StarSprite.RelativeZ = 2f;
            }
            StarSprite.PixelSize = 1f;
            StarSprite.LeftTextureCoordinate = 0.4101563f;
            StarSprite.RightTextureCoordinate = 0.4199219f;
            StarSprite.BottomTextureCoordinate = 0.9960938f;
            StarSprite.TopTextureCoordinate = 0.9853516f;
            ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Called from AddToManagers after the children have joined the managers, so the reset
        /// below applies to registered objects.
        /// </summary>
        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        /// <summary>
        /// Takes this object and its children out of automatic updating without destroying them;
        /// sprites are removed one way rather than through Destroy.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            ColorPreviewBarInstance.RemoveFromManagers();
            SimpleUnitDisplayInstance.RemoveFromManagers();
            if (DecorativeSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(DecorativeSprite);
            }
            if (AdditionalEarningsSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(AdditionalEarningsSprite);
            }
            UnlockedStatusText.RemoveFromManagers();
            if (StarSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(StarSprite);
            }
        }

        /// <summary>
        /// Resets layout and default state to fixed values. With callOnContainedElements true, the
        /// children reset themselves first, so the offsets set here are applied after theirs.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                ColorPreviewBarInstance.AssignCustomVariables(true);
                SimpleUnitDisplayInstance.AssignCustomVariables(true);
                UnlockedStatusText.AssignCustomVariables(true);
            }
            if (ColorPreviewBarInstance.Parent == null)
            {
                ColorPreviewBarInstance.X = 70f;
            }
            else
            {
                ColorPreviewBarInstance.RelativeX = 70f;
            }
            if (ColorPreviewBarInstance.Parent == null)
            {
                ColorPreviewBarInstance.Y = 30f;
            }
            else
            {
                ColorPreviewBarInstance.RelativeY = 30f;
            }
            if (ColorPreviewBarInstance.Parent == null)
            {
                ColorPreviewBarInstance.Z = 1f;
            }
            else
            {
                ColorPreviewBarInstance.RelativeZ = 1f;
            }
            if (SimpleUnitDisplayInstance.Parent == null)
            {
                SimpleUnitDisplayInstance.X = -50f;
            }
            else
            {
                SimpleUnitDisplayInstance.RelativeX = -50f;
            }
            if (SimpleUnitDisplayInstance.Parent == null)
            {
                SimpleUnitDisplayInstance.Y = 18f;
            }
            else
            {
                SimpleUnitDisplayInstance.RelativeY = 18f;
            }
            if (SimpleUnitDisplayInstance.Parent == null)
            {
                SimpleUnitDisplayInstance.Z = 1f;
            }
            else
            {
                SimpleUnitDisplayInstance.RelativeZ = 1f;
            }
            DecorativeSprite.AnimationChains = GeneralUiAnimations;
            if (DecorativeSprite.Parent == null)
            {
                DecorativeSprite.X = 0f;
            }
            else
            {
                DecorativeSprite.RelativeX = 0f;
            }
            if (DecorativeSprite.Parent == null)
            {
                DecorativeSprite.Z = 1f;
            }
            else
            {
                DecorativeSprite.RelativeZ = 1f;
            }
            DecorativeSprite.PixelSize = 1f;
            DecorativeSprite.CurrentChainName = "DecorativeSplitter";
            AdditionalEarningsSprite.Texture = masterUI;
            if (AdditionalEarningsSprite.Parent == null)
            {
                AdditionalEarningsSprite.Z = 2f;
            }
            else
            {
                AdditionalEarningsSprite.RelativeZ = 2f;
            }
            AdditionalEarningsSprite.PixelSize = 1f;
            AdditionalEarningsSprite.BottomTexturePixel = 1879f;
            AdditionalEarningsSprite.LeftTexturePixel = 916f;
            AdditionalEarningsSprite.TopTexturePixel = 1867f;
            AdditionalEarningsSprite.RightTexturePixel = 917f;
            UnlockedStatusText.DisplayText = LocalizationManager.Translate("T_Unlocked");
            if (UnlockedStatusText.Parent == null)
            {
                UnlockedStatusText.X = 48f;
            }
            else
            {
                UnlockedStatusText.RelativeX = 48f;
            }
            if (UnlockedStatusText.Parent == null)
            {
                UnlockedStatusText.Y = 70f;
            }
            else
            {
                UnlockedStatusText.RelativeY = 70f;
            }
            if (UnlockedStatusText.Parent == null)
            {
                UnlockedStatusText.Z = 2f;
            }
            else
            {
                UnlockedStatusText.RelativeZ = 2f;
            }
            UnlockedStatusText.Visible = false;
            UnlockedStatusText.TextInstanceHorizontalAlignment = HorizontalAlignment.Center;
            StarSprite.Texture = creatures_full;
            if (StarSprite.Parent == null)
            {
                StarSprite.X = -80f;
            }
            else
            {
                StarSprite.RelativeX = -80f;
            }
            if (StarSprite.Parent == null)
            {
                StarSprite.Y = 30f;
            }
            else
            {
                StarSprite.RelativeY = 30f;
            }
            if (StarSprite.Parent == null)
            {
                StarSprite.Z = 2f;
            }
            else
            {
                StarSprite.RelativeZ = 2f;
            }
            StarSprite.PixelSize = 1f;
            StarSprite.LeftTextureCoordinate = 0.4101563f;
            StarSprite.RightTextureCoordinate = 0.4199219f;
            StarSprite.BottomTextureCoordinate = 0.9960938f;
            StarSprite.TopTextureCoordinate = 0.9853516f;
            // Default state: bar in research mode, strip, star and status text hidden, unit
            // display and splitter shown, and a growth time of 0.8 seconds.
            ColorPreviewBarInstanceCurrentUsageCategoryState = ColorPreviewBar.UsageCategory.ResearchBar;
            AdditionalEarningsSpriteVisible = false;
            GrowthTimeFull = 0.8f;
            StarSpriteVisible = false;
            UnlockedTextVisible = false;
            SimpleUnitDisplayInstanceVisible = true;
            if (Parent == null)
            {
                X = 0f;
            }
            else
            {
                RelativeX = 0f;
            }
            if (Parent == null)
            {
                Y = 0f;
            }
            else
            {
                RelativeY = 0f;
            }
            // When attached to a Camera, the entity gets relative Z -40 instead of 0.
            if (Parent == null)
            {
                Z = 0f;
            }
            else if (Parent is Camera)
            {
                RelativeZ = -40f;
            }
            else
            {
                RelativeZ = 0f;
            }
            DecorativeSpriteVisible = true;
        }

        /// <summary>
        /// Forces dependencies to update first so absolute positions are current when automatic
        /// updates stop; after this, position changes must be applied by hand.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            ColorPreviewBarInstance.ConvertToManuallyUpdated();
            SimpleUnitDisplayInstance.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(DecorativeSprite);
            SpriteManager.ConvertToManuallyUpdated(AdditionalEarningsSprite);
            UnlockedStatusText.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(StarSprite);
        }

        /// <summary>
        /// Throws ArgumentException for a null or empty name; otherwise it loads from the global
        /// content manager whatever name was passed. Assets are copied from GlobalContent the first
        /// time, while the children's static content is loaded on every call.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            // LoadedContentManagers is checked and updated outside the lock; only the unload
            // registration is inside it.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ResearchDisplayStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                creatures_full = GlobalContent.creatures_full;
                GeneralUiAnimations = GlobalContent.GeneralUiAnimations;
                masterUI = GlobalContent.masterUI;
            }
            ColorPreviewBar.LoadStaticContent(contentManagerName);
            SimpleUnitDisplay.LoadStaticContent(contentManagerName);
            TextAlphaBeta.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
        }

        /// <summary>
        /// Returns the static asset with the given member name, or null for any other name.
        /// </summary>
        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch (memberName)
            {
                case "creatures_full":
                    return creatures_full;
                case "GeneralUiAnimations":
                    return GeneralUiAnimations;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Same name lookup as GetStaticMember: the matching static asset, or null for an unknown
        /// name.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch (memberName)
            {
                case "creatures_full":
                    return creatures_full;
                case "GeneralUiAnimations":
                    return GeneralUiAnimations;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Instance version of the same lookup; unknown names give null.
        /// </summary>
        object GetMember(string memberName)
        {
            switch (memberName)
            {
                case "creatures_full":
                    return creatures_full;
                case "GeneralUiAnimations":
                    return GeneralUiAnimations;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Pauses inherited instructions through the base class and records the paused state.
        /// </summary>
        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        /// <summary>
        /// Exempts this entity, each child entity and each sprite from InstructionManager pausing.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
            InstructionManager.IgnorePausingFor(this);
            ColorPreviewBarInstance.SetToIgnorePausing();
            SimpleUnitDisplayInstance.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(DecorativeSprite);
            InstructionManager.IgnorePausingFor(AdditionalEarningsSprite);
            UnlockedStatusText.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(StarSprite);
        }

        /// <summary>
        /// Entity children move themselves. Plain sprites are first removed from the old layer,
        /// when there is one, and then added to the new layer, so they are not drawn on both.
        /// </summary>
        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            ColorPreviewBarInstance.MoveToLayer(layerToMoveTo);
            SimpleUnitDisplayInstance.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(DecorativeSprite);
            }
            SpriteManager.AddToLayer(DecorativeSprite, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(AdditionalEarningsSprite);
            }
            SpriteManager.AddToLayer(AdditionalEarningsSprite, layerToMoveTo);
            UnlockedStatusText.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(StarSprite);
            }
            SpriteManager.AddToLayer(StarSprite, layerToMoveTo);
            // Recorded last so that the removals above use the previous layer.
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion

        private void CustomInitialize()
        {
            GrowthFinished += ShowStarIfNecessary;
        }

        /// <summary>
        /// Shows the status text whenever EnemyInfo is set, and also shows the star when the saved
        /// unlocked percentage for that enemy's name is 100 or more. Does nothing when EnemyInfo is
        /// null.
        /// </summary>
        private void ShowStarIfNecessary(ResearchDisplay display)
        {
            if(EnemyInfo != null)
            {
                UnlockedTextVisible = true;
                if(GlobalData.ProfileManager.PlayerSave.GetUnlockedPercentage(this.EnemyInfo.Name) >= 100)
                {
                    StarSpriteVisible = true;
                }
            }
        }

        /// <summary>
        /// Runs every frame through Activity.
        /// </summary>
        private void CustomActivity()
        {
            GrowthActivity();
            StarSprite.AnimateSelf(TimeManager.CurrentTime);
        }

        /// <summary>
        /// Grows AdditionalEarningsSprite out from the end of the bar's fill sprite.
        /// </summary>
        public void StartGrowth()
        {
            this.StartGrowth(AdditionalEarningsSprite, ColorPreviewBarInstance.FillSprite);
        }

        /// <summary>
        /// Computes the target ratio, places spriteToGrow next to the fill and sets the rates that
        /// GrowthActivity uses. Example: empty 0, starting 4, grow-to 7 and full 10 give
        /// ratioGrowTo 0.7 and a current ratio of 0.4, a gain of 0.3, so growth lasts 0.8 × 0.3 =
        /// 0.24 seconds.
        /// </summary>
        public void StartGrowth(Sprite spriteToGrow, Sprite spriteToBaseOffOf)
        {
            mIsGrowing = true;
            spriteToGrow.RelativeY = spriteToBaseOffOf.RelativeY;

            var fullRequirement = DiscreteFullBarRequirement;


            var ratioGrowTo = 0.0f;
            // A zero requirement counts as an already full bar.
            if(fullRequirement == 0)
            {
                ratioGrowTo = 1.0f;
            }
            else
            {
                ratioGrowTo = (float)(DiscreteValueToGrowTo - mEmptyDiscreteValue) / (float)(fullRequirement - mEmptyDiscreteValue);
            }
            // Caps the target at a full bar; a grow-to value past the requirement still ends at
            // ratio 1.
            ratioGrowTo = Math.Min( 1.0f, ratioGrowTo);

            // Ratio gained during this growth; it scales the duration below.
            float ratioAlreadyUnlocked = ratioGrowTo - GetCurrentRatio();

            if(DiscreteFullBarRequirement != 0)
            {
                // Keeps the fill's right texture pixel, which becomes the strip's right texture
                // pixel below.
                var originalTextureX = spriteToBaseOffOf.RightTexturePixel;

                float pixelWidth = 40 * ratioGrowTo;
                float leftEdge = spriteToBaseOffOf.RelativeX + spriteToBaseOffOf.ScaleX;
                spriteToGrow.RightTexturePixel = spriteToGrow.LeftTexturePixel + pixelWidth;

                // Attached to the fill's parent so that its RelativeX is in the same space as the
                // fill's, then placed at the fill's right edge, which is the fill's RelativeX plus
                // its half-width ScaleX.
                spriteToGrow.AttachTo(spriteToBaseOffOf.Parent, false);
                spriteToGrow.Visible = true;
                spriteToGrow.RightTexturePixel = originalTextureX;
                spriteToGrow.RelativeX = leftEdge;
            }
            // With no requirement nothing animates, and GrowthFinished fires right away.
            if(DiscreteFullBarRequirement == 0)
            {
                mIsGrowing = false;
            }
            else
            {
                float timeToGrow = GrowthTimeFull * ratioAlreadyUnlocked;

                // When the duration is zero, the rate and the end time keep their previous values,
                // and GrowthActivity compares against the old timeToEndGrowth.
                if (timeToGrow != 0)
                {
                    // Set the velocity so that it travels the distance required in the time required...
                    float leftEdge = spriteToBaseOffOf.RelativeX + spriteToBaseOffOf.ScaleX;
                    float rightEdge = leftEdge + spriteToGrow.ScaleX;

                    additionalBarXVelocity = (rightEdge - leftEdge) / timeToGrow;

                    // The texture rate is based on the full growth time, not on timeToGrow: 40 /
                    // 0.8 = 50 pixels per second whatever ratio is gained.
                    additionalBarRightTextureRate = (40) / GrowthTimeFull;
                    timeToEndGrowth = TimeManager.CurrentTime + timeToGrow;
                }
            }

            // Only the zero-requirement path reaches this point with mIsGrowing false; otherwise
            // GrowthActivity raises the event later.
            if(mIsGrowing == false && GrowthFinished != null)
            {
                GrowthFinished(this);
            }
        }

        /// <summary>
        /// Nothing advances while the strip is not absolutely visible. The end time is absolute, so
        /// growth that becomes visible after timeToEndGrowth ends on its first visible frame.
        /// </summary>
        private void GrowthActivity()
        {
            if (mIsGrowing && AdditionalEarningsSprite.AbsoluteVisible)
            {
                // Widens the strip's texture region by rate × frame seconds, for example 50 ×
                // 0.016 ≈ 0.8 texture pixels per frame.
                AdditionalEarningsSprite.RightTexturePixel += additionalBarRightTextureRate * TimeManager.SecondDifference;

                var barRightSide = this.ColorPreviewBarInstance.GetBarRightSide();
                // Brings the strip's absolute values up to date with its parent before its X is
                // rewritten below.
                this.AdditionalEarningsSprite.ForceUpdateDependencies();

                // Puts the strip's left edge on the bar's right side, since X is the center and
                // ScaleX is half the width; SetRelativeFromAbsolute then keeps the attached
                // sprite's relative position consistent with it.
                this.AdditionalEarningsSprite.X = this.AdditionalEarningsSprite.ScaleX + barRightSide;
                this.AdditionalEarningsSprite.SetRelativeFromAbsolute();

                // Raised without a null check; PostInitialize subscribes OnResearchBarGrowingEvent
                // to this event, so a handler is attached.
                this.ResearchBarGrowingEvent(null, null);

                // Ends growth on the first frame at or past the end time and raises GrowthFinished
                // once.
                if (TimeManager.CurrentTime >= timeToEndGrowth)
                {
                    mIsGrowing = false;
                    if (GrowthFinished != null)
                    {
                        GrowthFinished(this);
                    }
                }
            }
        }

        /// <summary>
        /// Called last by Destroy, after every child has been removed.
        /// </summary>
        private void CustomDestroy()
        {

        }

        /// <summary>
        /// Called at the end of every LoadStaticContent call, after the children's static content.
        /// </summary>
        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        #region ResearchBarGrowingEvent


        /// <summary>
        /// Raised on each frame of growth, with null sender and null arguments.
        /// </summary>
        public event EventHandler ResearchBarGrowingEvent;


        #endregion

        #region HelperMethods


        /// <summary>
        /// Ratio of a kill count to DiscreteFullBarRequirement, not offset by the empty value; a
        /// zero requirement gives infinity or NaN in float division.
        /// </summary>
        private float GetRatioUnlockedFor(int numberOfKills)
        {
            return (float) numberOfKills / DiscreteFullBarRequirement;
        }

        /// <summary>
        /// Returns (starting − empty) / (full − empty) from the stored fields, or 1 when full
        /// equals empty. The result is not clamped: a starting value below empty gives a negative
        /// ratio, and one above full gives more than 1.
        /// </summary>
        private float GetCurrentRatio()
        {


            float divisor = mFullBarRequirement - mEmptyDiscreteValue;
            if (divisor == 0)
            {
                return 1.0f;
            }
            else
            {
                float ratio = (mStartingDiscreteValue - mEmptyDiscreteValue) / (float)divisor;
                return ratio;
            }
        }
        #endregion

        #region Android

        /// <summary>
        /// Moves three children a quarter unit each; the shifts add up if this is called more than
        /// once.
        /// </summary>
        public void PerformAndroidAdjustments()
        {
            this.SimpleUnitDisplayInstance.RelativeX += .25f;
            this.UnlockedStatusText.RelativeX -= .25f;
            this.DecorativeSprite.RelativeX += .25f;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Passes EnemyInfo to the unit display, then sets the status text to "T_Unlocked" if the
        /// target reaches the requirement, or otherwise to the percentage gained. It reads
        /// DiscreteValueToGrowTo and StartingDiscreteValue at the moment of the set, so both must
        /// be assigned before EnemyInfo.
        /// </summary>
        private void OnAfterEnemyInfoSet(object sender, EventArgs e)
        {
            if (EnemyInfo != null)
            {
                this.SimpleUnitDisplayInstance.EnemyInfo = EnemyInfo;
                // With a zero requirement, the status text is left as it was.
                if(EnemyInfo.UnlockRequirement == 0)
                {
                    return;

                }
                int valueAfterGrowing = DiscreteValueToGrowTo;
                if (valueAfterGrowing >= EnemyInfo.UnlockRequirement)
                {
                    this.UnlockedStatusText.DisplayText = LocalizationManager.Translate("T_Unlocked");
                }
                else
                {
                    long additionalNeeded = DiscreteValueToGrowTo - this.StartingDiscreteValue;
                    // Example: start 4, grow to 7 and requirement 10 give 3 / 10, so "+30%". A
                    // gain of 0.4% truncates to 0 and is raised to 1, and anything above 100 is
                    // capped at 100.
                    int percentIncrease = (int)(100 * ((float)(additionalNeeded) / EnemyInfo.UnlockRequirement));
                    percentIncrease = Math.Max(percentIncrease, 1);
                    percentIncrease = Math.Min(100, percentIncrease);
                    this.UnlockedStatusText.DisplayText = "+" + percentIncrease + "%";
                }

            }
        }

        private void OnResearchBarGrowingEvent(object sender, EventArgs e)
        {


        }
        #endregion

    }
}
