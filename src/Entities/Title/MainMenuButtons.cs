/*
 * Builds the title menu from three scroll buttons and passes their clicks on to its own listeners.
 * The constructor records the content manager name, loads static content, creates the scrolls
 * without adding them to any manager, then PostInitialize subscribes to each scroll's ClickNoSlide
 * and attaches it to this entity. AddToManagers adds this entity, then each scroll, and ends in
 * AssignCustomVariables, which sets each scroll's translated text and its offset from this entity.
 * The static content manager name and load lists are shared by every instance.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using NewBaron.Entities.GeneralGui;

namespace NewBaron.Entities.Title
{
    /// <summary>
    /// The title screen's main menu: the Start, Options and Credits scrolls, stacked where the
    /// profile slots stand. Each scroll's click is passed on through this entity's event for it.
    /// </summary>
    public class MainMenuButtons : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Only the stored flag; AbsoluteVisible also checks the parent chain.
        /// </summary>
        protected bool mVisible = true;
        /// <summary>
        /// Set by AddToManagers or MoveToLayer and handed to each scroll; the constructor path
        /// passes null.
        /// </summary>
        protected Layer LayerProvidedByContainer;

        /// <summary>
        /// All three scrolls are owned here: created in InitializeEntity, and destroyed and
        /// detached in Destroy.
        /// </summary>
        private ScrollButton StartButton;
        private ScrollButton OptionsButton;
        private ScrollButton CreditsButton;

        /// <summary>
        /// The lock covers only the check and registration of the unload callback, not the
        /// LoadedContentManagers test before it.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Events

        /// <summary>
        /// Listeners receive the scroll that was clicked as callingWindow.
        /// </summary>
        public event WindowEvent StartButtonClickNoSlide;
        public event WindowEvent OptionsButtonClickNoSlide;
        public event WindowEvent CreditsButtonClickNoSlide;

        #endregion

        #region Properties

        public virtual bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public bool IgnoresParentVisibility { get; set; }

        /// <summary>
        /// True only if this flag is set and, unless IgnoresParentVisibility is set, an IVisible
        /// parent is absolutely visible too; a parent that is not IVisible ends the check as
        /// visible.
        /// </summary>
        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        /// <summary>
        /// A parent that does not implement IVisible is reported as no parent.
        /// </summary>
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

        public MainMenuButtons(string contentManagerName, bool addToManagers)
        {
            // The name is static, so each new instance replaces it for every instance.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Static content is loaded before the scrolls are built, since their constructors use
            // the same content manager name.
            LoadStaticContent(ContentManagerName);
            StartButton = new ScrollButton(ContentManagerName, false);
            StartButton.Name = "StartButton";
            OptionsButton = new ScrollButton(ContentManagerName, false);
            OptionsButton.Name = "OptionsButton";
            CreditsButton = new ScrollButton(ContentManagerName, false);
            CreditsButton.Name = "CreditsButton";

            // Attaching happens before AddToManagers so the RelativeY values set later are offsets
            // from this entity.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Each call ends in AssignCustomVariables, so adding again also resets the texts,
        /// positions and Visible.
        /// </summary>
        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            StartButton.AddToManagers(LayerProvidedByContainer);
            OptionsButton.AddToManagers(LayerProvidedByContainer);
            CreditsButton.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// Only forwards the frame update; the owner must call this each frame for the scrolls to
        /// animate.
        /// </summary>
        public virtual void Activity()
        {
            StartButton.Activity();
            OptionsButton.Activity();
            CreditsButton.Activity();
        }

        public virtual void Destroy()
        {
            // Each scroll is destroyed before being detached from this entity.
            SpriteManager.RemovePositionedObject(this);
            if (StartButton != null)
            {
                StartButton.Destroy();
                StartButton.Detach();
            }
            if (OptionsButton != null)
            {
                OptionsButton.Destroy();
                OptionsButton.Detach();
            }
            if (CreditsButton != null)
            {
                CreditsButton.Destroy();
                CreditsButton.Detach();
            }
        }

        public virtual void PostInitialize()
        {
            // The shape manager flag is saved and restored so the global setting is unchanged
            // after attaching.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Each tunnel raises this entity's matching event, so listeners subscribe here rather
            // than on the scrolls.
            StartButton.ClickNoSlide += OnStartButtonClickNoSlideTunnel;
            OptionsButton.ClickNoSlide += OnOptionsButtonClickNoSlideTunnel;
            CreditsButton.ClickNoSlide += OnCreditsButtonClickNoSlideTunnel;
            // A scroll that already has a parent keeps it and is not moved under this entity.
            AttachIfUnparented(StartButton);
            AttachIfUnparented(OptionsButton);
            AttachIfUnparented(CreditsButton);
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // This entity is switched to manual updating rather than removed from the sprite
            // manager.
            SpriteManager.ConvertToManuallyUpdated(this);
            StartButton.RemoveFromManagers();
            OptionsButton.RemoveFromManagers();
            CreditsButton.RemoveFromManagers();
        }

        /// <summary>
        /// The scrolls are 125 units apart, the spacing of the profile slots, with Options in the
        /// middle at the entity's own position.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                StartButton.AssignCustomVariables(true);
                OptionsButton.AssignCustomVariables(true);
                CreditsButton.AssignCustomVariables(true);
            }
            // Texts are translated at assignment, so a language change shows only after
            // AssignCustomVariables runs again.
            StartButton.DisplayText = LocalizationManager.Translate("T_Start");
            StartButton.RelativeY = 125f;
            OptionsButton.DisplayText = LocalizationManager.Translate("T_Options");
            OptionsButton.RelativeY = 0f;
            CreditsButton.DisplayText = LocalizationManager.Translate("T_Credits");
            CreditsButton.RelativeY = -125f;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are updated before the conversion so the positions frozen are current
            // ones.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            StartButton.ConvertToManuallyUpdated();
            OptionsButton.ConvertToManuallyUpdated();
            CreditsButton.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            // A null or empty name throws before any static state changes.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // Each name is recorded once; only a name other than the global content manager
            // registers an unload callback.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MainMenuButtonsStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            // Runs on every call, whether or not this name was already recorded.
            ScrollButton.LoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
            // Removes the first entry of each list, not the entry of the content manager being
            // unloaded.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        /// <summary>
        /// Curls every scroll up again, so none stays unrolled after a menu change.
        /// </summary>
        public void ResetButtons()
        {
            // Each scroll resets itself; the menu's own position and visibility stay as they are.
            StartButton.ResetButton();
            OptionsButton.ResetButton();
            CreditsButton.ResetButton();
        }

        private void AttachIfUnparented(PositionedObject child)
        {
            if (child.Parent == null)
            {
                // The current world position is copied into relative values first, so attaching
                // does not move the scroll; a scroll at X 10 stays at X 10.
                child.CopyAbsoluteToRelative();
                child.AttachTo(this, false);
            }
        }

        private void OnStartButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            // With no listeners the click is dropped.
            if (this.StartButtonClickNoSlide != null)
            {
                StartButtonClickNoSlide(callingWindow);
            }
        }

        private void OnOptionsButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.OptionsButtonClickNoSlide != null)
            {
                OptionsButtonClickNoSlide(callingWindow);
            }
        }

        private void OnCreditsButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.CreditsButtonClickNoSlide != null)
            {
                CreditsButtonClickNoSlide(callingWindow);
            }
        }

        #endregion
    }
}
