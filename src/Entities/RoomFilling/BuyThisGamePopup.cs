/*
 * Shows a framed purchase message with a buy button and an X button as one popup that moves, shows
 * and hides together. The constructor loads static content, creates the four children without
 * adding them to the managers, wires their click events and attaches them in PostInitialize, and
 * then, if asked, adds everything to one layer. Adding to the managers ends in
 * AssignCustomVariables, which lays out the children and sets Visible, and the handlers then reset
 * the buy button. The frame, text and both buttons are owned by this popup: Activity, Destroy,
 * RemoveFromManagers and ConvertToManuallyUpdated each pass the same call to all four.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.RoomFilling
{
    /// <summary>
    /// Offers the campaign purchase when a level cannot be played without it. The buy button
    /// starts the purchase through Google Play; the X button closes the popup.
    /// </summary>
    public class BuyThisGamePopup : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Starts true, so a popup reads as shown even before AssignCustomVariables sets Visible.
        /// </summary>
        protected bool mVisible = true;
        /// <summary>
        /// Remains null until AddToManagers runs; the constructor passes null here as well.
        /// </summary>
        protected Layer LayerProvidedByContainer;

        private PopupFrame PopupFrameInstance;
        private TextJupiterCrash MessageText;
        private ScrollButton BuyButton;
        private GenericButton CloseButton;

        /// <summary>
        /// These three are static, so they are shared by every popup. They record which content
        /// managers have already loaded this type's content and which have its unload method
        /// registered.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Events

        /// <summary>
        /// Raised on every Visible assignment, even when the value does not change, with null as
        /// the event arguments.
        /// </summary>
        public event EventHandler AfterVisibleSet;

        #endregion

        #region Properties

        public virtual bool Visible
        {
            get { return mVisible; }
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
                // The popup counts as shown only if every IVisible ancestor up the chain is shown.
                // For example, a visible popup under a hidden IVisible parent is not absolutely
                // visible unless IgnoresParentVisibility is set.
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

        public BuyThisGamePopup(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            // The children are created with addToManagers false so that AddToManagers below can
            // place all of them on the popup's own layer.
            PopupFrameInstance = new PopupFrame(ContentManagerName, false);
            PopupFrameInstance.Name = "PopupFrameInstance";
            MessageText = new TextJupiterCrash(ContentManagerName, false);
            MessageText.Name = "MessageText";
            BuyButton = new ScrollButton(ContentManagerName, false);
            BuyButton.Name = "BuyButton";
            CloseButton = new GenericButton(ContentManagerName, false);
            CloseButton.Name = "CloseButton";

            // PostInitialize must come after all four children exist, because it subscribes to
            // their events and attaches them.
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
            PopupFrameInstance.AddToManagers(LayerProvidedByContainer);
            MessageText.AddToManagers(LayerProvidedByContainer);
            BuyButton.AddToManagers(LayerProvidedByContainer);
            CloseButton.AddToManagers(LayerProvidedByContainer);
            // This is always the last step, so the layout and the Visible assignment apply to
            // children that are already in the managers.
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
            PopupFrameInstance.Activity();
            MessageText.Activity();
            BuyButton.Activity();
            CloseButton.Activity();
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (PopupFrameInstance != null)
            {
                // Each child is destroyed and then detached, so none of them stays attached to
                // this popup afterward.
                PopupFrameInstance.Destroy();
                PopupFrameInstance.Detach();
            }
            if (MessageText != null)
            {
                MessageText.Destroy();
                MessageText.Detach();
            }
            if (BuyButton != null)
            {
                BuyButton.Destroy();
                BuyButton.Detach();
            }
            if (CloseButton != null)
            {
                CloseButton.Destroy();
                CloseButton.Detach();
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            // Shapes made visible during setup are not added to the ShapeManager; the old setting
            // is restored at the end of this method.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            BuyButton.ClickNoSlide += OnBuyButtonClickNoSlide;
            CloseButton.ClickNoSlide += OnCloseButtonClickNoSlide;
            // This subscribes before any Visible assignment, so the first AssignCustomVariables
            // already resets the buy button.
            AfterVisibleSet += OnAfterVisibleSet;
            AttachIfUnparented(PopupFrameInstance);
            AttachIfUnparented(MessageText);
            AttachIfUnparented(BuyButton);
            AttachIfUnparented(CloseButton);
            // The X look is set here and again in AssignCustomVariables, so the close button has
            // it both before and after it is added to the managers.
            CloseButton.CurrentState = GenericButton.VariableState.XButton;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            PopupFrameInstance.RemoveFromManagers();
            MessageText.RemoveFromManagers();
            BuyButton.RemoveFromManagers();
            CloseButton.RemoveFromManagers();
        }

        /// <summary>
        /// The message hangs from the upper part of the frame, the buy button below it, and the X
        /// button in the frame's top right corner; the buttons are just in front of the frame.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                // With true, each child first reapplies its own defaults, and the lines below then
                // override the settings this popup cares about.
                PopupFrameInstance.AssignCustomVariables(true);
                MessageText.AssignCustomVariables(true);
                BuyButton.AssignCustomVariables(true);
                CloseButton.AssignCustomVariables(true);
            }
            MessageText.DisplayText = LocalizationManager.Translate("T_BuyThisGame");
            MessageText.HorizontalAlignment = HorizontalAlignment.Center;
            MessageText.TextInstanceVerticalAlignment = VerticalAlignment.Top;
            // Text wider than 380 units wraps onto further lines downward from Y 150, because it
            // is top-aligned.
            MessageText.TextInstanceMaxWidth = 380f;
            MessageText.TextInstanceMaxWidthBehavior = MaxWidthBehavior.Wrap;
            MessageText.RelativeY = 150f;
            MessageText.RelativeZ = 0.1f;
            BuyButton.DisplayText = LocalizationManager.Translate("T_Buy");
            BuyButton.RelativeY = -140f;
            BuyButton.RelativeZ = 0.1f;
            // This puts the X 200 units right of and 210 units above the popup's centre.
            CloseButton.RelativeX = 200f;
            CloseButton.RelativeY = 210f;
            CloseButton.RelativeZ = 0.1f;
            CloseButton.CurrentState = GenericButton.VariableState.XButton;
            // This raises AfterVisibleSet, so every layout pass also resets the buy button.
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are updated first so that absolute positions are current before the
            // engine stops updating them.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            PopupFrameInstance.ConvertToManuallyUpdated();
            MessageText.ConvertToManuallyUpdated();
            BuyButton.ConvertToManuallyUpdated();
            CloseButton.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // The static name is overwritten on every call, including calls for a manager that has
            // already loaded.
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // The global content manager never gets an unload method, and a manager that
                    // is already registered is not registered twice.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuyThisGamePopupStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            // These children's loads run on every call, not only the first time a manager is seen.
            PopupFrame.LoadStaticContent(contentManagerName);
            TextJupiterCrash.LoadStaticContent(contentManagerName);
            ScrollButton.LoadStaticContent(contentManagerName);
            GenericButton.LoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // Called by a content manager when it unloads; this removes the first entry of
                // each list, if there is one.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        private void AttachIfUnparented(PositionedObject child)
        {
            if (child.Parent == null)
            {
                // Copying the absolute position into the relative one and attaching without
                // changing the relative values keeps the child where it is on screen, now as an
                // offset from the popup.
                child.CopyAbsoluteToRelative();
                child.AttachTo(this, false);
            }
        }

        /// <summary>
        /// Google Play shows its own purchase dialog; a completed purchase is recorded by
        /// Activity1, after which the levels can be played.
        /// </summary>
        private void OnBuyButtonClickNoSlide(IWindow callingWindow)
        {
            Activity1.PurchaseCampaignStatic();
        }

        private void OnCloseButtonClickNoSlide(IWindow callingWindow)
        {
            // Because this is a Visible assignment, closing the popup also resets the buy button
            // through AfterVisibleSet.
            Visible = false;
        }

        /// <summary>
        /// Showing or hiding the popup curls the buy button up again.
        /// </summary>
        private void OnAfterVisibleSet(object sender, EventArgs e)
        {
            BuyButton.ResetButton();
        }

        #endregion
    }
}
