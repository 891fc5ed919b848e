/*
 * Drives a round button made of three sprites attached to one PositionedObject: the button face
 * and, drawn in front of it, a build icon and a battle icon. VariableState picks which icon is
 * visible and EnabledState picks the face's chain and alpha. Construction runs InitializeEntity:
 * it loads the shared chain list, creates the sprites, lets PostInitialize attach them and apply
 * SetDefaults, and then, if asked, calls AddToManagers. AddToManagers registers the object with
 * the SpriteManager and the GuiManager and, through AddToManagersBottomUp and
 * AssignCustomVariables, applies SetDefaults again. While registered, HasCursorOver tells the GUI
 * whether the cursor is on the face sprite; Pause makes it report false until the next Activity.
 * The Call methods raise the matching window events.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GeneralGui
{
	/// <summary>
	/// The round button that opens and closes the build menu in the HUD (showing the build icon
	/// while the menu is closed and the battle icon while it is open), and the "build" button
	/// beside each building in the menu, which carries the building's BuildingInfo.
	/// </summary>
	public class BuildButton1 : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IWindow
	{
		#region Enums

		/// <summary>
		/// BuildMenuClosed shows the build icon and BuildMenuOpen the battle icon; the other two
		/// members change nothing.
		/// </summary>
		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			BuildMenuClosed = 2,
			BuildMenuOpen = 3
		}

		/// <summary>
		/// A disabled button looks greyed out; it still raises its click events, and the build
		/// menu's click handler reads the state.
		/// </summary>
		public enum EnabledState
		{
			Uninitialized = 0,
			Unknown = 1,
			Enabled = 2,
			Disabled = 3
		}

		#endregion

		#region Fields

		/// <summary>
		/// Set to the global content manager by the constructor, whatever name the caller passes.
		/// </summary>
		public static string ContentManagerName { get; set; }

		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		/// <summary>
		/// Names of content managers already loaded into; since the global manager is always
		/// substituted, at most one name is stored.
		/// </summary>
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// One static list holds the chains of all three sprites, which pick their frames by chain
		/// name.
		/// </summary>
		protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;

		protected int mCurrentState;
		/// <summary>
		/// Stored as an int so an undefined value can be held; CurrentEnabledStateState reports
		/// such a value as Unknown.
		/// </summary>
		protected int mCurrentEnabledStateState;

		private FlatRedBall.Sprite ButtonSprite;
		private FlatRedBall.Sprite BuildIconSprite;
		private FlatRedBall.Sprite BattleIconSprite;

		/// <summary>
		/// Null means the sprites are unlayered; HasCursorOver passes this same value to the cursor
		/// tests.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		protected bool mIsPaused;
		/// <summary>
		/// The Visible property only stores this flag; it does not change the sprites' own Visible,
		/// but it does decide AbsoluteVisible and so HasCursorOver.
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
				// The value just stored is read back through the getter, so an undefined state
				// leaves both icons as they are.
				switch(CurrentState)
				{
					case VariableState.BuildMenuClosed:
						BuildIconVisible = true;
						BattleIconVisible = false;
						break;
					case VariableState.BuildMenuOpen:
						BuildIconVisible = false;
						BattleIconVisible = true;
						break;
				}
			}
		}

		public EnabledState CurrentEnabledStateState
		{
			get
			{
				if (Enum.IsDefined(typeof(EnabledState), mCurrentEnabledStateState))
				{
					return (EnabledState)mCurrentEnabledStateState;
				}
				else
				{
					return EnabledState.Unknown;
				}
			}
			set
			{
				mCurrentEnabledStateState = (int)value;
				switch(CurrentEnabledStateState)
				{
					case EnabledState.Enabled:
						// The chain names refer to chains in AnimationChainListFile, which
						// SetDefaults assigns before setting this state.
						ButtonSpriteCurrentChainName = "Enabled";
						ButtonSprite.Alpha = 1f;
						break;
					case EnabledState.Disabled:
						ButtonSpriteCurrentChainName = "Disabled";
						// Half alpha together with the "Disabled" chain is the greyed-out look.
						ButtonSprite.Alpha = 0.5f;
						break;
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The building this button builds, for the buttons in the build menu.
		/// </summary>
		public NewBaron.DataTypes.BuildingInfo BuildingInfo { get; set; }

		public bool BuildIconVisible
		{
			get { return BuildIconSprite.Visible; }
			set { BuildIconSprite.Visible = value; }
		}

		public bool BattleIconVisible
		{
			get { return BattleIconSprite.Visible; }
			set { BattleIconSprite.Visible = value; }
		}

		public string ButtonSpriteCurrentChainName
		{
			get { return ButtonSprite.CurrentChainName; }
			set { ButtonSprite.CurrentChainName = value; }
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
				// True only if this button's flag is set and, going up the parents, every parent
				// that is an IVisible is absolutely visible, unless IgnoresParentVisibility cuts
				// the chain: a visible button under a hidden IVisible parent reads false.
				return Visible && (Parent == null || IgnoresParentVisibility || Parent is FlatRedBall.Graphics.IVisible == false || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
			}
		}

		/// <summary>
		/// Explicit interface implementation: a parent that is not an IVisible is reported as no
		/// parent.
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

		public event WindowEvent Click;
		public event WindowEvent ClickNoSlide;
		public event WindowEvent Push;
		public event WindowEvent LosePush;
		public event WindowEvent RollOn;

		#endregion

		#region Constructors

		public BuildButton1(string contentManagerName, bool addToManagers)
			: base()
		{
			// Set before InitializeEntity, since LoadStaticContent is called with this static.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// A virtual call from the constructor: an override in a derived class runs before that
			// derived class's constructor body has run.
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			// Loads the chain list before the sprites exist, so SetDefaults has chains to assign.
			LoadStaticContent(ContentManagerName);
			ButtonSprite = new FlatRedBall.Sprite();
			ButtonSprite.Name = "ButtonSprite";
			BuildIconSprite = new FlatRedBall.Sprite();
			BuildIconSprite.Name = "BuildIconSprite";
			BattleIconSprite = new FlatRedBall.Sprite();
			BattleIconSprite.Name = "BattleIconSprite";

			// Attaching and defaults happen before registration, so the sprites are registered
			// already attached and styled.
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			// Registers this object, the sprites' parent, with the SpriteManager before the
			// sprites are added to the layer.
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(ButtonSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(BuildIconSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(BattleIconSprite, LayerProvidedByContainer);
			// Registers the button with the GuiManager as a window, which is what makes
			// HasCursorOver and the Call methods reachable by the cursor.
			FlatRedBall.Gui.GuiManager.AddWindow(this);
			// This ends in SetDefaults again, so adding to managers resets both states to closed
			// and enabled.
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			// Pausing only holds the button until its owner runs it again.
			mIsPaused = false;
		}

		public virtual void Destroy()
		{
			// The entity and its window registration are removed before the sprites; each sprite
			// is checked for null in case Destroy comes before InitializeEntity.
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			if (ButtonSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(ButtonSprite);
			}
			if (BuildIconSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BuildIconSprite);
			}
			if (BattleIconSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BattleIconSprite);
			}
		}

		public virtual void PostInitialize()
		{
			// The global flag is saved and restored at the end, so it is unchanged after this
			// method whatever its earlier value.
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (ButtonSprite.Parent == null)
			{
				// Keeps each sprite's current absolute position as its offset before it is
				// attached.
				ButtonSprite.CopyAbsoluteToRelative();
				ButtonSprite.AttachTo(this, false);
			}
			if (BuildIconSprite.Parent == null)
			{
				BuildIconSprite.CopyAbsoluteToRelative();
				BuildIconSprite.AttachTo(this, false);
			}
			if (BattleIconSprite.Parent == null)
			{
				BattleIconSprite.CopyAbsoluteToRelative();
				BattleIconSprite.AttachTo(this, false);
			}
			SetDefaults();
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		/// <summary>
		/// A 64 pixel button, the icons in front of it, closed-menu look, enabled.
		/// </summary>
		private void SetDefaults()
		{
			ButtonSprite.AnimationChains = AnimationChainListFile;
			// Scale is half the size, so 32 makes the face 64 units wide and 20 makes each icon 40
			// units wide.
			ButtonSprite.ScaleX = 32f;
			ButtonSprite.ScaleY = 32f;
			BuildIconSprite.AnimationChains = AnimationChainListFile;
			BuildIconSprite.CurrentChainName = "BuildIcon";
			BuildIconSprite.ScaleX = 20f;
			BuildIconSprite.ScaleY = 20f;
			// The icons sit 0.01 in Z from the face, which keeps them at a different depth from
			// it.
			BuildIconSprite.RelativeZ = 0.01f;
			BattleIconSprite.AnimationChains = AnimationChainListFile;
			BattleIconSprite.CurrentChainName = "BattleIcon";
			BattleIconSprite.ScaleX = 20f;
			BattleIconSprite.ScaleY = 20f;
			BattleIconSprite.RelativeZ = 0.01f;
			// The states are set last, after all three sprites have their chain list, so the icon
			// switch and the face's chain act on loaded chains.
			CurrentState = VariableState.BuildMenuClosed;
			CurrentEnabledStateState = EnabledState.Enabled;
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			// Stops the SpriteManager updating the entity without removing it, and takes the
			// sprites out one way, leaving the objects usable.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(ButtonSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(BuildIconSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(BattleIconSprite);
		}

		/// <summary>
		/// callOnContainedElements is not read; any call resets the sprites to their defaults.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			SetDefaults();
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Brings this object's and its attachments' positions up to date first, so the sprites
			// keep correct final positions once they stop being updated.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(ButtonSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BuildIconSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BattleIconSprite);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// Both the parameter and the static become the global content manager, so the check
			// above is the only use of the caller's name.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// Only the first call loads the file; later calls find the global name already
			// recorded.
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuildButton1StaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				// Stored in the static field, so every BuildButton1 shares the one chain list.
				AnimationChainListFile = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/generalgui/buildbutton1/animationchainlistfile.achx", ContentManagerName);
			}
		}

		public static void UnloadStaticContent()
		{
		}

		/// <summary>
		/// Nothing is tweened: an instruction sets the state after secondsToTake (at once for 0
		/// on the next instruction pass).
		/// </summary>
		public FlatRedBall.Instructions.Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
		{
			var instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			// Due on TimeManager's clock; with secondsToTake 0 the instruction is already due.
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}

		public void StopStateInterpolation(VariableState stateToStop)
		{
			// The state setter switches the icons when the instruction runs.
			CurrentState = stateToStop;
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			// Makes HasCursorOver report false until Activity next clears the flag.
			mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			// Covers the entity and all three sprites, so none of their instructions stop while
			// the game is paused.
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(ButtonSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BuildIconSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BattleIconSprite);
		}

		#endregion

		#region IWindow

		public virtual bool HasCursorOver(FlatRedBall.Gui.Cursor cursor)
		{
			// The checks go from cheapest to the actual hit test: paused, not absolutely visible,
			// hidden layer, cursor not on the layer.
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
			// Only the face sprite is hit-tested; the icons lie inside its 64 unit square and add
			// no area.
			return cursor.IsOn3D(ButtonSprite, LayerProvidedByContainer);
		}

		public void CallClick()
		{
			// With no subscribers the call does nothing instead of throwing.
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
