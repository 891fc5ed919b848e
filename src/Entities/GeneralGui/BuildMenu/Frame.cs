/*
 * A panel built from one shared scene file: each instance clones the loaded scene, translates its
 * texts, picks out the sprite frame named SpriteFrameInstance and attaches every top-level object
 * of the clone to itself. ScaleX, ScaleY and the blue channel forward straight to that sprite
 * frame. AddToManagers registers the clone and sets Visible, ReAddToManagers registers it again
 * without that reset, and MoveToLayer moves it to another layer.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.ManagedSpriteGroups;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
    /// <summary>
    /// A panel drawn by one sprite frame from the scene file. ScaleX and ScaleY are the frame's
    /// half width and half height.
    /// </summary>
    public class Frame : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by every Frame; each instance draws a clone, so changes to one panel never reach
        /// the loaded file or the other panels.
        /// </summary>
        protected static Scene SceneFile;

        protected bool mVisible = true;
        protected Layer LayerProvidedByContainer;

        /// <summary>
        /// This instance's own copy of SceneFile; Activity, the manager calls and MoveToLayer all
        /// work on it.
        /// </summary>
        private Scene EntireScene;
        private SpriteFrame SpriteFrameInstance;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties

        public float ScaleX
        {
            get { return SpriteFrameInstance.ScaleX; }
            set { SpriteFrameInstance.ScaleX = value; }
        }

        public float ScaleY
        {
            get { return SpriteFrameInstance.ScaleY; }
            set { SpriteFrameInstance.ScaleY = value; }
        }

        public float SpriteFrameInstanceBlue
        {
            get { return SpriteFrameInstance.Blue; }
            set { SpriteFrameInstance.Blue = value; }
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

        public Frame(string contentManagerName, bool addToManagers)
        {
            // The static name is overwritten by every new Frame, so it holds the name given to the
            // most recent one.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            // Cloning before translating keeps SceneFile's texts untranslated, so each new panel
            // translates from the scene's own text exactly once.
            EntireScene = SceneFile.Clone();
            for (int i = 0; i < EntireScene.Texts.Count; i++)
            {
                EntireScene.Texts[i].DisplayText = LocalizationManager.Translate(EntireScene.Texts[i].DisplayText);
            }
            // Every property reads and writes this sprite frame, so the scene file must contain
            // one named SpriteFrameInstance.
            SpriteFrameInstance = EntireScene.SpriteFrames.FindByName("SpriteFrameInstance");

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            // Same as AddToManagers except that AddToManagersBottomUp is not run, so Visible is
            // not reset to true.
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
            // Keeps the cloned scene's objects updated each frame.
            EntireScene.ManageAll();
        }

        public virtual void Destroy()
        {
            // Unlike RemoveFromManagers, passes true to the scene only when this Frame's content
            // manager is not the global one, then also removes the sprite frame by itself.
            SpriteManager.RemovePositionedObject(this);
            if (EntireScene != null)
            {
                EntireScene.RemoveFromManagers(ContentManagerName != FlatRedBallServices.GlobalContentManager);
            }
            if (SpriteFrameInstance != null)
            {
                SpriteManager.RemoveSpriteFrame(SpriteFrameInstance);
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // The scene's positions as stored in the file become offsets from this Frame;
            // AttachAllDetachedTo attaches only the objects without a parent, so any attachments
            // inside the scene are kept.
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
            SpriteManager.ConvertToManuallyUpdated(this);
            if (EntireScene != null)
            {
                // Always passes false, which keeps the clone intact so ReAddToManagers can
                // register it again.
                EntireScene.RemoveFromManagers(false);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Updates the attached scene's absolute positions once before automatic updates stop,
            // so it stays where it was.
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
            // The scene is loaded once per content manager name; a non-global manager also gets
            // the unload method registered, once, under the lock.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("FrameStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                SceneFile = FlatRedBallServices.Load<Scene>(@"content/entities/generalgui/buildmenu/frame/scenefile.scnx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        public virtual void SetToIgnorePausing()
        {
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(SpriteFrameInstance);
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                // Only the sprite frame is taken off the old layer, and only when there was one;
                // the whole scene is then added to the new layer, and the new layer is stored for
                // the next move.
                LayerProvidedByContainer.Remove(SpriteFrameInstance);
            }
            EntireScene.AddToManagers(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion
    }
}
