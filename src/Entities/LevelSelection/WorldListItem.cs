/*
 * Builds a world bookmark for the level menu from an animated sprite, a text and an unseen
 * rectangle, all attached to the item so that they move with it. Construction loads the shared
 * animation chains, creates the parts and attaches them in PostInitialize; if asked, AddToManagers
 * then puts them on the container's layer, registers the item with the GuiManager and applies the
 * default layout through AssignCustomVariables. The selection state drives both the bookmark's
 * chain and the text colour. The GuiManager asks HasCursorOver and calls the Call methods, which
 * raise the events the screen listens to. Pause sets a flag that the next Activity clears.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.LevelSelection
{
	/// <summary>
	/// A world's bookmark on the left edge of the level menu's book: the bookmark sprite and the
	/// world's name on it. The selected world shows the "Selected" chain and white text. While it
	/// is in the managers it is a window of the GuiManager; the screen decides what a click does.
	/// </summary>
	public partial class WorldListItem : PositionedObject, IDestroyable, IVisible, IWindow
	{
		#region Enums

		public enum SelectedCategory
		{
			Uninitialized = 0,
			Unknown = 1,
			Selected = 2,
			Unselected = 3
		}

		#endregion

		#region Fields

		/// <summary>
		/// Shared by every instance; the constructor and LoadStaticContent both set it to the
		/// global content manager's name.
		/// </summary>
		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Loaded once and handed to each new BookmarkSprite in PostInitialize.
		/// </summary>
		protected static AnimationChainList WorldListItemAnimationChains;

		/// <summary>
		/// Names of content managers that have already loaded the chains, so a second item skips
		/// the load.
		/// </summary>
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Kept as an int so the getter can report Unknown for a value outside the enum, for
		/// example 7.
		/// </summary>
		protected int mCurrentSelectedCategoryState;
		/// <summary>
		/// Set by Pause and cleared by the next Activity; while it is set, HasCursorOver returns
		/// false.
		/// </summary>
		protected bool mIsPaused;
		protected bool mVisible = true;
		/// <summary>
		/// Null means no layer; HasCursorOver passes it to the cursor tests.
		/// </summary>
		protected Layer LayerProvidedByContainer;

		private Sprite BookmarkSprite;
		private TextJupiterCrash WorldTextInstance;
		/// <summary>
		/// Never drawn; it exists only for the cursor test.
		/// </summary>
		private AxisAlignedRectangle HitArea;

		#endregion

		#region Events

		public event WindowEvent Click;
		public event WindowEvent ClickNoSlide;
		public event WindowEvent Push;
		public event WindowEvent LosePush;
		public event WindowEvent RollOn;

		#endregion

		#region Properties

		public SelectedCategory CurrentSelectedCategoryState
		{
			get
			{
				if (Enum.IsDefined(typeof(SelectedCategory), mCurrentSelectedCategoryState))
				{
					return (SelectedCategory)mCurrentSelectedCategoryState;
				}
				else
				{
					return SelectedCategory.Unknown;
				}
			}
			set
			{
				mCurrentSelectedCategoryState = (int)value;
				// Uninitialized and Unknown change nothing, so the previous chain and colour stay.
				switch (CurrentSelectedCategoryState)
				{
					case SelectedCategory.Selected:
						BookmarkSprite.CurrentChainName = "Selected";
						WorldTextInstance.CurrentState = TextJupiterCrash.VariableState.White;
						break;
					case SelectedCategory.Unselected:
						BookmarkSprite.CurrentChainName = "Unselected";
						WorldTextInstance.CurrentState = TextJupiterCrash.VariableState.Gray;
						break;
				}
			}
		}

		/// <summary>
		/// The name shown on the bookmark.
		/// </summary>
		public string WorldText
		{
			get
			{
				return WorldTextInstance.DisplayText;
			}
			set
			{
				WorldTextInstance.DisplayText = value;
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
				// Only the flag changes; the parts keep their own visibility, and HasCursorOver
				// reads this through AbsoluteVisible.
				mVisible = value;
			}
		}

		public bool IgnoresParentVisibility { get; set; }

		public bool AbsoluteVisible
		{
			get
			{
				// For example, with Visible true and an IVisible parent whose AbsoluteVisible is
				// false, the result is false unless IgnoresParentVisibility is set.
				return Visible && (Parent == null || IgnoresParentVisibility || Parent is IVisible == false || (Parent as IVisible).AbsoluteVisible);
			}
		}

		IVisible IVisible.Parent
		{
			get
			{
				return Parent as IVisible;
			}
		}

		#endregion

		#region Constructors

		public WorldListItem(string contentManagerName, bool addToManagers)
			: base()
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			// Runs first because PostInitialize hands the loaded chains to the new sprite.
			LoadStaticContent(ContentManagerName);
			BookmarkSprite = new Sprite();
			BookmarkSprite.Name = "BookmarkSprite";
			WorldTextInstance = new TextJupiterCrash(ContentManagerName, false);
			WorldTextInstance.Name = "WorldTextInstance";
			HitArea = new AxisAlignedRectangle();
			HitArea.Name = "HitArea";

			// Attaching before AddToManagers makes every position set later an offset from the
			// item.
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
			SpriteManager.AddToLayer(BookmarkSprite, LayerProvidedByContainer);
			WorldTextInstance.AddToManagers(LayerProvidedByContainer);
			ShapeManager.AddToLayer(HitArea, LayerProvidedByContainer);
			// Registration lets the GuiManager call HasCursorOver and the Call methods; Destroy
			// removes it again.
			GuiManager.AddWindow(this);
			// Runs last, so the defaults and the Unselected state are applied once the parts are
			// in the managers.
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			mIsPaused = false;
			WorldTextInstance.Activity();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			GuiManager.RemoveWindow(this);

			if (BookmarkSprite != null)
			{
				SpriteManager.RemoveSprite(BookmarkSprite);
			}
			if (WorldTextInstance != null)
			{
				WorldTextInstance.Destroy();
				// Detach follows Destroy so that the text no longer follows the item.
				WorldTextInstance.Detach();
			}
			if (HitArea != null)
			{
				ShapeManager.Remove(HitArea);
			}
		}

		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
			// Suppressed while the rectangle is attached and hidden; the previous value is
			// restored at the end.
			ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (BookmarkSprite.Parent == null)
			{
				// Keeps the part's current world position as its offset from the item.
				BookmarkSprite.CopyAbsoluteToRelative();
				BookmarkSprite.AttachTo(this, false);
			}
			BookmarkSprite.AnimationChains = WorldListItemAnimationChains;
			BookmarkSprite.TextureScale = 1f;
			if (WorldTextInstance.Parent == null)
			{
				WorldTextInstance.CopyAbsoluteToRelative();
				WorldTextInstance.AttachTo(this, false);
			}
			if (HitArea.Parent == null)
			{
				HitArea.CopyAbsoluteToRelative();
				HitArea.AttachTo(this, false);
			}
			HitArea.Visible = false;
			ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		/// <summary>
		/// The bookmark reads "T_World_1" until the screen names it; the screen names worlds 2 and
		/// 3 and sets the selection after this has run.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				WorldTextInstance.AssignCustomVariables(true);
			}
			BookmarkSprite.RelativeX = 0f;
			BookmarkSprite.RelativeY = 0f;
			BookmarkSprite.RelativeZ = 0f;
			WorldTextInstance.RelativeX = 0f;
			WorldTextInstance.RelativeY = 0f;
			WorldTextInstance.RelativeZ = 0.01f;
			WorldTextInstance.HorizontalAlignment = HorizontalAlignment.Center;
			WorldTextInstance.TextInstanceVerticalAlignment = VerticalAlignment.Center;
			// Scale and Spacing are set together so the glyph spacing matches their size.
			WorldTextInstance.Scale = 11f;
			WorldTextInstance.Spacing = 11f;
			HitArea.RelativeX = 0f;
			HitArea.RelativeY = 0f;
			HitArea.ScaleX = 32f;
			// Scales are half sizes, so the area is 64 wide and 84 high, centred on the item.
			HitArea.ScaleY = 42f;
			// With a parent, only the offset is reset, which puts the item on its parent's origin.
			if (Parent == null)
			{
				X = 0f;
			}
			else
			{
				RelativeX = 0f;
			}
			if (Parent == null)
			{
				Y = 0f;
			}
			else
			{
				RelativeY = 0f;
			}
			Visible = true;
			WorldText = FlatRedBall.Localization.LocalizationManager.Translate("T_World_1");
			// Last, so the setter can apply the Unselected chain and the Gray text to parts that
			// already exist.
			CurrentSelectedCategoryState = SelectedCategory.Unselected;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Positions are brought up to date before the SpriteManager stops updating them.
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(BookmarkSprite);
			WorldTextInstance.ConvertToManuallyUpdated();
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			// Null or empty names are rejected before the name is replaced with the global one.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// Only the global name ever enters this list, so the chains load once.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				WorldListItemAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/levelselection/worldlistitem/worldlistitemanimationchains.achx", ContentManagerName);
			}
			// The text's own static content is requested on every call; that class decides whether
			// to load.
			TextJupiterCrash.LoadStaticContent(contentManagerName);
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		#endregion

		/// <summary>
		/// Moves the name half a unit so that the text lands on whole pixels on Android screens.
		/// Each call shifts it again; AssignCustomVariables puts it back.
		/// </summary>
		public void AndroidLevelSelectMenuAdjustments()
		{
			WorldTextInstance.RelativeY += 0.5f;
		}

		#region IWindow

		/// <summary>
		/// The bookmark takes the cursor only while it is shown, not paused, and on a visible
		/// layer, within its hit area.
		/// </summary>
		public virtual bool HasCursorOver(Cursor cursor)
		{
			// Each failed check returns false; the last test hits the rectangle as seen through
			// the layer's camera.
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
			return cursor.IsOn3D(HitArea, LayerProvidedByContainer);
		}

		public void CallClick()
		{
			// With no subscribers, nothing happens.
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
