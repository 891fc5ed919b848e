/*
 * Builds a building's rubble as a sprite attached to this object. The sprite sits hidden until
 * Visible becomes true, then plays its animation from frame 0 and is frozen on the last frame by
 * Activity. Construction runs in a fixed order: load the shared animation list, create the sprite,
 * attach it and hand it the animations in PostInitialize, then add it to the managers and give it
 * its settings and hidden state. The animation list is static, shared by every instance and
 * tracked by content manager name so that an unload hook can clear it. Activity must run every
 * frame for the stop on the last frame to happen.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// What is left of a building when it dies: a sprite that plays the building type's rubble
    /// animation once and stays on its last frame. It is hidden until the building shows it.
    /// </summary>
    public class BuildingRubble : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by every instance. LoadStaticContent sets it and UnloadStaticContent nulls it,
        /// and PostInitialize gives it to the sprite, so it must be loaded before PostInitialize
        /// runs.
        /// </summary>
        protected static AnimationChainList RubbleAnimations;

        private static object mLockObject = new object();
        /// <summary>
        /// Holds only the names of content managers that got the unload hook; the global content
        /// manager is never added.
        /// </summary>
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Gets each name the first time it is loaded, so later loads with that name skip the file
        /// load.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        private Sprite RubbleSprite;

        protected Layer LayerProvidedByContainer;
        protected bool mVisible = true;

        #endregion

        #region Properties

        public string RubbleSpriteCurrentChainName
        {
            get { return RubbleSprite.CurrentChainName; }
            set { RubbleSprite.CurrentChainName = value; }
        }

        public event EventHandler AfterVisibleSet;

        /// <summary>
        /// The setter raises AfterVisibleSet on every set, even when the value is unchanged, so
        /// setting true again restarts the animation.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                mVisible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                // Walks up through every IVisible parent: hidden if this object is hidden or,
                // unless IgnoresParentVisibility is set, if any such parent is not absolutely
                // visible.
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

        public BuildingRubble(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            RubbleSprite = new Sprite();
            RubbleSprite.Name = "RubbleSprite";

            // The handler is subscribed here, before AddToManagers, so Visible = false in
            // AssignCustomVariables already reaches it; it does nothing when the value is false.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            // This object is registered first, then its sprite on the layer, and last
            // AssignCustomVariables hides it.
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(RubbleSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// Once the animation has played through, it stops on its last frame.
        /// </summary>
        public virtual void Activity()
        {
            // JustCycled marks the frame on which the chain wrapped round. Animation is then
            // switched off and the sprite is put back on the last frame, e.g. index 5 for a
            // six-frame chain.
            if (RubbleSprite.Animate && RubbleSprite.JustCycled)
            {
                RubbleSprite.Animate = false;
                RubbleSprite.CurrentFrameIndex = RubbleSprite.CurrentChain.Count - 1;
            }
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (RubbleSprite != null)
            {
                SpriteManager.RemoveSprite(RubbleSprite);
            }
        }

        public virtual void PostInitialize()
        {
            // The ShapeManager flag is saved, forced to true while attaching, and then restored to
            // the value the caller had.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            AfterVisibleSet += OnAfterVisibleSet;
            if (RubbleSprite.Parent == null)
            {
                // Turns the sprite's current absolute position into its offset, so attaching keeps
                // it where it is.
                RubbleSprite.CopyAbsoluteToRelative();
                RubbleSprite.AttachTo(this, false);
            }
            RubbleSprite.AnimationChains = RubbleAnimations;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // Unlike Destroy, this object leaves automatic updates but stays in use; the sprite is
            // removed one way.
            SpriteManager.ConvertToManuallyUpdated(this);
            if (RubbleSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(RubbleSprite);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            RubbleSprite.UseAnimationRelativePosition = false;
            // 16 / 256 gives a pixel size of 0.0625, and RelativeY lifts the sprite 4 units above
            // this object.
            RubbleSprite.PixelSize = 16 / 256f;
            RubbleSprite.RelativeY = 4f;
            RubbleSprite.Animate = false;
            Visible = false;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(RubbleSprite);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // The static name is overwritten on every call, so the last caller decides it.
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                // The lock guards only the hook registration; the load list is changed outside it.
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuildingRubbleStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                RubbleAnimations = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/gamescreen/buildingrubble/rubbleanimations.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // Each unload call removes the oldest entry from both lists, whichever manager it
                // came from.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                // The animations are dropped only once no loaded manager is left.
                RubbleAnimations = null;
            }
        }

        /// <summary>
        /// Shown, the rubble starts its animation from the first frame.
        /// </summary>
        private void OnAfterVisibleSet(object sender, EventArgs e)
        {
            if (Visible)
            {
                // The sprite is rewound to frame 0, so each show plays the whole chain that
                // Activity later stops.
                RubbleSprite.CurrentFrameIndex = 0;
                RubbleSprite.Animate = true;
            }
        }

        #endregion
    }
}
