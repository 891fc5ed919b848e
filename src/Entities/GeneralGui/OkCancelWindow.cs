/*
 * Builds a dialog from a background sprite, a wrapped message text and two scroll buttons, all
 * attached to this object and always loaded through the global content manager. Construction
 * creates the children, and PostInitialize attaches them and routes each button's Click to this
 * window's own event. AddToManagers puts every part on one layer and then lays them out with
 * AssignCustomVariables, which also resets the window to OKCancel with an empty message and the
 * background shown. CurrentState places the buttons and CurrentBackgroundStateState shows or hides
 * the frame; the lifecycle calls pass on to each child.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using NewBaron.Entities.GeneralGui.Texts;
using Microsoft.Xna.Framework.Graphics;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// A message on a frame with an OK and a Cancel button, or OK alone (ConfirmOnly). The
    /// buttons' clicks come out as OkButtonInstanceClick and CancelButtonInstanceClick; the
    /// window does not hide itself, its screen does.
    /// </summary>
    public class OkCancelWindow : PositionedObject, IDestroyable, IVisible
    {
        /// <summary>
        /// OKCancel shows both buttons 110 units either side of the centre; ConfirmOnly hides
        /// Cancel and centres OK.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            OKCancel,
            ConfirmOnly
        }

        /// <summary>
        /// Whether the frame behind the message and buttons shows.
        /// </summary>
        public enum BackgroundState
        {
            Uninitialized = 0,
            Unknown = 1,
            Visible,
            Invisible
        }

        private Sprite BackgroundSprite;
        private TextJupiterCrash Message;
        private ScrollButton OkButtonInstance;
        private ScrollButton CancelButtonInstance;

        /// <summary>
        /// The frame is loaded once through the global manager in LoadStaticContent and shared by
        /// every window; PostInitialize gives it to the background.
        /// </summary>
        protected static Texture2D OkCancelWindowFrame;

        protected Layer LayerProvidedByContainer = null;
        protected bool mVisible = true;
        /// <summary>
        /// Both are stored as ints and read back through the state properties; a new window holds 0
        /// in each and reads Uninitialized until AssignCustomVariables runs.
        /// </summary>
        protected int mCurrentState;
        protected int mCurrentBackgroundStateState;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Listeners receive the clicked button as callingWindow.
        /// </summary>
        public event WindowEvent OkButtonInstanceClick;
        /// <summary>
        /// This is raised with the Cancel button as callingWindow, through
        /// OnCancelButtonInstanceClickTunnel.
        /// </summary>
        public event WindowEvent CancelButtonInstanceClick;

        public VariableState CurrentState
        {
            get
            {
                if (Enum.IsDefined(typeof(VariableState), mCurrentState))
                {
                    return (VariableState)mCurrentState;
                }
                else
                {
                    return VariableState.Unknown;
                }
            }
            set
            {
                // Uninitialized and Unknown store the value and move nothing. ConfirmOnly leaves
                // Cancel hidden at its last X; switching back to OKCancel shows it and sets both X
                // values again.
                mCurrentState = (int)value;
                switch (CurrentState)
                {
                    case VariableState.OKCancel:
                        CancelButtonInstanceVisible = true;
                        OkButtonInstanceX = -110f;
                        // Cancel is set through RelativeX directly, which holds once
                        // PostInitialize has attached it. OK goes through OkButtonInstanceX, which
                        // chooses X or RelativeX by its parent.
                        CancelButtonInstance.RelativeX = 110f;
                        break;
                    case VariableState.ConfirmOnly:
                        CancelButtonInstanceVisible = false;
                        OkButtonInstanceX = 0f;
                        break;
                }
            }
        }

        public BackgroundState CurrentBackgroundStateState
        {
            get
            {
                if (Enum.IsDefined(typeof(BackgroundState), mCurrentBackgroundStateState))
                {
                    return (BackgroundState)mCurrentBackgroundStateState;
                }
                else
                {
                    return BackgroundState.Unknown;
                }
            }
            set
            {
                mCurrentBackgroundStateState = (int)value;
                // Only the sprite's Visible changes, and the message and buttons stay as they are;
                // Unknown and Uninitialized leave the sprite alone.
                switch (CurrentBackgroundStateState)
                {
                    case BackgroundState.Visible:
                        BackgroundSprite.Visible = true;
                        break;
                    case BackgroundState.Invisible:
                        BackgroundSprite.Visible = false;
                        break;
                }
            }
        }

        public string MessageDisplayText
        {
            get
            {
                return Message.DisplayText;
            }
            set
            {
                Message.DisplayText = value;
            }
        }

        public string OkButtonInstanceDisplayText
        {
            get
            {
                return OkButtonInstance.DisplayText;
            }
            set
            {
                OkButtonInstance.DisplayText = value;
            }
        }

        /// <summary>
        /// An attached button is placed by its offset from the window, a free one by its world X.
        /// For example, after PostInitialize, setting -110 puts OK 110 units left of the window's
        /// centre.
        /// </summary>
        public float OkButtonInstanceX
        {
            get
            {
                if (OkButtonInstance.Parent == null)
                {
                    return OkButtonInstance.X;
                }
                else
                {
                    return OkButtonInstance.RelativeX;
                }
            }
            set
            {
                if (OkButtonInstance.Parent == null)
                {
                    OkButtonInstance.X = value;
                }
                else
                {
                    OkButtonInstance.RelativeX = value;
                }
            }
        }

        public bool CancelButtonInstanceVisible
        {
            get
            {
                return CancelButtonInstance.Visible;
            }
            set
            {
                CancelButtonInstance.Visible = value;
            }
        }

        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                mVisible = value;
            }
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

        /// <summary>
        /// The argument is not read; the static name is set to the global content manager, so the
        /// window and its children load through it.
        /// </summary>
        public OkCancelWindow(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            BackgroundSprite = new Sprite();
            BackgroundSprite.Name = "BackgroundSprite";
            Message = new TextJupiterCrash(ContentManagerName, false);
            Message.Name = "Message";
            OkButtonInstance = new ScrollButton(ContentManagerName, false);
            OkButtonInstance.Name = "OkButtonInstance";
            CancelButtonInstance = new ScrollButton(ContentManagerName, false);
            CancelButtonInstance.Name = "CancelButtonInstance";

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// The children join the window's layer before the layout is applied, and CustomInitialize
        /// runs last.
        /// </summary>
        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(BackgroundSprite, LayerProvidedByContainer);
            Message.AddToManagers(LayerProvidedByContainer);
            OkButtonInstance.AddToManagers(LayerProvidedByContainer);
            CancelButtonInstance.AddToManagers(LayerProvidedByContainer);
            // This resets CurrentState to OKCancel and clears the message, so a caller who wants
            // ConfirmOnly or a message sets them after AddToManagers.
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        public virtual void Activity()
        {
            Message.Activity();
            OkButtonInstance.Activity();
            CancelButtonInstance.Activity();
            CustomActivity();
        }

        public virtual void Destroy()
        {
            // Each child is destroyed and then detached, so none stays attached to this window.
            SpriteManager.RemovePositionedObject(this);
            if (BackgroundSprite != null)
            {
                SpriteManager.RemoveSprite(BackgroundSprite);
            }
            if (Message != null)
            {
                Message.Destroy();
                Message.Detach();
            }
            if (OkButtonInstance != null)
            {
                OkButtonInstance.Destroy();
                OkButtonInstance.Detach();
            }
            if (CancelButtonInstance != null)
            {
                CancelButtonInstance.Destroy();
                CancelButtonInstance.Detach();
            }
            CustomDestroy();
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // These tunnels turn a button click into this window's event, and they are subscribed
            // once for each call of PostInitialize.
            OkButtonInstance.Click += OnOkButtonInstanceClickTunnel;
            CancelButtonInstance.Click += OnCancelButtonInstanceClickTunnel;
            AttachIfUnparented(BackgroundSprite);
            // The texture field must already be filled, which is why InitializeEntity calls
            // LoadStaticContent before PostInitialize.
            BackgroundSprite.Texture = OkCancelWindowFrame;
            AttachIfUnparented(Message);
            AttachIfUnparented(OkButtonInstance);
            AttachIfUnparented(CancelButtonInstance);
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// CopyAbsoluteToRelative before AttachTo keeps the child where it is.
        /// </summary>
        private void AttachIfUnparented(PositionedObject child)
        {
            if (child.Parent == null)
            {
                child.CopyAbsoluteToRelative();
                child.AttachTo(this, false);
            }
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            if (BackgroundSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(BackgroundSprite);
            }
            Message.RemoveFromManagers();
            OkButtonInstance.RemoveFromManagers();
            CancelButtonInstance.RemoveFromManagers();
        }

        /// <summary>
        /// A 500 by 260 frame with the message in its upper half, wrapped to the frame, and OK and
        /// Cancel side by side below it. Shown.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                Message.AssignCustomVariables(true);
                OkButtonInstance.AssignCustomVariables(true);
                CancelButtonInstance.AssignCustomVariables(true);
            }
            // Scales are half sizes. The message sits 50 above the centre and the buttons 70 below
            // it, both inside the half-height of 130. The 440 wrap width leaves 30 units on each
            // side. A Z of -0.1 for the background and 0.1 for the children puts the frame behind
            // them.
            BackgroundSprite.ScaleX = 250f;
            BackgroundSprite.ScaleY = 130f;
            BackgroundSprite.RelativeZ = -0.1f;
            Message.CurrentState = TextJupiterCrash.VariableState.PineGreen;
            Message.RelativeX = 0f;
            Message.RelativeY = 50f;
            Message.RelativeZ = 0.1f;
            Message.HorizontalAlignment = HorizontalAlignment.Center;
            Message.TextInstanceMaxWidth = 440f;
            Message.TextInstanceMaxWidthBehavior = MaxWidthBehavior.Wrap;
            MessageDisplayText = "";
            OkButtonInstance.RelativeY = -70f;
            OkButtonInstance.RelativeZ = 0.1f;
            OkButtonInstanceDisplayText = LocalizationManager.Translate("T_Ok");
            CancelButtonInstance.RelativeY = -70f;
            CancelButtonInstance.RelativeZ = 0.1f;
            CancelButtonInstance.DisplayText = LocalizationManager.Translate("T_Cancel");
            // The state is set after the buttons' Y, so both X positions and Cancel's visibility
            // come from it.
            CurrentState = VariableState.OKCancel;
            CurrentBackgroundStateState = BackgroundState.Visible;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(BackgroundSprite);
            Message.ConvertToManuallyUpdated();
            OkButtonInstance.ConvertToManuallyUpdated();
            CancelButtonInstance.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// The name must not be empty; content always goes to the global content manager.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // The check reads the caller's name before it is replaced, so null or empty still
            // throws. Because the name is then always global, the unload hook is never registered,
            // and the once-only block runs a single time, loading the frame once. The children's
            // static loading runs on every call.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("OkCancelWindowStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                OkCancelWindowFrame = FlatRedBallServices.Load<Texture2D>(@"content/entities/generalgui/okcancelwindow/okcancelwindowframe.png", ContentManagerName);
            }
            TextJupiterCrash.LoadStaticContent(contentManagerName);
            ScrollButton.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
        }

        public virtual void SetToIgnorePausing()
        {
            // The window and its background sprite are exempted here; each child exempts its own
            // parts.
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(BackgroundSprite);
            Message.SetToIgnorePausing();
            OkButtonInstance.SetToIgnorePausing();
            CancelButtonInstance.SetToIgnorePausing();
        }

        /// <summary>
        /// Shifts the message and buttons a quarter unit down and left, as the game screen does
        /// with its other windows on Android. The shifts add up on every call.
        /// </summary>
        public void PerformAndroidGameScreenAdjustments()
        {
            // Call this after AddToManagers: AssignCustomVariables puts these offsets back to
            // their base values, and setting CurrentState resets the buttons' X.
            Message.RelativeX -= 0.25f;
            Message.RelativeY -= 0.25f;
            OkButtonInstance.RelativeX -= 0.25f;
            OkButtonInstance.RelativeY -= 0.25f;
            CancelButtonInstance.RelativeX -= 0.25f;
            CancelButtonInstance.RelativeY -= 0.25f;
        }

        private void OnOkButtonInstanceClickTunnel(IWindow callingWindow)
        {
            // This passes the clicked button on as callingWindow rather than this window.
            if (this.OkButtonInstanceClick != null)
            {
                OkButtonInstanceClick(callingWindow);
            }
        }

        private void OnCancelButtonInstanceClickTunnel(IWindow callingWindow)
        {
            if (this.CancelButtonInstanceClick != null)
            {
                CancelButtonInstanceClick(callingWindow);
            }
        }

        /// <summary>
        /// CustomInitialize runs at the end of AddToManagers, and the three below run at the end of
        /// Activity, Destroy and LoadStaticContent; code placed in them runs at those points.
        /// </summary>
        private void CustomInitialize()
        {
        }

        private void CustomActivity()
        {
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }
    }
}
