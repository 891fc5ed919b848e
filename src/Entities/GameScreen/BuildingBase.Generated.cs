#if ANDROID || IOS || DESKTOP_GL
#define REQUIRES_PRIMARY_THREAD_LOADING
#endif
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// A building (room) of either side: the main sprite, a scaffold sprite and a progress bar
    /// while it is built, the fire that grows as it loses health, the rubble it leaves when it
    /// dies, and the rectangle that creeps measure their range against.
    /// </summary>
    public partial class BuildingBase : PositionedObject, IDestroyable, IVisible
    {
        #region Enums

        public enum ConstructionStates
        {
            Uninitialized = 0,
            Unknown = 1,
            UnderConstruction = 2,
            Constructed = 3
        }

        public enum HitPoints
        {
            Uninitialized = 0,
            Unknown = 1,
            HighHealth = 2,
            MediumHealth = 3,
            LowHealth = 4
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        protected static AnimationChainList ConstructionAnimations;
        protected static AnimationChainList AttackEffectAnimations;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect ConstructionSound;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        private Sprite mMainSprite;
        private Sprite ConstructionSprite;
        private Sprite ProgressBarSprite;
        private AxisAlignedRectangle mRectangle;
        private BuildingFireParticles mBuildingFireParticlesInstance;
        private BuildingRubble BuildingRubbleInstance;

        protected int mCurrentConstructionStatesState;
        protected int mCurrentHitPointsState;

        protected Layer LayerProvidedByContainer;
        protected bool mVisible = true;

        #endregion

        #region Properties

        public Sprite MainSprite
        {
            get { return mMainSprite; }
            private set { mMainSprite = value; }
        }

        public AxisAlignedRectangle Rectangle
        {
            get { return mRectangle; }
            private set { mRectangle = value; }
        }

        public BuildingFireParticles BuildingFireParticlesInstance
        {
            get { return mBuildingFireParticlesInstance; }
            private set { mBuildingFireParticlesInstance = value; }
        }

        /// <summary>
        /// UnderConstruction shows the scaffold and the progress bar over the building;
        /// Constructed hides both.
        /// </summary>
        public ConstructionStates CurrentConstructionStatesState
        {
            get
            {
                if (Enum.IsDefined(typeof(ConstructionStates), mCurrentConstructionStatesState) == false)
                {
                    return ConstructionStates.Unknown;
                }
                else
                {
                    return (ConstructionStates)mCurrentConstructionStatesState;
                }
            }
            set
            {
                mCurrentConstructionStatesState = (int)value;
                switch (CurrentConstructionStatesState)
                {
                    case ConstructionStates.UnderConstruction:
                        ConstructionSprite.Visible = true;
                        ProgressBarSprite.Visible = true;
                        break;
                    case ConstructionStates.Constructed:
                        ConstructionSprite.Visible = false;
                        ProgressBarSprite.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// HighHealth hides the fire; the other two show it, and the health ratio given to the fire
        /// decides how many flames burn.
        /// </summary>
        public HitPoints CurrentHitPointsState
        {
            get
            {
                if (Enum.IsDefined(typeof(HitPoints), mCurrentHitPointsState) == false)
                {
                    return HitPoints.Unknown;
                }
                else
                {
                    return (HitPoints)mCurrentHitPointsState;
                }
            }
            set
            {
                mCurrentHitPointsState = (int)value;
                switch (CurrentHitPointsState)
                {
                    case HitPoints.HighHealth:
                        BuildingFireParticlesInstance.Visible = false;
                        break;
                    case HitPoints.MediumHealth:
                        BuildingFireParticlesInstance.Visible = true;
                        break;
                    case HitPoints.LowHealth:
                        BuildingFireParticlesInstance.Visible = true;
                        break;
                }
            }
        }

        public event EventHandler AfterBuildingInfoSet;

        public NewBaron.DataTypes.BuildingInfo BuildingInfo
        {
            get
            {
                return mBuildingInfo;
            }
            set
            {
                mBuildingInfo = value;
                if (AfterBuildingInfoSet != null)
                {
                    AfterBuildingInfoSet(this, null);
                }
            }
        }

        public virtual bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        IVisible IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }

        #endregion

        #region Methods

        #region Constructor

        public BuildingBase(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public BuildingBase(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        #endregion

        #region Initialize

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);

            mMainSprite = new Sprite();
            mMainSprite.Name = "mMainSprite";
            ConstructionSprite = new Sprite();
            ConstructionSprite.Name = "ConstructionSprite";
            ProgressBarSprite = new Sprite();
            ProgressBarSprite.Name = "ProgressBarSprite";
            mRectangle = new AxisAlignedRectangle();
            mRectangle.Name = "mRectangle";
            mBuildingFireParticlesInstance = new BuildingFireParticles(ContentManagerName, false);
            mBuildingFireParticlesInstance.Name = "mBuildingFireParticlesInstance";
            BuildingRubbleInstance = new BuildingRubble(ContentManagerName, false);
            BuildingRubbleInstance.Name = "BuildingRubbleInstance";

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(mMainSprite, LayerProvidedByContainer);
            SpriteManager.AddToLayer(ConstructionSprite, LayerProvidedByContainer);
            SpriteManager.AddToLayer(ProgressBarSprite, mProgressBarLayer ?? LayerProvidedByContainer);
            ShapeManager.AddToLayer(mRectangle, LayerProvidedByContainer);
            mBuildingFireParticlesInstance.AddToManagers(LayerProvidedByContainer);
            BuildingRubbleInstance.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        #endregion

        #region Activity

        public virtual void Activity()
        {
            BuildingFireParticlesInstance.Activity();
            BuildingRubbleInstance.Activity();

            CustomActivity();
        }

        #endregion

        #region Destroy

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);

            if (MainSprite != null)
            {
                SpriteManager.RemoveSprite(MainSprite);
            }
            if (ConstructionSprite != null)
            {
                SpriteManager.RemoveSprite(ConstructionSprite);
            }
            if (ProgressBarSprite != null)
            {
                SpriteManager.RemoveSprite(ProgressBarSprite);
            }
            if (Rectangle != null)
            {
                ShapeManager.Remove(Rectangle);
            }
            if (BuildingFireParticlesInstance != null)
            {
                BuildingFireParticlesInstance.Destroy();
                BuildingFireParticlesInstance.Detach();
            }
            if (BuildingRubbleInstance != null)
            {
                BuildingRubbleInstance.Destroy();
                BuildingRubbleInstance.Detach();
            }

            CustomDestroy();
        }

        #endregion

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
            ShapeManager.SuppressAddingOnVisibilityTrue = true;
            AfterBuildingInfoSet += OnAfterBuildingInfoSet;
            if (mMainSprite.Parent == null)
            {
                mMainSprite.CopyAbsoluteToRelative();
                mMainSprite.AttachTo(this, false);
            }
            if (ConstructionSprite.Parent == null)
            {
                ConstructionSprite.CopyAbsoluteToRelative();
                ConstructionSprite.AttachTo(this, false);
            }
            if (ProgressBarSprite.Parent == null)
            {
                ProgressBarSprite.CopyAbsoluteToRelative();
                ProgressBarSprite.AttachTo(this, false);
            }
            if (mRectangle.Parent == null)
            {
                mRectangle.CopyAbsoluteToRelative();
                mRectangle.AttachTo(this, false);
            }
            // The fire reads its parent's BuildingInfo as soon as it is added to the managers, so
            // it is attached here, before AddToManagers.
            if (mBuildingFireParticlesInstance.Parent == null)
            {
                mBuildingFireParticlesInstance.CopyAbsoluteToRelative();
                mBuildingFireParticlesInstance.AttachTo(this, false);
            }
            if (BuildingRubbleInstance.Parent == null)
            {
                BuildingRubbleInstance.CopyAbsoluteToRelative();
                BuildingRubbleInstance.AttachTo(this, false);
            }
            ConstructionSprite.AnimationChains = ConstructionAnimations;
            ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            if (MainSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(MainSprite);
            }
            if (ConstructionSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(ConstructionSprite);
            }
            if (ProgressBarSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(ProgressBarSprite);
            }
            if (Rectangle != null)
            {
                ShapeManager.RemoveOneWay(Rectangle);
            }
            BuildingFireParticlesInstance.RemoveFromManagers();
            BuildingRubbleInstance.RemoveFromManagers();
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                BuildingFireParticlesInstance.AssignCustomVariables(true);
                BuildingRubbleInstance.AssignCustomVariables(true);
            }
            // Frames of the building's chains must not move the sprite, since attacks nudge it by
            // its relative X.
            mMainSprite.UseAnimationRelativePosition = false;
            mMainSprite.PixelSize = 16 / 256f;
            mMainSprite.RelativeX = 0f;
            mMainSprite.RelativeY = 4f;
            mMainSprite.RelativeZ = 0f;
            ConstructionSprite.UseAnimationRelativePosition = false;
            ConstructionSprite.PixelSize = 16 / 256f;
            ConstructionSprite.RelativeY = 4f;
            ConstructionSprite.RelativeZ = .01f;
            ConstructionSprite.Visible = false;
            ProgressBarSprite.RelativeY = 9f;
            ProgressBarSprite.RelativeZ = .02f;
            ProgressBarSprite.ScaleX = ProgressBarHalfWidth;
            ProgressBarSprite.ScaleY = .25f;
            ProgressBarSprite.Visible = false;
            mRectangle.ScaleX = 4f;
            mRectangle.ScaleY = 4f;
            mRectangle.RelativeY = 4f;
            mRectangle.Visible = false;
            if (Parent == null)
            {
                Y = 0f;
            }
            else
            {
                RelativeY = 0f;
            }
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(MainSprite);
            SpriteManager.ConvertToManuallyUpdated(ConstructionSprite);
            SpriteManager.ConvertToManuallyUpdated(ProgressBarSprite);
            BuildingFireParticlesInstance.ConvertToManuallyUpdated();
            BuildingRubbleInstance.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuildingBaseStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                ConstructionAnimations = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/gamescreen/buildingbase/constructionanimations.achx", ContentManagerName);
                AttackEffectAnimations = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/gamescreen/buildingbase/attackeffectanimations.achx", ContentManagerName);
                ConstructionSound = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/buildingbase/construction", ContentManagerName);
            }
            BuildingFireParticles.LoadStaticContent(contentManagerName);
            BuildingRubble.LoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                ConstructionAnimations = null;
                AttackEffectAnimations = null;
                ConstructionSound = null;
            }
        }

        #endregion
    }
}
