/*
 * Wraps a scene file holding a sprite frame as a positioned object. The loaded scene is shared
 * statically; each instance clones it, translates its texts and attaches everything to itself, so
 * moving the object moves the panel. AddToManagers puts the clone on a layer and runs
 * AssignCustomVariables. ReAddToManagers and RemoveFromManagers take it in and out without
 * resetting it, and Destroy removes it for good. Loading is tracked per content manager, and for a
 * content manager other than the global one an unload callback is registered so that unloading
 * that manager clears the record.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.ManagedSpriteGroups;

namespace NewBaron.Entities.Misc
{
    /// <summary>
    /// A bordered panel drawn by one sprite frame from the scene file.
    /// </summary>
    public class FrameWithBorder : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// The shared source; each instance works on its own clone.
        /// </summary>
        protected static Scene SceneFile;

        protected bool mVisible = true;
        protected Layer LayerProvidedByContainer;

        private Scene EntireScene;
        /// <summary>
        /// Found by name in the clone; the scale, Alpha and pause methods act on it.
        /// </summary>
        private SpriteFrame SpriteFrameObject;

        /// <summary>
        /// Guards only the check-and-add on mRegisteredUnloads.
        /// </summary>
        private static object mLockObject = new object();
        /// <summary>
        /// Content managers that already have the unload callback, so it is added once per manager.
        /// </summary>
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// A half size, as with FlatRedBall scales: 100 gives a frame 200 wide.
        /// </summary>
        public float SpriteFrameObjectScaleX
        {
            get { return SpriteFrameObject.ScaleX; }
            set { SpriteFrameObject.ScaleX = value; }
        }

        public float SpriteFrameObjectScaleY
        {
            get { return SpriteFrameObject.ScaleY; }
            set { SpriteFrameObject.ScaleY = value; }
        }

        public float Alpha
        {
            get { return SpriteFrameObject.Alpha; }
            set { SpriteFrameObject.Alpha = value; }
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
                // An object parent that is not IVisible gives null here.
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }

        #endregion

        #region Methods

        public FrameWithBorder(string contentManagerName, bool addToManagers)
        {
            // The static name is shared, so the last constructed instance sets it for all of them.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            // The clone keeps this instance's sprites apart from SceneFile and from other frames.
            EntireScene = SceneFile.Clone();
            for (int i = 0; i < EntireScene.Texts.Count; i++)
            {
                // Each text's loaded DisplayText is used as the key and replaced by its
                // translation.
                EntireScene.Texts[i].DisplayText = LocalizationManager.Translate(EntireScene.Texts[i].DisplayText);
            }
            SpriteFrameObject = EntireScene.SpriteFrames.FindByName("SpriteFrameObject");

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Unlike AddToManagers, this skips AssignCustomVariables, so Visible is not reset.
        /// </summary>
        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            EntireScene.AddToManagers(LayerProvidedByContainer);
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            EntireScene.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
            EntireScene.ManageAll();
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (EntireScene != null)
            {
                // True only when the content did not come from the global content manager.
                EntireScene.RemoveFromManagers(ContentManagerName != FlatRedBallServices.GlobalContentManager);
            }
            if (SpriteFrameObject != null)
            {
                SpriteManager.RemoveSpriteFrame(SpriteFrameObject);
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // The scene's loaded positions become offsets, so attaching to this object keeps them
            // where they were drawn.
            EntireScene.CopyAbsoluteToRelative(false);
            EntireScene.AttachAllDetachedTo(this, false);
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // The object stays intact but is no longer moved by the SpriteManager until
            // ReAddToManagers adds it again.
            SpriteManager.ConvertToManuallyUpdated(this);
            if (EntireScene != null)
            {
                // False here, unlike what Destroy may pass, so the same scene can be added back.
                EntireScene.RemoveFromManagers(false);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            EntireScene.ConvertToManuallyUpdated();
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
                    // The global content manager gets no callback.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("FrameWithBorderStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // Loaded only on the first request for this content manager.
                SceneFile = FlatRedBallServices.Load<Scene>(@"content/entities/misc/framewithborder/scenefile.scnx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            // Runs when a registered content manager unloads, so the next LoadStaticContent loads
            // the scene again.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        public virtual void SetToIgnorePausing()
        {
            // Instructions on the object and on its frame keep running while the
            // InstructionManager is paused.
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(SpriteFrameObject);
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SpriteFrameObject);
            }
            EntireScene.AddToManagers(layerToMoveTo);
            // Stored after the move so that a later move removes the frame from this layer.
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion
    }
}
