using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// The arrow that leads back to the previous menu. While it is in the managers it is a window
    /// of the GuiManager, found by the cursor through its sprite.
    /// </summary>
    public class BackButton : PositionedObject, IDestroyable, IVisible, IWindow
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        protected static AnimationChainList BackButtonAnimationChains;

        protected bool mIsPaused;
        protected bool mVisible = true;
        protected Layer LayerProvidedByContainer;

        private Sprite SpriteInstance;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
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

        public BackButton(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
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
            SpriteManager.AddToLayer(SpriteInstance, LayerProvidedByContainer);
            GuiManager.AddWindow(this);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
            mIsPaused = false;
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            GuiManager.RemoveWindow(this);
            if (SpriteInstance != null)
            {
                SpriteManager.RemoveSprite(SpriteInstance);
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (SpriteInstance.Parent == null)
            {
                SpriteInstance.CopyAbsoluteToRelative();
                SpriteInstance.AttachTo(this, false);
            }
            SpriteInstance.TextureScale = 1f;
            SpriteInstance.AnimationChains = BackButtonAnimationChains;
            // No screen places the arrow: it starts in the top left corner of the 800 by 480
            // view, which the screens keep when they attach it to the camera.
            X = -350f;
            Y = 200f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            GuiManager.RemoveWindow(this);
            if (SpriteInstance != null)
            {
                SpriteManager.RemoveSpriteOneWay(SpriteInstance);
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
            SpriteManager.ConvertToManuallyUpdated(SpriteInstance);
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
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BackButtonStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                BackButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/generalgui/backbutton/backbuttonanimationchains.achx", ContentManagerName);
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

        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        #endregion

        #region IWindow

        /// <summary>
        /// False while paused, hidden (itself or a parent), on a hidden layer, or when the cursor
        /// is outside the layer; otherwise true if the cursor is over the shown sprite.
        /// </summary>
        public virtual bool HasCursorOver(Cursor cursor)
        {
            if (mIsPaused)
            {
                return false;
            }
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
            if (SpriteInstance.Alpha != 0 && SpriteInstance.AbsoluteVisible && cursor.IsOn3D(SpriteInstance, LayerProvidedByContainer))
            {
                return true;
            }
            return false;
        }

        public void CallClick()
        {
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
