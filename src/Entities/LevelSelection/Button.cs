/*
 * Builds a level selection entry from one animated Sprite attached to a PositionedObject.
 * Animation chains are static, so all Buttons share one AnimationChainList, loaded once per
 * content manager name by LoadStaticContent. The constructor loads that content first, then
 * creates the sprite, and PostInitialize attaches it and hands it the chains. When addToManagers
 * is true, AddToManagers registers the entity and sprite, then AssignCustomVariables makes the
 * entry visible.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.LevelSelection
{
    /// <summary>
    /// One entry of the level selection strip, which places it on its scrolling handle.
    /// </summary>
    public class Button : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by every Button; PostInitialize copies this reference, so LoadStaticContent must
        /// have run before it.
        /// </summary>
        protected static AnimationChainList ButtonAnimationChains;

        protected bool mVisible = true;
        protected Layer LayerProvidedByContainer;

        /// <summary>
        /// Follows the Button because PostInitialize attaches it as a child.
        /// </summary>
        private Sprite SpriteInstance;

        /// <summary>
        /// Guards only the unload registration; the LoadedContentManagers check above it runs
        /// outside the lock.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties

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
                // Example: a visible Button whose IVisible parent reports AbsoluteVisible false is
                // hidden, unless IgnoresParentVisibility is set.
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

        public Button(string contentManagerName, bool addToManagers)
        {
            // Static, so the most recently constructed Button decides the name that every Button
            // reports.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Must come before PostInitialize, which reads ButtonAnimationChains.
            LoadStaticContent(ContentManagerName);
            SpriteInstance = new Sprite();
            SpriteInstance.Name = "SpriteInstance";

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
            // The sprite goes onto whatever layer the container gave, which HasCursorOver-style
            // checks elsewhere rely on through LayerProvidedByContainer.
            SpriteManager.AddToLayer(SpriteInstance, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (SpriteInstance != null)
            {
                SpriteManager.RemoveSprite(SpriteInstance);
            }
        }

        public virtual void PostInitialize()
        {
            // The ShapeManager flag is saved and restored, so the attach below leaves it as the
            // caller had it.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (SpriteInstance.Parent == null)
            {
                // Turns the new sprite's absolute position into its offset, so AttachTo with false
                // keeps it where it is relative to the Button.
                SpriteInstance.CopyAbsoluteToRelative();
                SpriteInstance.AttachTo(this, false);
            }
            SpriteInstance.TextureScale = 1f;
            SpriteInstance.AnimationChains = ButtonAnimationChains;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            Visible = true;
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // A name already in the list skips both the unload registration and the reload of the
            // chains.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // The global content manager gets no unload method, so its chains stay loaded.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ButtonStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // Loading under a second manager name replaces the chains for all Buttons,
                // including ones already built.
                ButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/levelselection/button/buttonanimationchains.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            // An empty list is left alone, so an unload with nothing recorded does nothing.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion
    }
}
