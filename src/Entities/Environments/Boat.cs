/*
 * Shows one sprite that plays its Bobbing animation and can be clicked. The constructor loads the
 * shared animation chains through LoadStaticContent, then creates the sprite and attaches it in
 * PostInitialize. When asked, it also calls AddToManagers, which registers the entity with the
 * SpriteManager and the GuiManager and then reapplies the fixed sprite settings through
 * AssignCustomVariables. While registered, HasCursorOver decides whether the cursor is on the
 * boat, and each Call method raises its matching event. Destroy or RemoveFromManagers takes the
 * boat out of both managers again.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;

namespace NewBaron.Entities.Environments
{
    /// <summary>
    /// The boat bobbing on the title screen's sea. While it is in the managers it is a window of
    /// the GuiManager, found by the cursor through its sprite, so tapping it raises Click.
    /// </summary>
    public class Boat : PositionedObject, IDestroyable, IVisible, IWindow
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by every boat. LoadStaticContent replaces it each time it meets a content manager
        /// name it has not seen, so boats set up afterwards use the most recent load.
        /// </summary>
        protected static AnimationChainList BoatAnimationChains;

        protected bool mVisible = true;
        /// <summary>
        /// Holds the layer passed to AddToManagers; null means the sprite was added with no layer.
        /// HasCursorOver tests the cursor against this same layer.
        /// </summary>
        protected Layer LayerProvidedByContainer;

        private Sprite BoatSprite;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of the content managers already loaded for; LoadStaticContent does not load a
        /// listed name again. UnloadStaticContent removes entries from the front.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Events

        public event WindowEvent Click;
        public event WindowEvent ClickNoSlide;
        public event WindowEvent Push;
        public event WindowEvent LosePush;
        public event WindowEvent RollOn;

        #endregion

        #region Properties

        public virtual bool Visible
        {
            get { return mVisible; }
            // Only the flag changes. AssignCustomVariables sets it back to true each time the boat
            // is added to the managers, so hiding a boat before AddToManagers does not last.
            set { mVisible = value; }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                // Example: a visible boat under an IVisible parent whose AbsoluteVisible is false
                // reads false, unless IgnoresParentVisibility is set. A parent that is not
                // IVisible is not consulted.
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

        public Boat(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Must come before PostInitialize, which hands BoatAnimationChains to the sprite. A
            // null or empty name throws ArgumentException here.
            LoadStaticContent(ContentManagerName);
            BoatSprite = new Sprite();
            BoatSprite.Name = "BoatSprite";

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
            SpriteManager.AddToLayer(BoatSprite, LayerProvidedByContainer);
            // From here on the cursor can find the boat through HasCursorOver.
            // AssignCustomVariables runs last, so it overrides earlier changes to visibility and
            // to the chain.
            GuiManager.AddWindow(this);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            GuiManager.RemoveWindow(this);
            if (BoatSprite != null)
            {
                SpriteManager.RemoveSprite(BoatSprite);
            }
        }

        public virtual void PostInitialize()
        {
            // The global suppress flag is saved here and put back at the end, so setup leaves it
            // as the caller had it.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (BoatSprite.Parent == null)
            {
                // A new sprite sits at the origin, so copying absolute to relative gives a zero
                // offset and the sprite follows the boat's position. The Parent check keeps a
                // second call from attaching it again.
                BoatSprite.CopyAbsoluteToRelative();
                BoatSprite.AttachTo(this, false);
            }
            BoatSprite.TextureScale = 1f;
            // The chains are set before the chain name, which is looked up in them.
            BoatSprite.AnimationChains = BoatAnimationChains;
            BoatSprite.CurrentChainName = "Bobbing";
            BoatSprite.Animate = true;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // Unlike Destroy, this keeps the entity but the SpriteManager stops updating it. Its
            // window is also dropped, so clicks no longer reach it.
            SpriteManager.ConvertToManuallyUpdated(this);
            GuiManager.RemoveWindow(this);
            if (BoatSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(BoatSprite);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            BoatSprite.TextureScale = 1f;
            BoatSprite.CurrentChainName = "Bobbing";
            BoatSprite.Animate = true;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Positions are brought up to date once before automatic updates stop, so the boat and
            // its sprite stay where they currently are.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(BoatSprite);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // Only the first call for a given content manager name registers the unload callback
            // and loads; later calls just set ContentManagerName.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // The global content manager gets no unload callback, and a manager that is
                    // already registered is not registered twice.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BoatStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                BoatAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/environments/boat/boatanimationchains.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // Removes the earliest-added entry from both lists, whichever manager is
                // unloading. BoatAnimationChains itself is left as it is.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion

        #region IWindow

        /// <summary>
        /// True while the boat is shown, on a shown layer, and the cursor is over its sprite.
        /// </summary>
        public virtual bool HasCursorOver(Cursor cursor)
        {
            if (AbsoluteVisible == false)
            {
                return false;
            }
            if (LayerProvidedByContainer != null && LayerProvidedByContainer.Visible == false)
            {
                return false;
            }
            if (!cursor.IsOn(LayerProvidedByContainer))
            {
                return false;
            }
            // The sprite's own AbsoluteVisible is checked as well, since the sprite can be hidden
            // while the boat is not.
            return BoatSprite.AbsoluteVisible && cursor.IsOn3D(BoatSprite, LayerProvidedByContainer);
        }

        public void CallClick()
        {
            // With no subscribers the call does nothing; the other Call methods behave the same
            // way.
            if (Click != null)
            {
                Click(this);
            }
        }

        public void CallClickNoSlide()
        {
            if (ClickNoSlide != null)
            {
                ClickNoSlide(this);
            }
        }

        public void CallPush()
        {
            if (Push != null)
            {
                Push(this);
            }
        }

        public void CallLosePush()
        {
            if (LosePush != null)
            {
                LosePush(this);
            }
        }

        public void CallRollOn()
        {
            if (RollOn != null)
            {
                RollOn(this);
            }
        }

        #endregion
    }
}
