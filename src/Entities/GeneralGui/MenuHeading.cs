/*
 * Shows one text entity as a heading, attached to this object and centred horizontally on it.
 * Construction loads static content, builds the text through the same content manager and attaches
 * it. AddToManagers puts the text on the heading's layer and then applies the centring. Activity,
 * Destroy, RemoveFromManagers and ConvertToManuallyUpdated each pass on to the text.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// The centred title at the top of a menu.
    /// </summary>
    public class MenuHeading : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        protected bool mVisible = true;
        protected Layer LayerProvidedByContainer;

        /// <summary>
        /// This is the only child, created in InitializeEntity; DisplayText and TextState read and
        /// write it directly.
        /// </summary>
        private TextJupiterCrash TextJupiterCrashInstance;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties

        public string DisplayText
        {
            get { return TextJupiterCrashInstance.DisplayText; }
            set { TextJupiterCrashInstance.DisplayText = value; }
        }

        /// <summary>
        /// The label's state, which sets its colour or size.
        /// </summary>
        public TextJupiterCrash.VariableState TextState
        {
            get { return TextJupiterCrashInstance.CurrentState; }
            set { TextJupiterCrashInstance.CurrentState = value; }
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

        /// <summary>
        /// The static name, shared by all headings, is set before InitializeEntity reads it.
        /// </summary>
        public MenuHeading(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Loading comes first so that the text's static content is already loaded when the
            // text is built with the same manager name.
            LoadStaticContent(ContentManagerName);
            TextJupiterCrashInstance = new TextJupiterCrash(ContentManagerName, false);
            TextJupiterCrashInstance.Name = "TextJupiterCrashInstance";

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
            // The text goes on the heading's layer, and AssignCustomVariables, called from
            // AddToManagersBottomUp, then centres it.
            TextJupiterCrashInstance.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
            TextJupiterCrashInstance.Activity();
        }

        /// <summary>
        /// The text is destroyed and then detached, so it no longer hangs from this heading.
        /// </summary>
        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (TextJupiterCrashInstance != null)
            {
                TextJupiterCrashInstance.Destroy();
                TextJupiterCrashInstance.Detach();
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // An unattached text keeps its world position as its offset when attached; a text that
            // already has a parent is left as is.
            if (TextJupiterCrashInstance.Parent == null)
            {
                TextJupiterCrashInstance.CopyAbsoluteToRelative();
                TextJupiterCrashInstance.AttachTo(this, false);
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        /// <summary>
        /// The heading itself stays as a manually updated object, while the text takes itself out
        /// of its managers.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            TextJupiterCrashInstance.RemoveFromManagers();
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            // With callOnContainedElements the text first resets its own defaults, and the
            // centring set afterwards overrides any alignment among them.
            if (callOnContainedElements)
            {
                TextJupiterCrashInstance.AssignCustomVariables(true);
            }
            TextJupiterCrashInstance.HorizontalAlignment = HorizontalAlignment.Center;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            TextJupiterCrashInstance.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// The heading loads no files itself; its lists only track which managers carry the unload
        /// hook. The text's static loading runs on every call, outside the once-only block.
        /// </summary>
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
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MenuHeadingStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            TextJupiterCrash.LoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// This removes the oldest entry from each list.
        /// </summary>
        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion
    }
}
