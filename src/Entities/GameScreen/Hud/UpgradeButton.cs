/*
 * Builds a button from a shovel sprite, a shade sprite for the cooldown, a cost display and a
 * level text, all attached directly to the entity. The public properties write straight into these
 * children: the cooldown ratio resizes and moves the shade, the cost exists only as displayed
 * text, and Enabled changes the sprite's alpha and the hit test. AddToManagers registers the
 * sprites on a layer and the entity as a GUI window, then resets every value to its default. The
 * owner has to call Activity each frame to clear the paused flag and update the children.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen.Hud
{
	/// <summary>
	/// The shovel button of the player's HUD that buys the next global upgrade: it shows the
	/// level reached, the price of the next level and the shade of the upgrade's cooldown.
	/// </summary>
	public class UpgradeButton : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IWindow
	{
		#region Fields

		public static string ContentManagerName { get; set; }

		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Loaded once per content manager name and shared by every instance; SetDefaults gives it
		/// to both sprites.
		/// </summary>
		protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;

		private FlatRedBall.Sprite ButtonSprite;
		private FlatRedBall.Sprite CooldownSprite;
		private IconWithNumber CostDisplay;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta LevelText;

		/// <summary>
		/// Keeps the value as given, unclamped; only the shade uses the clamped ratio.
		/// </summary>
		private float mCooldownRatioLeft;
		private int mUpgradeLevel;
		private bool mEnabled = true;

		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		protected bool mIsPaused;
		protected bool mVisible = true;

		#endregion

		#region Properties

		/// <summary>
		/// The share of the upgrade's cooldown still to run, from 1 just after an upgrade down to
		/// 0; the shade covers that share of the button.
		/// </summary>
		public float CooldownRatioLeft
		{
			get { return mCooldownRatioLeft; }
			set
			{
				mCooldownRatioLeft = value;
				// Clamped to 0..1 for drawing, so 1.5 shows a full shade and -0.2 shows none.
				float ratio = System.Math.Max(0, System.Math.Min(1, value));
				// The shade's half height is the button's scaled by the ratio, and its centre
				// drops by the missing share, so its bottom edge stays fixed. With a button ScaleY
				// of 24 and a ratio of 0.25, ScaleY is 6 and RelativeY is -18, which covers -24 to
				// -12 relative to the entity.
				CooldownSprite.ScaleY = ButtonSprite.ScaleY * ratio;
				CooldownSprite.RelativeY = ButtonSprite.ScaleY * (ratio - 1);
				// Hidden at a ratio of 0 instead of being drawn with no height.
				CooldownSprite.Visible = ratio > 0;
			}
		}

		/// <summary>
		/// The gold the next upgrade costs.
		/// </summary>
		public int UpgradeCost
		{
			get
			{
				// The cost is read back from the displayed text, with the current culture's group
				// separator removed before parsing. So "1,234" in a culture using commas gives
				// 1234, and text that is not a number makes int.Parse throw.
				return int.Parse(CostDisplay.Text.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, ""));
			}
			set
			{
				// The n0 format uses the current culture's group separators and no decimals, so
				// 1234 shows as "1,234" where the separator is a comma.
				CostDisplay.Text = value.ToString("n0");
			}
		}

		/// <summary>
		/// The upgrade level reached.
		/// </summary>
		public int UpgradeLevel
		{
			get { return mUpgradeLevel; }
			set
			{
				mUpgradeLevel = value;
				// The level is kept in a field as well as shown, so reading it never parses text.
				LevelText.DisplayText = value.ToString();
			}
		}

		/// <summary>
		/// A disabled button is greyed and takes no clicks.
		/// </summary>
		public bool Enabled
		{
			get { return mEnabled; }
			set
			{
				mEnabled = value;
				// Only the button sprite fades; the shade keeps its own alpha of 0.6.
				ButtonSprite.Alpha = value ? 1f : 0.5f;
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
				return Visible && (Parent == null || IgnoresParentVisibility || Parent is FlatRedBall.Graphics.IVisible == false || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
			}
		}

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
		/// Each event is raised only by its matching Call method below, and only when it has
		/// subscribers.
		/// </summary>
		public event WindowEvent Click;
		public event WindowEvent ClickNoSlide;
		public event WindowEvent Push;
		public event WindowEvent LosePush;
		public event WindowEvent RollOn;

		#endregion

		#region Constructors

		public UpgradeButton(string contentManagerName, bool addToManagers)
			: base()
		{
			// The shared name is set to the global content manager before InitializeEntity uses
			// it.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			ButtonSprite = new FlatRedBall.Sprite();
			ButtonSprite.Name = "ButtonSprite";
			CooldownSprite = new FlatRedBall.Sprite();
			CooldownSprite.Name = "CooldownSprite";
			CostDisplay = new IconWithNumber(ContentManagerName, false);
			CostDisplay.Name = "CostDisplay";
			LevelText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			LevelText.Name = "LevelText";

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// Does the same registration as AddToManagers without AddToManagersBottomUp, so values set
		/// since the first add are not reset to defaults.
		/// </summary>
		public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(ButtonSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(CooldownSprite, LayerProvidedByContainer);
			CostDisplay.ReAddToManagers(LayerProvidedByContainer);
			LevelText.ReAddToManagers(LayerProvidedByContainer);
			FlatRedBall.Gui.GuiManager.AddWindow(this);
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(ButtonSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(CooldownSprite, LayerProvidedByContainer);
			CostDisplay.AddToManagers(LayerProvidedByContainer);
			LevelText.AddToManagers(LayerProvidedByContainer);
			FlatRedBall.Gui.GuiManager.AddWindow(this);
			// Runs after registration and resets the cooldown, cost, level and Enabled through
			// SetDefaults, so values set before this call are lost.
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			// Pausing only holds the button until its owner runs it again.
			mIsPaused = false;
			CostDisplay.Activity();
			LevelText.Activity();
		}

		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			// Leaving the GUI manager stops hit tests against a destroyed button.
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			if (ButtonSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(ButtonSprite);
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
			if (LevelText != null)
			{
				LevelText.Destroy();
				LevelText.Detach();
			}
		}

		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// Every child hangs directly off the entity. Copying absolute to relative first keeps
			// each child's current place as its offset, and children that already have a parent
			// are left alone.
			if (ButtonSprite.Parent == null)
			{
				ButtonSprite.CopyAbsoluteToRelative();
				ButtonSprite.AttachTo(this, false);
			}
			if (CooldownSprite.Parent == null)
			{
				CooldownSprite.CopyAbsoluteToRelative();
				CooldownSprite.AttachTo(this, false);
			}
			if (CostDisplay.Parent == null)
			{
				CostDisplay.CopyAbsoluteToRelative();
				CostDisplay.AttachTo(this, false);
			}
			if (LevelText.Parent == null)
			{
				LevelText.CopyAbsoluteToRelative();
				LevelText.AttachTo(this, false);
			}
			SetDefaults();
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		/// <summary>
		/// A 48 pixel button with the cost below it and the level at its corner; no cooldown,
		/// level 0, cost 0, enabled.
		/// </summary>
		private void SetDefaults()
		{
			ButtonSprite.AnimationChains = AnimationChainListFile;
			ButtonSprite.CurrentChainName = "Shovel";
			ButtonSprite.ScaleX = 24f;
			ButtonSprite.ScaleY = 24f;
			// The shade's ScaleY is not set here; the CooldownRatioLeft assignment below derives
			// it from ButtonSprite.ScaleY, so that assignment must come after the button's scale.
			CooldownSprite.AnimationChains = AnimationChainListFile;
			CooldownSprite.CurrentChainName = "Cooldown";
			CooldownSprite.ScaleX = 24f;
			CooldownSprite.Alpha = 0.6f;
			CooldownSprite.RelativeZ = 0.01f;
			CostDisplay.CurrentState = IconWithNumber.VariableState.Money;
			CostDisplay.RelativeY = -34f;
			CostDisplay.RelativeZ = 0.02f;
			LevelText.RelativeX = 12f;
			LevelText.RelativeY = -20f;
			LevelText.RelativeZ = 0.02f;
			// A cooldown of 0 hides the shade, and a cost of 0 displays as "0".
			CooldownRatioLeft = 0;
			UpgradeCost = 0;
			UpgradeLevel = 0;
			Enabled = true;
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			// The entity stays alive but is no longer updated by the sprite manager; both sprites
			// are removed one way and the children leave their managers.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(ButtonSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(CooldownSprite);
			CostDisplay.RemoveFromManagers();
			LevelText.RemoveFromManagers();
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				CostDisplay.AssignCustomVariables(true);
				LevelText.AssignCustomVariables(true);
			}
			SetDefaults();
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(ButtonSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(CooldownSprite);
			CostDisplay.ConvertToManuallyUpdated();
			LevelText.ConvertToManuallyUpdated();
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// The argument is only checked for null or empty; the global content manager's name
			// takes its place for everything below.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("UpgradeButtonStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				// Sits inside the once-per-name guard, so the file is loaded a single time for all
				// instances.
				AnimationChainListFile = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/hud/upgradebutton/animationchainlistfile.achx", ContentManagerName);
			}
			// Child static content is requested on every call, and each child type guards its own
			// loading.
			IconWithNumber.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			// Marks the button paused, so it ignores the cursor until the next Activity call.
			mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			// Each sprite and child is exempted as well, so the instruction manager pauses no part
			// of the button.
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(ButtonSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(CooldownSprite);
			CostDisplay.SetToIgnorePausing();
			LevelText.SetToIgnorePausing();
		}

		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				// Null means no layer was set, so there is nothing to remove the sprites from.
				LayerProvidedByContainer.Remove(ButtonSprite);
				LayerProvidedByContainer.Remove(CooldownSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(ButtonSprite, layerToMoveTo);
			FlatRedBall.SpriteManager.AddToLayer(CooldownSprite, layerToMoveTo);
			CostDisplay.MoveToLayer(layerToMoveTo);
			LevelText.MoveToLayer(layerToMoveTo);
			// Updated last, so HasCursorOver and later moves use the new layer.
			LayerProvidedByContainer = layerToMoveTo;
		}

		#endregion

		#region IWindow

		/// <summary>
		/// A disabled button, like a hidden or paused one, is not under the cursor.
		/// </summary>
		public virtual bool HasCursorOver(FlatRedBall.Gui.Cursor cursor)
		{
			// The disabled check comes with the paused check, first, so a greyed button never
			// reaches the hit tests below.
			if (mIsPaused || Enabled == false)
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
			// Only the shovel sprite is hit-tested, so the cost display and level text do not
			// count as part of the button.
			return cursor.IsOn3D(ButtonSprite, LayerProvidedByContainer);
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
