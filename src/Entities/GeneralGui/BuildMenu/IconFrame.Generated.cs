/*
 * Builds a clickable icon frame out of seven child sprites and a cost display. All of them are
 * attached to the frame and move with it. Its look is driven by five state enums; each state is
 * stored as an int, and each setter writes sprite properties through the pass-through properties.
 * Construction loads shared static content, creates the children, attaches them in PostInitialize,
 * applies SetDefaults, then by default runs AddToManagers. AddToManagers registers the sprites on
 * a layer, registers the frame as a GUI window, reapplies the defaults and runs CustomInitialize.
 * Pause sets a flag that Activity clears; HasCursorOver checks that flag together with visibility
 * and the recorded layer.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using NewBaron.Entities.GameScreen.Hud;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
	/// <summary>
	/// One room of a building: the frame, the unit or ability icon in it, and, in the HUD strip,
	/// the cost and the cooldown shade.
	/// </summary>
	public partial class IconFrame : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IWindow
	{
		#region Enums

		/// <summary>
		/// The look of the frame. Owned and Unavailable are a built and an unbuilt room; the two
		/// Selected states add the selection marker to them.
		/// </summary>
		public enum VariableState
		{
			/// <summary>
			/// Zero is the value of a fresh state field, so a getter reads Uninitialized until a
			/// setter runs; SetDefaults sets Owned during construction.
			/// </summary>
			Uninitialized = 0,
			/// <summary>
			/// Getters return Unknown for any stored int outside the enum. Setting Uninitialized or
			/// Unknown matches no setter case, so the sprites are left as they are.
			/// </summary>
			Unknown = 1,
			Owned = 2,
			Unavailable = 3,
			SelectedOpaque = 4,
			SelectedTransparent = 5,
			LevelSelectIcon = 6
		}

		/// <summary>
		/// SetDefaults never sets this state, so the cost and cooldown sprites keep their own
		/// visibility until a value is assigned.
		/// </summary>
		public enum ContainerType
		{
			Uninitialized = 0,
			Unknown = 1,
			/// <summary>
			/// The only value with an effect. It hides the cost and the cooldown shade, and no case
			/// of this setter shows them again.
			/// </summary>
			InBuildMenu = 2
		}

		/// <summary>
		/// Changes only the frame sprite's alpha. The icon's alpha comes from CurrentState, so the
		/// two settings do not overwrite each other.
		/// </summary>
		public enum EnabledOrDisabled
		{
			Uninitialized = 0,
			Unknown = 1,
			Enabled = 2,
			Disabled = 3
		}

		/// <summary>
		/// The cooldown shade: Initial shows none, Final covers the whole frame. Values between
		/// the two are reached with InterpolateBetween.
		/// </summary>
		public enum ProgressState
		{
			Uninitialized = 0,
			Unknown = 1,
			Initial = 2,
			Final = 3
		}

		/// <summary>
		/// Which kind of picture the icon shows: a creep's animation or an ability's.
		/// </summary>
		public enum CreepOrAbility
		{
			Uninitialized = 0,
			Unknown = 1,
			Creep = 2,
			/// <summary>
			/// Only Ability changes a sprite in the setter. For a creep, UpdateIconSprite assigns
			/// the chains itself.
			/// </summary>
			Ability = 3
		}

		#endregion

		#region Fields

		/// <summary>
		/// Shared by every instance. The constructor and LoadStaticContent both overwrite it with
		/// the global content manager's name.
		/// </summary>
		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Guards mRegisteredUnloads inside LoadStaticContent.
		/// </summary>
		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		/// <summary>
		/// Names of the content managers whose chains are already loaded, so that repeated
		/// construction does not load them again.
		/// </summary>
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// One list for the whole type. SetDefaults hands it to the frame, selection, highlight,
		/// star, question mark and cooldown sprites.
		/// </summary>
		protected static FlatRedBall.Graphics.Animation.AnimationChainList IconFrameAnimationChains;
		protected static FlatRedBall.Graphics.Animation.AnimationChainList AbilityAnimationChains;

		/// <summary>
		/// Kept as an int rather than the enum, so the getter can detect values outside the enum
		/// and report Unknown.
		/// </summary>
		protected int mCurrentState;
		protected int mCurrentContainerTypeState;
		protected int mCurrentEnabledOrDisabledState;
		protected int mCurrentProgressStateState;
		protected int mCurrentCreepOrAbilityState;

		private FlatRedBall.Sprite FrameSprite;
		private FlatRedBall.Sprite IconSprite;
		private FlatRedBall.Sprite SelectionSprite;
		private FlatRedBall.Sprite HighlightSprite;
		private FlatRedBall.Sprite StarSprite;
		private FlatRedBall.Sprite QuestionMarkSprite;
		private FlatRedBall.Sprite CooldownSprite;
		/// <summary>
		/// Created without being added to the managers. This frame registers, moves, removes and
		/// destroys it together with its own sprites.
		/// </summary>
		private NewBaron.Entities.GameScreen.Hud.IconWithNumber CostDisplay;

		/// <summary>
		/// Null means no layer. Set by AddToManagers, ReAddToManagers and MoveToLayer, and read by
		/// HasCursorOver and MoveToLayer.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		protected bool mIsPaused;
		/// <summary>
		/// The setter only stores this flag. It feeds AbsoluteVisible, and through it
		/// HasCursorOver, but it does not touch the child sprites here.
		/// </summary>
		protected bool mVisible = true;

		#endregion

		#region States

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
				mCurrentState = (int)value;
				// The setter switches on the getter, so an out-of-range value becomes Unknown and
				// changes nothing. Owned and SelectedOpaque use the "Owned" chain with a full
				// icon. Unavailable and SelectedTransparent use the "Unavailable" chain with the
				// icon at 0.4. The Selected pair also shows the selection marker.
				switch(CurrentState)
				{
					case VariableState.Owned:
						FrameSpriteCurrentChainName = "Owned";
						IconSpriteAlpha = 1f;
						SelectionSpriteVisible = false;
						break;
					case VariableState.Unavailable:
						FrameSpriteCurrentChainName = "Unavailable";
						IconSpriteAlpha = 0.4f;
						SelectionSpriteVisible = false;
						break;
					case VariableState.SelectedOpaque:
						FrameSpriteCurrentChainName = "Owned";
						IconSpriteAlpha = 1f;
						SelectionSpriteVisible = true;
						break;
					case VariableState.SelectedTransparent:
						FrameSpriteCurrentChainName = "Unavailable";
						IconSpriteAlpha = 0.4f;
						SelectionSpriteVisible = true;
						break;
					case VariableState.LevelSelectIcon:
						FrameSpriteCurrentChainName = "LevelSelect";
						IconSpriteAlpha = 1f;
						SelectionSpriteVisible = false;
						break;
				}
			}
		}

		public ContainerType CurrentContainerTypeState
		{
			get
			{
				if (Enum.IsDefined(typeof(ContainerType), mCurrentContainerTypeState))
				{
					return (ContainerType)mCurrentContainerTypeState;
				}
				else
				{
					return ContainerType.Unknown;
				}
			}
			set
			{
				mCurrentContainerTypeState = (int)value;
				switch(CurrentContainerTypeState)
				{
					case ContainerType.InBuildMenu:
						CostDisplayVisible = false;
						CooldownSpriteVisible = false;
						break;
				}
			}
		}

		public EnabledOrDisabled CurrentEnabledOrDisabledState
		{
			get
			{
				if (Enum.IsDefined(typeof(EnabledOrDisabled), mCurrentEnabledOrDisabledState))
				{
					return (EnabledOrDisabled)mCurrentEnabledOrDisabledState;
				}
				else
				{
					return EnabledOrDisabled.Unknown;
				}
			}
			set
			{
				mCurrentEnabledOrDisabledState = (int)value;
				switch(CurrentEnabledOrDisabledState)
				{
					case EnabledOrDisabled.Enabled:
						FrameSpriteAlpha = 1f;
						break;
					case EnabledOrDisabled.Disabled:
						FrameSpriteAlpha = 0.5f;
						break;
				}
			}
		}

		public ProgressState CurrentProgressStateState
		{
			get
			{
				if (Enum.IsDefined(typeof(ProgressState), mCurrentProgressStateState))
				{
					return (ProgressState)mCurrentProgressStateState;
				}
				else
				{
					return ProgressState.Unknown;
				}
			}
			set
			{
				mCurrentProgressStateState = (int)value;
				// Scale is half the size, so Initial is a zero-height shade at the frame's bottom
				// edge (-24). Final is 48 pixels tall and centred, covering the whole 48-pixel
				// frame.
				switch(CurrentProgressStateState)
				{
					case ProgressState.Initial:
						CooldownSpriteScaleY = 0f;
						CooldownSpriteRelativeY = -24f;
						break;
					case ProgressState.Final:
						CooldownSpriteScaleY = 24f;
						CooldownSpriteRelativeY = 0f;
						break;
				}
			}
		}

		public CreepOrAbility CurrentCreepOrAbilityState
		{
			get
			{
				if (Enum.IsDefined(typeof(CreepOrAbility), mCurrentCreepOrAbilityState))
				{
					return (CreepOrAbility)mCurrentCreepOrAbilityState;
				}
				else
				{
					return CreepOrAbility.Unknown;
				}
			}
			set
			{
				mCurrentCreepOrAbilityState = (int)value;
				// UpdateIconSprite sets this state before it picks a chain name. That order makes
				// the ability's name resolve in AbilityAnimationChains.
				switch(CurrentCreepOrAbilityState)
				{
					case CreepOrAbility.Ability:
						IconSpriteAnimationChains = AbilityAnimationChains;
						break;
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// These properties read and write a child sprite directly, so they work only after
		/// InitializeEntity has created the sprites.
		/// </summary>
		public string FrameSpriteCurrentChainName
		{
			get { return FrameSprite.CurrentChainName; }
			set { FrameSprite.CurrentChainName = value; }
		}
		public float FrameSpriteAlpha
		{
			get { return FrameSprite.Alpha; }
			set { FrameSprite.Alpha = value; }
		}
		public float IconSpriteAlpha
		{
			get { return IconSprite.Alpha; }
			set { IconSprite.Alpha = value; }
		}
		public FlatRedBall.Graphics.Animation.AnimationChainList IconSpriteAnimationChains
		{
			get { return IconSprite.AnimationChains; }
			set { IconSprite.AnimationChains = value; }
		}
		public bool SelectionSpriteVisible
		{
			get { return SelectionSprite.Visible; }
			set { SelectionSprite.Visible = value; }
		}
		public bool StarSpriteVisible
		{
			get { return StarSprite.Visible; }
			set { StarSprite.Visible = value; }
		}
		public bool CooldownSpriteVisible
		{
			get { return CooldownSprite.Visible; }
			set { CooldownSprite.Visible = value; }
		}
		public float CooldownSpriteScaleY
		{
			get { return CooldownSprite.ScaleY; }
			set { CooldownSprite.ScaleY = value; }
		}
		public float CooldownSpriteRelativeY
		{
			get { return CooldownSprite.RelativeY; }
			set { CooldownSprite.RelativeY = value; }
		}
		public bool CostDisplayVisible
		{
			get { return CostDisplay.Visible; }
			set { CostDisplay.Visible = value; }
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
				// True only when the frame's own flag is set and, if the parent is IVisible and
				// IgnoresParentVisibility is false, the parent is absolutely visible too. For
				// example, a visible frame under a hidden IVisible parent reports false.
				return Visible && (Parent == null || IgnoresParentVisibility || Parent is FlatRedBall.Graphics.IVisible == false || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
			}
		}

		/// <summary>
		/// Hands out the parent only when it is IVisible; a parent of any other type is reported as
		/// null.
		/// </summary>
		FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
		{
			get
			{
				if (this.Parent != null && this.Parent is FlatRedBall.Graphics.IVisible)
				{
					return this.Parent as FlatRedBall.Graphics.IVisible;
				}
				else
				{
					return null;
				}
			}
		}

		#endregion

		#region Window Events

		/// <summary>
		/// Raised by the Call methods below; each event stays null until a handler subscribes.
		/// </summary>
		public event WindowEvent Click;
		public event WindowEvent ClickNoSlide;
		public event WindowEvent Push;
		public event WindowEvent LosePush;
		public event WindowEvent RollOn;

		#endregion

		#region Constructors

		/// <summary>
		/// Adds the frame to the managers straight away, on no layer.
		/// </summary>
		public IconFrame(string contentManagerName)
			: this(contentManagerName, true)
		{
		}

		public IconFrame(string contentManagerName, bool addToManagers)
			: base()
		{
			// Like the other build menu entities, the icons always use the global content.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			// Must come before the sprites are set up, because SetDefaults, run from
			// PostInitialize, hands out IconFrameAnimationChains.
			LoadStaticContent(ContentManagerName);
			FrameSprite = new FlatRedBall.Sprite();
			FrameSprite.Name = "FrameSprite";
			IconSprite = new FlatRedBall.Sprite();
			IconSprite.Name = "IconSprite";
			SelectionSprite = new FlatRedBall.Sprite();
			SelectionSprite.Name = "SelectionSprite";
			HighlightSprite = new FlatRedBall.Sprite();
			HighlightSprite.Name = "HighlightSprite";
			StarSprite = new FlatRedBall.Sprite();
			StarSprite.Name = "StarSprite";
			QuestionMarkSprite = new FlatRedBall.Sprite();
			QuestionMarkSprite.Name = "QuestionMarkSprite";
			CooldownSprite = new FlatRedBall.Sprite();
			CooldownSprite.Name = "CooldownSprite";
			// False keeps the cost display out of the managers here; AddToManagers later puts it
			// on this frame's layer.
			CostDisplay = new NewBaron.Entities.GameScreen.Hud.IconWithNumber(ContentManagerName, false);
			CostDisplay.Name = "CostDisplay";

			PostInitialize();
			// When false, no sprite is registered with SpriteManager and the frame is not a GUI
			// window until the caller runs AddToManagers.
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// Does the same registration as AddToManagers but skips AddToManagersBottomUp and
		/// CustomInitialize. States set since the first registration are therefore kept.
		/// </summary>
		public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(FrameSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(IconSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(SelectionSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(HighlightSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(StarSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(QuestionMarkSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(CooldownSprite, LayerProvidedByContainer);
			CostDisplay.ReAddToManagers(LayerProvidedByContainer);
			FlatRedBall.Gui.GuiManager.AddWindow(this);
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(FrameSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(IconSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(SelectionSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(HighlightSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(StarSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(QuestionMarkSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(CooldownSprite, LayerProvidedByContainer);
			CostDisplay.AddToManagers(LayerProvidedByContainer);
			FlatRedBall.Gui.GuiManager.AddWindow(this);
			// Runs SetDefaults again, so any state, highlight or cost visibility set between
			// construction and this call is reset. That includes the cost display hidden by an
			// earlier IsInTopOfScreenHud.
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

		public virtual void Activity()
		{
			// Pausing only holds the frame until its owner runs it again.
			mIsPaused = false;
			// The cost display is updated first; CustomActivity then updates the shade and the
			// affordability state for HUD frames.
			CostDisplay.Activity();
			CustomActivity();
		}

		/// <summary>
		/// Unlike RemoveFromManagers, this removes the sprites outright and destroys the cost
		/// display. The display is detached afterwards so it no longer hangs on this frame.
		/// </summary>
		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);

			if (FrameSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(FrameSprite);
			}
			if (IconSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(IconSprite);
			}
			if (SelectionSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(SelectionSprite);
			}
			if (HighlightSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(HighlightSprite);
			}
			if (StarSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(StarSprite);
			}
			if (QuestionMarkSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(QuestionMarkSprite);
			}
			if (CooldownSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(CooldownSprite);
			}
			if (CostDisplay != null)
			{
				CostDisplay.Destroy();
				CostDisplay.Detach();
			}

			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
			// The flag is changed only while the children are attached and the defaults applied,
			// then set back to the value it had before.
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// RelativeZ rises in this order: frame, icon, cooldown shade, selection, highlight,
			// question mark, star. Each later sprite is layered over the earlier ones, and the
			// cost display follows at 0.07 in SetDefaults.
			AttachSprite(FrameSprite, 0f);
			AttachSprite(IconSprite, 0.01f);
			AttachSprite(CooldownSprite, 0.02f);
			AttachSprite(SelectionSprite, 0.03f);
			AttachSprite(HighlightSprite, 0.04f);
			AttachSprite(QuestionMarkSprite, 0.05f);
			AttachSprite(StarSprite, 0.06f);
			if (CostDisplay.Parent == null)
			{
				// Copying the absolute position into the relative one before attaching keeps the
				// child where it is; a new sprite at the origin gets a zero offset.
				CostDisplay.CopyAbsoluteToRelative();
				CostDisplay.AttachTo(this, false);
			}
			SetDefaults();
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		private void AttachSprite(FlatRedBall.Sprite sprite, float relativeZ)
		{
			if (sprite.Parent == null)
			{
				sprite.CopyAbsoluteToRelative();
				sprite.AttachTo(this, false);
			}
			// Set even when the sprite is already attached, so a repeated call still restores the
			// layering.
			sprite.RelativeZ = relativeZ;
		}

		/// <summary>
		/// The values PostInitialize and AssignCustomVariables both give: a 48 pixel frame, the
		/// icon with no picture, every marker hidden, and the cost hidden below the frame.
		/// </summary>
		private void SetDefaults()
		{
			FrameSprite.AnimationChains = IconFrameAnimationChains;
			FrameSprite.ScaleX = 24f;
			FrameSprite.ScaleY = 24f;
			// The animation frames' own offsets are ignored; UpdateIconSprite places the icon from
			// the unit's or ability's icon offsets instead.
			IconSprite.UseAnimationRelativePosition = false;
			IconSprite.TextureScale = 1f;
			// The icon stays on the frame that UpdateIconSprite selects rather than playing its
			// chain.
			IconSprite.Animate = false;
			SelectionSprite.AnimationChains = IconFrameAnimationChains;
			SelectionSprite.CurrentChainName = "Selection";
			// 26 gives 52 pixels, one pixel wider on each side than the 48-pixel frame.
			SelectionSprite.ScaleX = 26f;
			SelectionSprite.ScaleY = 26f;
			HighlightSprite.AnimationChains = IconFrameAnimationChains;
			HighlightSprite.CurrentChainName = "Highlight";
			HighlightSprite.ScaleX = 24f;
			HighlightSprite.ScaleY = 24f;
			HighlightSprite.Visible = false;
			StarSprite.AnimationChains = IconFrameAnimationChains;
			StarSprite.CurrentChainName = "Star";
			StarSprite.ScaleX = 8f;
			StarSprite.ScaleY = 8f;
			// With a 16-pixel star, these offsets put it in the frame's top-right corner.
			StarSprite.RelativeX = 16f;
			StarSprite.RelativeY = 16f;
			StarSprite.Visible = false;
			QuestionMarkSprite.AnimationChains = IconFrameAnimationChains;
			QuestionMarkSprite.CurrentChainName = "QuestionMark";
			QuestionMarkSprite.ScaleX = 16f;
			QuestionMarkSprite.ScaleY = 16f;
			QuestionMarkSprite.Visible = false;
			CooldownSprite.AnimationChains = IconFrameAnimationChains;
			CooldownSprite.CurrentChainName = "Cooldown";
			// The shade's width matches the frame; its height and position are left to the
			// progress state.
			CooldownSprite.ScaleX = 24f;
			CooldownSprite.Alpha = 0.6f;
			// The frame's bottom edge is at -24, so the cost sits 10 pixels below it.
			CostDisplay.RelativeY = -34f;
			CostDisplay.RelativeZ = 0.07f;
			CostDisplay.CurrentState = NewBaron.Entities.GameScreen.Hud.IconWithNumber.VariableState.Money;
			CostDisplay.Visible = false;
			// These setters run last because they write to sprites configured above. ContainerType
			// and CreepOrAbility are not set here.
			CurrentState = VariableState.Owned;
			CurrentEnabledOrDisabledState = EnabledOrDisabled.Enabled;
			CurrentProgressStateState = ProgressState.Initial;
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// Passes false, so the cost display keeps its own variables apart from those that
			// SetDefaults sets on it.
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			// The sprites stay attached to the frame, so ReAddToManagers can register the same
			// objects again.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(FrameSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(IconSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(SelectionSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(HighlightSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(StarSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(QuestionMarkSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(CooldownSprite);
			CostDisplay.RemoveFromManagers();
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				// The cost display's variables are reapplied first, then SetDefaults sets its
				// position, state and visibility over them.
				CostDisplay.AssignCustomVariables(true);
			}
			SetDefaults();
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Brings child positions up to date before the managers stop updating them, so each
			// child is frozen where it currently appears.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(FrameSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(IconSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(SelectionSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(HighlightSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(StarSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(QuestionMarkSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(CooldownSprite);
			CostDisplay.ConvertToManuallyUpdated();
		}

		/// <summary>
		/// The frame's own animations and the ability pictures load once. The creep pictures come
		/// from CreepBase's files, and the cost display's content from IconWithNumber, so both are
		/// loaded here as well.
		/// </summary>
		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				// The check runs on the argument as passed, even though the next line replaces it.
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// After this, every call loads into the global manager, so LoadedContentManagers holds
			// at most that one name.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("IconFrameStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				IconFrameAnimationChains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/generalgui/buildmenu/iconframe/iconframeanimationchains.achx", ContentManagerName);
				AbilityAnimationChains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/generalgui/buildmenu/iconframe/abilityanimationchains.achx", ContentManagerName);
			}
			// These dependency loads run on every call, not only the first.
			NewBaron.Entities.GameScreen.CreepBase.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GameScreen.Hud.IconWithNumber.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			// Until the next Activity call, HasCursorOver reports false.
			base.Pause(instructions);
			mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			// This registers the frame, each of its sprites and the cost display.
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(FrameSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(IconSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SelectionSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(HighlightSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(StarSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(QuestionMarkSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(CooldownSprite);
			CostDisplay.SetToIgnorePausing();
		}

		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			// Removal from the old layer is skipped when none was recorded. The new layer is
			// recorded last, for HasCursorOver and the next move.
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(FrameSprite);
				LayerProvidedByContainer.Remove(IconSprite);
				LayerProvidedByContainer.Remove(SelectionSprite);
				LayerProvidedByContainer.Remove(HighlightSprite);
				LayerProvidedByContainer.Remove(StarSprite);
				LayerProvidedByContainer.Remove(QuestionMarkSprite);
				LayerProvidedByContainer.Remove(CooldownSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(FrameSprite, layerToMoveTo);
			FlatRedBall.SpriteManager.AddToLayer(IconSprite, layerToMoveTo);
			FlatRedBall.SpriteManager.AddToLayer(SelectionSprite, layerToMoveTo);
			FlatRedBall.SpriteManager.AddToLayer(HighlightSprite, layerToMoveTo);
			FlatRedBall.SpriteManager.AddToLayer(StarSprite, layerToMoveTo);
			FlatRedBall.SpriteManager.AddToLayer(QuestionMarkSprite, layerToMoveTo);
			FlatRedBall.SpriteManager.AddToLayer(CooldownSprite, layerToMoveTo);
			CostDisplay.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}

		/// <summary>
		/// Values below 1 give the first state's shade, 1 gives the second's; the shade's size
		/// and position are blended in between.
		/// </summary>
		public void InterpolateBetween(ProgressState firstState, ProgressState secondState, float interpolationValue)
		{
			// Starting from the current values means an end state other than Initial or Final
			// leaves that end where the shade is now.
			float firstScaleY = CooldownSpriteScaleY;
			float firstRelativeY = CooldownSpriteRelativeY;
			float secondScaleY = CooldownSpriteScaleY;
			float secondRelativeY = CooldownSpriteRelativeY;
			switch(firstState)
			{
				case ProgressState.Initial:
					firstScaleY = 0f;
					firstRelativeY = -24f;
					break;
				case ProgressState.Final:
					firstScaleY = 24f;
					firstRelativeY = 0f;
					break;
			}
			switch(secondState)
			{
				case ProgressState.Initial:
					secondScaleY = 0f;
					secondRelativeY = -24f;
					break;
				case ProgressState.Final:
					secondScaleY = 24f;
					secondRelativeY = 0f;
					break;
			}
			// Not clamped to 0..1. For example, at 0.25 from Initial to Final, ScaleY = 0×0.75 +
			// 24×0.25 = 6 and RelativeY = -24×0.75 + 0 = -18, so the shade spans -24 to -12, the
			// bottom quarter.
			CooldownSpriteScaleY = firstScaleY * (1 - interpolationValue) + secondScaleY * interpolationValue;
			CooldownSpriteRelativeY = firstRelativeY * (1 - interpolationValue) + secondRelativeY * interpolationValue;
			if (interpolationValue < 1)
			{
				// Written to the field rather than through the setter, whose switch would
				// overwrite the blended size and position.
				mCurrentProgressStateState = (int)firstState;
			}
			else
			{
				mCurrentProgressStateState = (int)secondState;
			}
		}

		#endregion

		#region IWindow

		/// <summary>
		/// The frame takes the cursor only while it is shown, not paused, and on a visible layer.
		/// </summary>
		public virtual bool HasCursorOver(FlatRedBall.Gui.Cursor cursor)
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
			// Only the frame sprite is hit-tested, so the cursor over the selection marker's
			// border or the cost display does not count.
			return cursor.IsOn3D(FrameSprite, LayerProvidedByContainer);
		}

		/// <summary>
		/// Each Call method raises its event with this frame as the argument, and does nothing when
		/// no handler is attached.
		/// </summary>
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
