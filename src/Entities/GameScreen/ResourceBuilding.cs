/*
 * Shows a chest as one animated sprite attached to a positioned object registered with the
 * SpriteManager. Construction loads the shared animation file once per content manager name,
 * creates and attaches the sprite, and, when asked, adds both to the managers. Adding to the
 * managers also sets the sprite's size, offset and Closed state. CurrentTreasureState then
 * switches the sprite to the chain named after the state. Static content is released through an
 * unload method registered with the content manager, which drops one recorded name per call.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// A treasure chest standing on the battlefield, closed until it is opened.
    /// </summary>
    public class ResourceBuilding : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by all chests; set by LoadStaticContent and cleared by UnloadStaticContent once
        /// no manager names remain.
        /// </summary>
        protected static AnimationChainList TreasureAnimations;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Content manager names loaded so far; the file loads only on the first call for a name.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        private Sprite MainSprite;

        TreasureState mCurrentTreasureState;

        protected Layer LayerProvidedByContainer;
        protected bool mVisible = true;

        #endregion

        #region Properties

        /// <summary>
        /// Closed or Open; the chest shows the chain of that name.
        /// </summary>
        public TreasureState CurrentTreasureState
        {
            get
            {
                return mCurrentTreasureState;
            }
            set
            {
                mCurrentTreasureState = value;
                // The enum's name is used as the chain name, so TreasureState.Open shows the chain
                // "Open". MainSprite must already exist when this is set.
                MainSprite.CurrentChainName = value.ToString();
            }
        }

        public virtual bool Visible
        {
            get { return mVisible; }
            // Only stores the flag; nothing here hides MainSprite.
            set { mVisible = value; }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                // True only if this object is visible and, unless parent visibility is ignored,
                // its parent is visible too; a parent that is not IVisible counts as visible.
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

        public ResourceBuilding(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public ResourceBuilding(string contentManagerName, bool addToManagers)
        {
            // The static name is shared by all chests, so the most recently constructed one sets
            // it.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            MainSprite = new Sprite();
            MainSprite.Name = "MainSprite";

            // The sprite is attached and given its animations before any manager sees it.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            // The entity itself is registered so that the sprite attached to it follows its
            // position.
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(MainSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (MainSprite != null)
            {
                SpriteManager.RemoveSprite(MainSprite);
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Attached only once; its current absolute position becomes its offset from the chest.
            if (MainSprite.Parent == null)
            {
                MainSprite.CopyAbsoluteToRelative();
                MainSprite.AttachTo(this, false);
            }
            MainSprite.AnimationChains = TreasureAnimations;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        /// <summary>
        /// Reached only through AddToManagers, so with addToManagers false the sprite has no chain
        /// until CurrentTreasureState is set.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            MainSprite.UseAnimationRelativePosition = false;
            MainSprite.PixelSize = 16 / 256f;
            // Raises the sprite one unit above the entity's origin; UseAnimationRelativePosition
            // is off so animation frames do not shift it.
            MainSprite.RelativeY = 1f;
            CurrentTreasureState = TreasureState.Closed;
            Visible = true;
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
                    // No unload method is registered for the global content manager; every other
                    // name is registered once.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ResourceBuildingStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                TreasureAnimations = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/gamescreen/resourcebuilding/treasureanimations.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            // Each call drops the oldest name from both lists. When none are left the animations
            // are released, so the next LoadStaticContent loads the file again.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                TreasureAnimations = null;
            }
        }

        #endregion
    }
}
