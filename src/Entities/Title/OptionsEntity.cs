/*
 * Builds and runs an options popup with On/Off button pairs for sounds, music and vibration plus
 * an OK button, and keeps those buttons in step with the engine's audio and vibration state and
 * the player profile's settings. Construction loads shared static content and creates every child.
 * PostInitialize then wires click handlers, attaches the children to this entity and lays them out
 * by offset. AddToManagers registers everything, reapplies the layout through
 * AssignCustomVariables and last of all reads engine state into the buttons. Each click first runs
 * an internal handler that writes the profile's RuntimeSettings, applies them and refreshes the
 * buttons, then a tunnel method re-raises the click through a public event; lifecycle calls fan
 * out to every child, and Destroy also hands a pooled instance back to OptionsEntityFactory.
 */
using System;
using Color = Microsoft.Xna.Framework.Color;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;
using FlatRedBall.Graphics;
using NewBaron.Entities.GeneralGui;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Audio;
using FlatRedBall.PlatformServices;
using FlatRedBall.Performance;
using FlatRedBall.Localization;
using NewBaron.Factories;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using Microsoft.Xna.Framework.Media;
using NewBaron.DataTypes;

namespace NewBaron.Entities.Title
{
	/// <summary>
	/// A pooled, positioned container whose children are attached to it, so moving this entity
	/// moves the whole popup and its Visible flag feeds their AbsoluteVisible checks.
	/// </summary>
	public class OptionsEntity : PositionedObject, IDestroyable, IPoolable, IVisible
	{
        /// <summary>
        /// Child parts are created in InitializeEntity and never reassigned, so every lifecycle
        /// method can call through them in the same fixed order without further null checks;
        /// Destroy alone checks for null.
        /// </summary>
        private PopupFrame PopupFrameInstance;
        private OptionsButton SoundsOnButton;
        private OptionsButton SoundsOffButton;
        private OptionsButton MusicOnButton;
        private OptionsButton MusicOffButton;
        private OptionsButton VibrationOnButton;
        private OptionsButton VibrationOffButton;
        private TextJupiterCrash SoundsText;
        private TextJupiterCrash MusicText;
        private TextJupiterCrash VibrationText;
        private ScrollButton OkButton;
        private TextJupiterCrash OptionsTitle;

        /// <summary>
        /// Layer last handed in by AddToManagers, ReAddToManagers or MoveToLayer; null means no
        /// specific layer.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        /// <summary>
        /// Set by Pause.
        /// </summary>
        protected bool mIsPaused;
        protected bool mVisible = true;

        /// <summary>
        /// Guards mRegisteredUnloads; the lists are static, so they are shared by every instance
        /// and every thread that loads content.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of content managers LoadStaticContent has already recorded, so its registration
        /// block runs once per name.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

		// This is made static so that static lazy-loaded content can access it.
		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Passes straight through to the OK button, so the popup can be shown without it;
		/// AssignCustomVariables sets it back to true.
		/// </summary>
		public bool OkButtonVisible
		{
			get { return this.OkButton.Visible; }
			set
			{
				this.OkButton.Visible = value;
            }
		}

        /// <summary>
        /// Public click events, raised by the tunnel methods after the entity's own handler has
        /// already applied the setting.
        /// </summary>
        public event WindowEvent MusicOnButtonClickNoSlide;
        public event WindowEvent MusicOffButtonClickNoSlide;
        public event WindowEvent SoundsOnButtonClickNoSlide;
        public event WindowEvent SoundsOffButtonClickNoSlide;
        public event WindowEvent VibrationOnButtonClickNoSlide;
        public event WindowEvent VibrationOffButtonClickNoSlide;
        public event WindowEvent OkClick;

        /// <summary>
        /// Pool bookkeeping; Used is checked in Destroy to decide whether to hand the instance back
        /// to the factory.
        /// </summary>
        public int Index { get; set; }
        public bool Used { get; set; }

        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;

        /// <summary>
        /// Every assignment raises both events even when the value does not change; AfterVisibleSet
        /// is what resets the OK button through OnAfterVisibleSet.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                mVisible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }

        public bool IgnoresParentVisibility { get; set; }

        /// <summary>
        /// True only when this entity is visible and either it has no parent, it ignores the
        /// parent, the parent is not IVisible, or the parent is itself absolutely visible, so an
        /// invisible IVisible ancestor anywhere up the chain hides it.
        /// </summary>
        public bool AbsoluteVisible
        {
            get
            {
                return Visible &&
                    (base.Parent == null || IgnoresParentVisibility || !(base.Parent is IVisible) || (base.Parent as IVisible).AbsoluteVisible);
            }
        }

        /// <summary>
        /// Exposes the parent only when it implements IVisible, returning null otherwise, so
        /// callers walking the visibility chain stop at non-visual parents.
        /// </summary>
        IVisible IVisible.Parent
        {
            get
            {
                if (base.Parent != null && base.Parent is IVisible)
                {
                    return base.Parent as IVisible;
                }
                return null;
            }
        }

        /// <summary>
        /// Uses the current screen's content manager name and adds itself to the managers straight
        /// away.
        /// </summary>
        public OptionsEntity()
            : this(ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public OptionsEntity(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        /// <summary>
        /// Whatever name is passed, the static ContentManagerName is set to the global content
        /// manager, so the children below are all created against that manager.
        /// </summary>
        public OptionsEntity(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }

        /// <summary>
        /// Children are built with addToManagers false so nothing is registered until
        /// AddToManagers, which must follow PostInitialize because the handlers and attachments set
        /// up there are expected to be in place.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            PopupFrameInstance = new PopupFrame(ContentManagerName, false);
            PopupFrameInstance.Name = "PopupFrameInstance";
            SoundsOnButton = new OptionsButton(ContentManagerName, false);
            SoundsOnButton.Name = "SoundsOnButton";
            SoundsOffButton = new OptionsButton(ContentManagerName, false);
            SoundsOffButton.Name = "SoundsOffButton";
            MusicOnButton = new OptionsButton(ContentManagerName, false);
            MusicOnButton.Name = "MusicOnButton";
            MusicOffButton = new OptionsButton(ContentManagerName, false);
            MusicOffButton.Name = "MusicOffButton";
            VibrationOnButton = new OptionsButton(ContentManagerName, false);
            VibrationOnButton.Name = "VibrationOnButton";
            VibrationOffButton = new OptionsButton(ContentManagerName, false);
            VibrationOffButton.Name = "VibrationOffButton";
            SoundsText = new TextJupiterCrash(ContentManagerName, false);
            SoundsText.Name = "SoundsText";
            MusicText = new TextJupiterCrash(ContentManagerName, false);
            MusicText.Name = "MusicText";
            VibrationText = new TextJupiterCrash(ContentManagerName, false);
            VibrationText.Name = "VibrationText";
            OkButton = new ScrollButton(ContentManagerName, false);
            OkButton.Name = "OkButton";
            OptionsTitle = new TextJupiterCrash(ContentManagerName, false);
            OptionsTitle.Name = "OptionsTitle";

            // Runs before AddToManagers so click handlers, parenting and the default layout exist
            // before anything becomes active.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Puts an existing instance back into the managers without rerunning AssignCustomVariables
        /// or CustomInitialize, so layout and button states stay as they were.
        /// </summary>
        public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            PopupFrameInstance.ReAddToManagers(LayerProvidedByContainer);
            SoundsOnButton.ReAddToManagers(LayerProvidedByContainer);
            SoundsOffButton.ReAddToManagers(LayerProvidedByContainer);
            MusicOnButton.ReAddToManagers(LayerProvidedByContainer);
            MusicOffButton.ReAddToManagers(LayerProvidedByContainer);
            VibrationOnButton.ReAddToManagers(LayerProvidedByContainer);
            VibrationOffButton.ReAddToManagers(LayerProvidedByContainer);
            SoundsText.ReAddToManagers(LayerProvidedByContainer);
            MusicText.ReAddToManagers(LayerProvidedByContainer);
            VibrationText.ReAddToManagers(LayerProvidedByContainer);
            OkButton.ReAddToManagers(LayerProvidedByContainer);
            OptionsTitle.ReAddToManagers(LayerProvidedByContainer);
        }

        /// <summary>
        /// Order matters: children are registered first, then AddToManagersBottomUp resets layout
        /// and default button states, and CustomInitialize runs last so the engine's real settings
        /// overwrite those defaults.
        /// </summary>
        public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            PopupFrameInstance.AddToManagers(LayerProvidedByContainer);
            SoundsOnButton.AddToManagers(LayerProvidedByContainer);
            SoundsOffButton.AddToManagers(LayerProvidedByContainer);
            MusicOnButton.AddToManagers(LayerProvidedByContainer);
            MusicOffButton.AddToManagers(LayerProvidedByContainer);
            VibrationOnButton.AddToManagers(LayerProvidedByContainer);
            VibrationOffButton.AddToManagers(LayerProvidedByContainer);
            SoundsText.AddToManagers(LayerProvidedByContainer);
            MusicText.AddToManagers(LayerProvidedByContainer);
            VibrationText.AddToManagers(LayerProvidedByContainer);
            OkButton.AddToManagers(LayerProvidedByContainer);
            OptionsTitle.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        /// <summary>
        /// Per-frame update; children update before CustomActivity.
        /// </summary>
        public virtual void Activity()
        {
            PopupFrameInstance.Activity();
            SoundsOnButton.Activity();
            SoundsOffButton.Activity();
            MusicOnButton.Activity();
            MusicOffButton.Activity();
            VibrationOnButton.Activity();
            VibrationOffButton.Activity();
            SoundsText.Activity();
            MusicText.Activity();
            VibrationText.Activity();
            OkButton.Activity();
            OptionsTitle.Activity();
            CustomActivity();
        }

        /// <summary>
        /// This entity leaves the SpriteManager first; if it came from the pool, MakeUnused marks
        /// it free again before the children are torn down.
        /// </summary>
        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (Used)
            {
                OptionsEntityFactory.MakeUnused(this, false);
            }

            // Each child is destroyed and then detached from this entity, and null checks let
            // Destroy run even if construction stopped part way.
            if (PopupFrameInstance != null)
            {
                PopupFrameInstance.Destroy();
                PopupFrameInstance.Detach();
            }
            if (SoundsOnButton != null)
            {
                SoundsOnButton.Destroy();
                SoundsOnButton.Detach();
            }
            if (SoundsOffButton != null)
            {
                SoundsOffButton.Destroy();
                SoundsOffButton.Detach();
            }
            if (MusicOnButton != null)
            {
                MusicOnButton.Destroy();
                MusicOnButton.Detach();
            }
            if (MusicOffButton != null)
            {
                MusicOffButton.Destroy();
                MusicOffButton.Detach();
            }
            if (VibrationOnButton != null)
            {
                VibrationOnButton.Destroy();
                VibrationOnButton.Detach();
            }
            if (VibrationOffButton != null)
            {
                VibrationOffButton.Destroy();
                VibrationOffButton.Detach();
            }
            if (SoundsText != null)
            {
                SoundsText.Destroy();
                SoundsText.Detach();
            }
            if (MusicText != null)
            {
                MusicText.Destroy();
                MusicText.Detach();
            }
            if (VibrationText != null)
            {
                VibrationText.Destroy();
                VibrationText.Detach();
            }
            if (OkButton != null)
            {
                OkButton.Destroy();
                OkButton.Detach();
            }
            if (OptionsTitle != null)
            {
                OptionsTitle.Destroy();
                OptionsTitle.Detach();
            }

            CustomDestroy();
        }

        /// <summary>
        /// Only children without a parent are adopted, and CopyAbsoluteToRelative first means the
        /// child's current absolute position becomes its offset from this entity; attaching with
        /// false keeps those relative values.
        /// </summary>
        private void AttachIfUnparented(PositionedObject child)
        {
            if (child.Parent == null)
            {
                child.CopyAbsoluteToRelative();
                child.AttachTo(this, false);
            }
        }

        /// <summary>
        /// Writes an absolute coordinate for unparented objects and a relative one for attached
        /// ones; after AttachIfUnparented the children are attached, so the layout numbers are
        /// offsets from this entity, e.g. SoundsOnButton at X 35 with the entity at X 100 lands at
        /// absolute X 135.
        /// </summary>
        private static void SetX(PositionedObject target, float value)
        {
            if (target.Parent == null)
            {
                target.X = value;
            }
            else
            {
                target.RelativeX = value;
            }
        }

        private static void SetY(PositionedObject target, float value)
        {
            if (target.Parent == null)
            {
                target.Y = value;
            }
            else
            {
                target.RelativeY = value;
            }
        }

        private static void SetZ(PositionedObject target, float value)
        {
            if (target.Parent == null)
            {
                target.Z = value;
            }
            else
            {
                target.RelativeZ = value;
            }
        }

        /// <summary>
        /// Handlers are wired here and the default layout is applied once; AssignCustomVariables
        /// repeats the same values later, so a layout change has to be made in both places.
        /// </summary>
        public virtual void PostInitialize()
        {
            // The global flag is saved and forced on so that setting children visible during setup
            // does not add shapes to the ShapeManager; it is restored at the end so the change
            // does not outlast this method.
            bool oldSuppressAdding = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;

            // Each button gets two handlers, and multicast handlers run in the order added, so the
            // internal one always updates the settings before the tunnel notifies outside
            // subscribers.
            MusicOnButton.ClickNoSlide += OnMusicOnButtonClickNoSlide;
            MusicOnButton.ClickNoSlide += OnMusicOnButtonClickNoSlideTunnel;
            MusicOffButton.ClickNoSlide += OnMusicOffButtonClickNoSlide;
            MusicOffButton.ClickNoSlide += OnMusicOffButtonClickNoSlideTunnel;
            SoundsOnButton.ClickNoSlide += OnSoundsOnButtonClickNoSlide;
            SoundsOnButton.ClickNoSlide += OnSoundsOnButtonClickNoSlideTunnel;
            SoundsOffButton.ClickNoSlide += OnSoundsOffButtonClickNoSlide;
            SoundsOffButton.ClickNoSlide += OnSoundsOffButtonClickNoSlideTunnel;
            VibrationOnButton.ClickNoSlide += OnVibrationOnButtonClickNoSlide;
            VibrationOnButton.ClickNoSlide += OnVibrationOnButtonClickNoSlideTunnel;
            VibrationOffButton.ClickNoSlide += OnVibrationOffButtonClickNoSlide;
            VibrationOffButton.ClickNoSlide += OnVibrationOffButtonClickNoSlideTunnel;
            OkButton.ClickNoSlide += OnOkClick;
            OkButton.ClickNoSlide += OnOkClickTunnel;
            // Registered before AddToManagers, so the Visible = true in AssignCustomVariables
            // already resets the OK button.
            AfterVisibleSet += OnAfterVisibleSet;

            AttachIfUnparented(PopupFrameInstance);

            // Rows sit at Y 12, -45 and -104 (about 57 to 59 units apart); On buttons use X 35,
            // Off buttons X 108, and labels X -145.
            AttachIfUnparented(SoundsOnButton);
            SoundsOnButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_On");
            SetX(SoundsOnButton, 35f);
            SetY(SoundsOnButton, 12f);
            SetZ(SoundsOnButton, 0.1f);
            // These starting states are placeholders: CustomInitialize replaces them with the
            // engine's actual settings once the entity is added to the managers.
            SoundsOnButton.CurrentState = OptionsButton.VariableState.Enabled;

            AttachIfUnparented(SoundsOffButton);
            SoundsOffButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_Off");
            SetX(SoundsOffButton, 108f);
            SetY(SoundsOffButton, 12f);
            SetZ(SoundsOffButton, 0.1f);
            SoundsOffButton.CurrentState = OptionsButton.VariableState.Disabled;

            AttachIfUnparented(MusicOnButton);
            MusicOnButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_On");
            SetX(MusicOnButton, 35f);
            SetY(MusicOnButton, -45f);
            SetZ(MusicOnButton, 0.1f);
            MusicOnButton.CurrentState = OptionsButton.VariableState.Disabled;

            AttachIfUnparented(MusicOffButton);
            MusicOffButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_Off");
            SetX(MusicOffButton, 108f);
            SetY(MusicOffButton, -45f);
            SetZ(MusicOffButton, 0.1f);
            MusicOffButton.CurrentState = OptionsButton.VariableState.Enabled;

            AttachIfUnparented(VibrationOnButton);
            VibrationOnButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_On");
            SetX(VibrationOnButton, 35f);
            SetY(VibrationOnButton, -104f);
            SetZ(VibrationOnButton, 0.1f);
            VibrationOnButton.CurrentState = OptionsButton.VariableState.Disabled;

            AttachIfUnparented(VibrationOffButton);
            VibrationOffButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_Off");
            SetX(VibrationOffButton, 108f);
            SetY(VibrationOffButton, -104f);
            SetZ(VibrationOffButton, 0.1f);
            VibrationOffButton.CurrentState = OptionsButton.VariableState.Enabled;

            AttachIfUnparented(SoundsText);
            SetX(SoundsText, -145f);
            SetY(SoundsText, 12f);
            SetZ(SoundsText, 1f);
            SoundsText.DisplayText = LocalizationManager.Translate("T_Sounds");
            // Labels wider than 150 units are cut off rather than wrapped, so a long translation
            // cannot run into the buttons.
            SoundsText.TextInstanceMaxWidth = 150f;
            SoundsText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;

            AttachIfUnparented(MusicText);
            SetX(MusicText, -145f);
            SetY(MusicText, -45f);
            SetZ(MusicText, 1f);
            MusicText.DisplayText = LocalizationManager.Translate("T_Music");
            MusicText.TextInstanceMaxWidth = 150f;
            MusicText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;

            AttachIfUnparented(VibrationText);
            SetX(VibrationText, -145f);
            SetY(VibrationText, -104f);
            SetZ(VibrationText, 1f);
            VibrationText.DisplayText = LocalizationManager.Translate("T_Vibration");
            VibrationText.TextInstanceMaxWidth = 150f;
            VibrationText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;

            // Only Y and Z are set, so the OK button keeps whatever X offset it had when it was
            // attached.
            AttachIfUnparented(OkButton);
            OkButton.DisplayText = LocalizationManager.Translate("T_Ok");
            SetY(OkButton, -195f);
            SetZ(OkButton, 0.1f);

            AttachIfUnparented(OptionsTitle);
            OptionsTitle.Visible = true;
            SetX(OptionsTitle, 0f);
            SetY(OptionsTitle, 75f);
            SetZ(OptionsTitle, 1f);
            OptionsTitle.DisplayText = LocalizationManager.Translate("T_Options");
            // Centred on X 0, the title stays horizontally centred over the popup whatever the
            // length of the translated text.
            OptionsTitle.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;

            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldSuppressAdding;
        }

        /// <summary>
        /// Only reapplies variables on this entity; children keep their own values because false is
        /// passed.
        /// </summary>
        public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        /// <summary>
        /// This entity is switched to manual updating instead of being removed from the
        /// SpriteManager, while the children are removed through their own RemoveFromManagers.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            PopupFrameInstance.RemoveFromManagers();
            SoundsOnButton.RemoveFromManagers();
            SoundsOffButton.RemoveFromManagers();
            MusicOnButton.RemoveFromManagers();
            MusicOffButton.RemoveFromManagers();
            VibrationOnButton.RemoveFromManagers();
            VibrationOffButton.RemoveFromManagers();
            SoundsText.RemoveFromManagers();
            MusicText.RemoveFromManagers();
            VibrationText.RemoveFromManagers();
            OkButton.RemoveFromManagers();
            OptionsTitle.RemoveFromManagers();
        }

        /// <summary>
        /// With true, each child first resets its own variables; then this entity restores
        /// translated text, offsets, default button states and the PineGreen text state, which
        /// PostInitialize does not set.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                PopupFrameInstance.AssignCustomVariables(true);
                SoundsOnButton.AssignCustomVariables(true);
                SoundsOffButton.AssignCustomVariables(true);
                MusicOnButton.AssignCustomVariables(true);
                MusicOffButton.AssignCustomVariables(true);
                VibrationOnButton.AssignCustomVariables(true);
                VibrationOffButton.AssignCustomVariables(true);
                SoundsText.AssignCustomVariables(true);
                MusicText.AssignCustomVariables(true);
                VibrationText.AssignCustomVariables(true);
                OkButton.AssignCustomVariables(true);
                OptionsTitle.AssignCustomVariables(true);
            }

            SoundsOnButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_On");
            SetX(SoundsOnButton, 35f);
            SetY(SoundsOnButton, 12f);
            SetZ(SoundsOnButton, 0.1f);
            SoundsOnButton.CurrentState = OptionsButton.VariableState.Enabled;

            SoundsOffButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_Off");
            SetX(SoundsOffButton, 108f);
            SetY(SoundsOffButton, 12f);
            SetZ(SoundsOffButton, 0.1f);
            SoundsOffButton.CurrentState = OptionsButton.VariableState.Disabled;

            MusicOnButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_On");
            SetX(MusicOnButton, 35f);
            SetY(MusicOnButton, -45f);
            SetZ(MusicOnButton, 0.1f);
            MusicOnButton.CurrentState = OptionsButton.VariableState.Disabled;

            MusicOffButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_Off");
            SetX(MusicOffButton, 108f);
            SetY(MusicOffButton, -45f);
            SetZ(MusicOffButton, 0.1f);
            MusicOffButton.CurrentState = OptionsButton.VariableState.Enabled;

            VibrationOnButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_On");
            SetX(VibrationOnButton, 35f);
            SetY(VibrationOnButton, -104f);
            SetZ(VibrationOnButton, 0.1f);
            VibrationOnButton.CurrentState = OptionsButton.VariableState.Disabled;

            VibrationOffButton.TextJupiterCrashInstanceDisplayText = LocalizationManager.Translate("T_Off");
            SetX(VibrationOffButton, 108f);
            SetY(VibrationOffButton, -104f);
            SetZ(VibrationOffButton, 0.1f);
            VibrationOffButton.CurrentState = OptionsButton.VariableState.Enabled;

            SoundsText.CurrentState = TextJupiterCrash.VariableState.PineGreen;
            SetX(SoundsText, -145f);
            SetY(SoundsText, 12f);
            SetZ(SoundsText, 1f);
            SoundsText.DisplayText = LocalizationManager.Translate("T_Sounds");
            SoundsText.TextInstanceMaxWidth = 150f;
            SoundsText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;

            MusicText.CurrentState = TextJupiterCrash.VariableState.PineGreen;
            SetX(MusicText, -145f);
            SetY(MusicText, -45f);
            SetZ(MusicText, 1f);
            MusicText.DisplayText = LocalizationManager.Translate("T_Music");
            MusicText.TextInstanceMaxWidth = 150f;
            MusicText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;

            VibrationText.CurrentState = TextJupiterCrash.VariableState.PineGreen;
            SetX(VibrationText, -145f);
            SetY(VibrationText, -104f);
            SetZ(VibrationText, 1f);
            VibrationText.DisplayText = LocalizationManager.Translate("T_Vibration");
            VibrationText.TextInstanceMaxWidth = 150f;
            VibrationText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;

            OkButton.DisplayText = LocalizationManager.Translate("T_Ok");
            SetY(OkButton, -195f);
            SetZ(OkButton, 0.1f);

            OptionsTitle.CurrentState = TextJupiterCrash.VariableState.PineGreen;
            OptionsTitle.Visible = true;
            SetX(OptionsTitle, 0f);
            SetY(OptionsTitle, 75f);
            SetZ(OptionsTitle, 1f);
            OptionsTitle.DisplayText = LocalizationManager.Translate("T_Options");
            OptionsTitle.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;

            // Setting Visible raises AfterVisibleSet and so resets the OK button; the entity is
            // also moved back to 0,0 and the OK button shown again, which restores a pooled
            // instance that was changed while in use.
            Visible = true;
            SetX(this, 0f);
            SetY(this, 0f);
            OkButtonVisible = true;
        }

        /// <summary>
        /// Dependencies are forced up to date first so the positions frozen by manual updating are
        /// current.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            PopupFrameInstance.ConvertToManuallyUpdated();
            SoundsOnButton.ConvertToManuallyUpdated();
            SoundsOffButton.ConvertToManuallyUpdated();
            MusicOnButton.ConvertToManuallyUpdated();
            MusicOffButton.ConvertToManuallyUpdated();
            VibrationOnButton.ConvertToManuallyUpdated();
            VibrationOffButton.ConvertToManuallyUpdated();
            SoundsText.ConvertToManuallyUpdated();
            MusicText.ConvertToManuallyUpdated();
            VibrationText.ConvertToManuallyUpdated();
            OkButton.ConvertToManuallyUpdated();
            OptionsTitle.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// Throws ArgumentException on a null or empty name before the name is replaced with the
        /// global manager's, so callers must still pass a real name.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            // Only the first call for a name records it; child static content below is loaded on
            // every call.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("OptionsEntityStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

            // Children's static content loads after this entity's bookkeeping, and
            // CustomLoadStaticContent runs last.
            PopupFrame.LoadStaticContent(contentManagerName);
            OptionsButton.LoadStaticContent(contentManagerName);
            TextJupiterCrash.LoadStaticContent(contentManagerName);
            ScrollButton.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Nothing is held statically, so there is nothing to release.
        /// </summary>
        public static void UnloadStaticContent()
        {
        }

        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }

        /// <summary>
        /// Always returns null; this entity exposes no named files.
        /// </summary>
        public static object GetFile(string memberName)
        {
            return null;
        }

        private object GetMember(string memberName)
        {
            return null;
        }

        /// <summary>
        /// Keeps the base pausing behaviour and also sets the paused flag.
        /// </summary>
        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        /// <summary>
        /// Registers this entity and each child with the InstructionManager so a later pause skips
        /// them.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
            InstructionManager.IgnorePausingFor(this);
            PopupFrameInstance.SetToIgnorePausing();
            SoundsOnButton.SetToIgnorePausing();
            SoundsOffButton.SetToIgnorePausing();
            MusicOnButton.SetToIgnorePausing();
            MusicOffButton.SetToIgnorePausing();
            VibrationOnButton.SetToIgnorePausing();
            VibrationOffButton.SetToIgnorePausing();
            SoundsText.SetToIgnorePausing();
            MusicText.SetToIgnorePausing();
            VibrationText.SetToIgnorePausing();
            OkButton.SetToIgnorePausing();
            OptionsTitle.SetToIgnorePausing();
        }

        /// <summary>
        /// Children move first and the layer is recorded afterwards.
        /// </summary>
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            PopupFrameInstance.MoveToLayer(layerToMoveTo);
            SoundsOnButton.MoveToLayer(layerToMoveTo);
            SoundsOffButton.MoveToLayer(layerToMoveTo);
            MusicOnButton.MoveToLayer(layerToMoveTo);
            MusicOffButton.MoveToLayer(layerToMoveTo);
            VibrationOnButton.MoveToLayer(layerToMoveTo);
            VibrationOffButton.MoveToLayer(layerToMoveTo);
            SoundsText.MoveToLayer(layerToMoveTo);
            MusicText.MoveToLayer(layerToMoveTo);
            VibrationText.MoveToLayer(layerToMoveTo);
            OkButton.MoveToLayer(layerToMoveTo);
            OptionsTitle.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        /// <summary>
        /// Re-raises the child's click through the public event, passing the original button, and
        /// does nothing when no one has subscribed.
        /// </summary>
        private void OnMusicOnButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.MusicOnButtonClickNoSlide != null)
            {
                MusicOnButtonClickNoSlide(callingWindow);
            }
        }

        private void OnMusicOffButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.MusicOffButtonClickNoSlide != null)
            {
                MusicOffButtonClickNoSlide(callingWindow);
            }
        }

        private void OnSoundsOnButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.SoundsOnButtonClickNoSlide != null)
            {
                SoundsOnButtonClickNoSlide(callingWindow);
            }
        }

        private void OnSoundsOffButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.SoundsOffButtonClickNoSlide != null)
            {
                SoundsOffButtonClickNoSlide(callingWindow);
            }
        }

        private void OnVibrationOnButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.VibrationOnButtonClickNoSlide != null)
            {
                VibrationOnButtonClickNoSlide(callingWindow);
            }
        }

        private void OnVibrationOffButtonClickNoSlideTunnel(IWindow callingWindow)
        {
            if (this.VibrationOffButtonClickNoSlide != null)
            {
                VibrationOffButtonClickNoSlide(callingWindow);
            }
        }

        private void OnOkClickTunnel(IWindow callingWindow)
        {
            if (this.OkClick != null)
            {
                OkClick(callingWindow);
            }
        }

        /// <summary>
        /// Runs at the end of AddToManagers, after AssignCustomVariables has put back the default
        /// button states.
        /// </summary>
        private void CustomInitialize()
        {
            UpdateButtonsToEngineState();
        }

        /// <summary>
        /// For each row exactly one button ends up Enabled: the On button when the engine reports
        /// the feature active and the Off button otherwise, read from AudioManager.AreSongsEnabled,
        /// AudioManager.AreSoundEffectsEnabled and VibrateMotor.IsEnabled.
        /// </summary>
        private void UpdateButtonsToEngineState()
        {

            if (AudioManager.AreSongsEnabled)
            {
                MusicOnButton.CurrentState = OptionsButton.VariableState.Enabled;
                MusicOffButton.CurrentState = OptionsButton.VariableState.Disabled;
            }
            else
            {
                MusicOnButton.CurrentState = OptionsButton.VariableState.Disabled;
                MusicOffButton.CurrentState = OptionsButton.VariableState.Enabled;
            }

            if (AudioManager.AreSoundEffectsEnabled)
            {
                SoundsOnButton.CurrentState = OptionsButton.VariableState.Enabled;
                SoundsOffButton.CurrentState = OptionsButton.VariableState.Disabled;
            }
            else
            {
                SoundsOnButton.CurrentState = OptionsButton.VariableState.Disabled;
                SoundsOffButton.CurrentState = OptionsButton.VariableState.Enabled;
            }

            if (VibrateMotor.IsEnabled)
            {
                VibrationOnButton.CurrentState = OptionsButton.VariableState.Enabled;
                VibrationOffButton.CurrentState = OptionsButton.VariableState.Disabled;
            }
            else
            {
                VibrationOnButton.CurrentState = OptionsButton.VariableState.Disabled;
                VibrationOffButton.CurrentState = OptionsButton.VariableState.Enabled;
            }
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

        /// <summary>
        /// Refreshes the buttons from engine state first, then sets the profile's music and
        /// sound-effect flags to true; vibration is left as it is and nothing is saved here.
        /// </summary>
        public void ResetValuesToDefault()
        {
            UpdateButtonsToEngineState();
            RuntimeSettings.MusicOn = true;
            RuntimeSettings.SoundEffectsOn = true;
        }

        /// <summary>
        /// Relative offsets only take effect because the children were attached in PostInitialize;
        /// each call subtracts another 0.25, so repeated calls keep shifting, e.g. SoundsOnButton X
        /// goes 35 to 34.75 after one call.
        /// </summary>
        public void PerformAndroidGameScreenAdjustments()
        {
            this.VibrationOnButton.RelativeX -= 0.25f;
            this.VibrationOnButton.RelativeY -= 0.25f;
            this.VibrationOffButton.RelativeX -= 0.25f;

            this.MusicOnButton.RelativeX -= 0.25f;
            this.MusicOffButton.RelativeX -= 0.25f;

            this.SoundsOnButton.RelativeX -= 0.25f;
            this.SoundsOnButton.RelativeY -= 0.25f;
            this.SoundsOffButton.RelativeX -= 0.25f;

            this.OkButton.RelativeY -= 0.25f;
            this.OkButton.RelativeX -= 0.25f;

            this.SoundsText.RelativeY -= 0.25f;
            this.VibrationText.RelativeY -= 0.25f;
        }

        /// <summary>
        /// Song that music-on plays; it is also filled in when a level song is loaded, so later
        /// clicks reuse it, and music-off stops playback only when it is set.
        /// </summary>
        public Song SongToPlay {get; set;}

        /// <summary>
        /// Read through GlobalData on every access, so it always reflects the current profile
        /// rather than a copy taken at construction.
        /// </summary>
        private RuntimeSettings RuntimeSettings
        {
            get { return GlobalData.ProfileManager.RuntimeSettings; }
        }

        public void SaveRuntimeSettings()
        {
            RuntimeSettings.Save();
        }

        /// <summary>
        /// Acts only when music is currently off in the settings, so repeated clicks while it is on
        /// change nothing.
        /// </summary>
        void OnMusicOnButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (!RuntimeSettings.MusicOn)
            {
                RuntimeSettings.MusicOn = true;
                RuntimeSettings.ApplyToEngine();

                // A set SongToPlay is played with looping; otherwise, only on the game screen, the
                // current level's music file is loaded and played, and a loaded song is cached in
                // SongToPlay for next time.
                if (this.SongToPlay != null)
                {
                    AudioManager.PlaySong(this.SongToPlay, true, false);
                }
                else if (ScreenManager.CurrentScreen is NewBaron.Screens.GameScreen)
                {
                    Song loadedsong = NewBaron.Screens.GameScreen.GetSong( GlobalData.LevelDataManager.CurrentLevel.MusicFile);
                    if (loadedsong != null)
                    {
                        AudioManager.PlaySong(loadedsong, true, true);
                        this.SongToPlay = loadedsong;
                    }
                 
                }

                
                UpdateButtonsToEngineState();
            }
        }

        /// <summary>
        /// The song is stopped before the settings are applied, and only when SongToPlay is set;
        /// the buttons are then refreshed from the engine.
        /// </summary>
        void OnMusicOffButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            RuntimeSettings.MusicOn = false;

            if (this.SongToPlay != null)
            {
                AudioManager.StopSong();
            }

            RuntimeSettings.ApplyToEngine();
            UpdateButtonsToEngineState();
        }

        /// <summary>
        /// Sound-effect and vibration handlers run unconditionally: they write the flag, apply the
        /// settings and refresh the buttons from what the engine now reports.
        /// </summary>
        void OnSoundsOnButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            RuntimeSettings.SoundEffectsOn = true;
            RuntimeSettings.ApplyToEngine();
            UpdateButtonsToEngineState();
        }

        void OnSoundsOffButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            RuntimeSettings.SoundEffectsOn = false;
            RuntimeSettings.ApplyToEngine();
            UpdateButtonsToEngineState();
        }

        void OnVibrationOnButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            RuntimeSettings.VibrationOn = true;
            RuntimeSettings.ApplyToEngine();
            UpdateButtonsToEngineState();
        }

        void OnVibrationOffButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            RuntimeSettings.VibrationOn = false;
            RuntimeSettings.ApplyToEngine();
            UpdateButtonsToEngineState();
        }

        /// <summary>
        /// Saves the profile settings; this runs before OnOkClickTunnel raises OkClick, so
        /// subscribers see the saved state.
        /// </summary>
        void OnOkClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            RuntimeSettings.Save();
        }

        /// <summary>
        /// Runs after every Visible assignment, so showing or hiding the popup puts the OK button
        /// back into its reset state.
        /// </summary>
        void OnAfterVisibleSet(object sender, EventArgs e)
        {
            OkButton.ResetButton();
        }
	}
}
