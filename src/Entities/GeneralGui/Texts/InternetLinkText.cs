using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GeneralGui.Texts
{
    /// <summary>
    /// The news line at the bottom of the title screen. Its text and Url come from the banner the
    /// title screen downloads; tapping it opens the Url in the browser once the download has
    /// answered. While it is in the managers it is a window of the GuiManager, found by the cursor
    /// through its text. A text too long for the screen is scrolled by the title screen.
    /// </summary>
    public class InternetLinkText : PositionedObject, IDestroyable, IVisible, IWindow
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        protected bool mVisible = true;
        protected Layer LayerProvidedByContainer;

        private TextJupiterCrash LinkText;

        /// <summary>
        /// Set by the title screen once the banner download has answered. Until then a tap opens
        /// nothing.
        /// </summary>
        public bool HasInternetConnection;

        /// <summary>
        /// The page a tap opens, from the downloaded banner.
        /// </summary>
        public string Url;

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

        public string DisplayText
        {
            get { return LinkText.DisplayText; }
            set { LinkText.DisplayText = value; }
        }

        /// <summary>
        /// The absolute X of the middle of the text.
        /// </summary>
        public float TextHorizontalCenter
        {
            get { return LinkText.HorizontalCenter; }
        }

        /// <summary>
        /// Half the width of the text.
        /// </summary>
        public float TextScaleX
        {
            get { return LinkText.ScaleX; }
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

        public InternetLinkText(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            LinkText = new TextJupiterCrash(ContentManagerName, false);
            LinkText.Name = "LinkText";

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
            LinkText.AddToManagers(LayerProvidedByContainer);
            GuiManager.AddWindow(this);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
            LinkText.Activity();
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            GuiManager.RemoveWindow(this);
            if (LinkText != null)
            {
                LinkText.Destroy();
                LinkText.Detach();
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            Click += OnClick;
            if (LinkText.Parent == null)
            {
                LinkText.CopyAbsoluteToRelative();
                LinkText.AttachTo(this, false);
            }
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
            LinkText.RemoveFromManagers();
        }

        /// <summary>
        /// The text starts at the entity's left edge and runs to the right on one line.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                LinkText.AssignCustomVariables(true);
            }
            LinkText.HorizontalAlignment = HorizontalAlignment.Left;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            LinkText.ConvertToManuallyUpdated();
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
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("InternetLinkTextStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            TextJupiterCrash.LoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        /// <summary>
        /// Shows a line of the downloaded banner.
        /// </summary>
        public void SetDisplayText(string text)
        {
            DisplayText = text;
        }

        /// <summary>
        /// After the wait the text starts moving sideways, relative to its parent, at the speed
        /// given (negative moves it left).
        /// </summary>
        public void SetScrollSpeedAfterTime(double secondsToWait, float speed)
        {
            this.Call(() => RelativeXVelocity = speed).After(secondsToWait);
        }

        /// <summary>
        /// After the wait the text is put back at the relative X given, to scroll past again.
        /// </summary>
        public void SetOriginalPositionAfterTime(float relativeX, double secondsToWait)
        {
            this.Call(() => RelativeX = relativeX).After(secondsToWait);
        }

        private void OnClick(IWindow callingWindow)
        {
            if (HasInternetConnection && !string.IsNullOrEmpty(Url))
            {
                Activity1.NavigateToWebPageStatic(Url);
            }
        }

        #endregion

        #region IWindow

        /// <summary>
        /// True while the link is shown, on a shown layer, and the cursor is over its text.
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
            return LinkText.AbsoluteVisible && cursor.IsOn3D(LinkText, LayerProvidedByContainer);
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
