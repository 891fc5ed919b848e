/*
 * Draws one category tab as two sprites that share one animation-chain file: a tab background,
 * with a kind picture on top of it. An invisible rectangle serves as its click area. The selection
 * state picks the background's chain, and Kind picks the picture's chain by the enum value's name.
 * The chains are loaded through the static LoadStaticContent before the sprites are created, and
 * PostInitialize hands them to both sprites. The owner sets Kind and the selection state and
 * listens for ClickNoSlide, while HasCursorOver decides when the cursor is over the tab.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using NewBaron.Entities.GeneralGui.BuildMenu;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// A tab at the top of the encyclopedia's index that chooses whether the index lists creeps
	/// or abilities. The tab shows the picture of its kind, raised while it is the chosen one.
	/// While it is in the managers it is a window of the GuiManager.
	/// </summary>
	public partial class EncyclopediaTab : PositionedObject, IDestroyable, IVisible, IWindow
	{
		#region Enums

		/// <summary>
		/// Selected and Unselected each match a chain of the same name in the tab's animation
		/// chains.
		/// </summary>
		public enum SelectedCategory
		{
			Uninitialized = 0,
			Unknown = 1,
			Selected = 2,
			Unselected = 3
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Shared by every tab; LoadStaticContent loads it and PostInitialize gives it to both
		/// sprites.
		/// </summary>
		protected static AnimationChainList EncyclopediaTabAnimationChains;

		/// <summary>
		/// Names of the content managers the chains were loaded for, so a second load for the same
		/// name is skipped.
		/// </summary>
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Stored as an int so that an undefined value can be read back as Unknown.
		/// </summary>
		protected int mCurrentSelectedCategoryState;
		protected bool mIsPaused;
		protected bool mVisible = true;
		protected Layer LayerProvidedByContainer;

		private Sprite TabSprite;
		private Sprite KindSprite;
		private AxisAlignedRectangle HitArea;

		private IconFrame.CreepOrAbility mKind;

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
				// Any stored number outside the enum reads as Unknown.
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
				// Uninitialized and Unknown change nothing, so the tab keeps the picture it had.
				switch (CurrentSelectedCategoryState)
				{
					case SelectedCategory.Selected:
						TabSprite.CurrentChainName = "Selected";
						break;
					case SelectedCategory.Unselected:
						TabSprite.CurrentChainName = "Unselected";
						break;
				}
			}
		}

		/// <summary>
		/// What the tab lists when chosen; its picture is the chain of the same name.
		/// </summary>
		public IconFrame.CreepOrAbility Kind
		{
			get
			{
				return mKind;
			}
			set
			{
				mKind = value;
				// Creep uses the chain named Creep, and Ability uses the one named Ability.
				KindSprite.CurrentChainName = value.ToString();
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

		public EncyclopediaTab(string contentManagerName, bool addToManagers)
			: base()
		{
			// The name passed in is ignored; the global content manager's name is stored.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			// The chains must be loaded before PostInitialize hands them to the sprites.
			LoadStaticContent(ContentManagerName);
			TabSprite = new Sprite();
			TabSprite.Name = "TabSprite";
			KindSprite = new Sprite();
			KindSprite.Name = "KindSprite";
			HitArea = new AxisAlignedRectangle();
			HitArea.Name = "HitArea";

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			// Kept so that HasCursorOver tests against the same layer the sprites are drawn on.
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			SpriteManager.AddToLayer(TabSprite, LayerProvidedByContainer);
			SpriteManager.AddToLayer(KindSprite, LayerProvidedByContainer);
			ShapeManager.AddToLayer(HitArea, LayerProvidedByContainer);
			// Registered with the GuiManager so the tab can receive clicks; Destroy and
			// RemoveFromManagers take it out again.
			GuiManager.AddWindow(this);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			// The tab has nothing to update each frame; Activity only undoes a Pause, so the tab
			// is clickable again.
			mIsPaused = false;
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			GuiManager.RemoveWindow(this);

			if (TabSprite != null)
			{
				SpriteManager.RemoveSprite(TabSprite);
			}
			if (KindSprite != null)
			{
				SpriteManager.RemoveSprite(KindSprite);
			}
			if (HitArea != null)
			{
				ShapeManager.Remove(HitArea);
			}
		}

		public virtual void PostInitialize()
		{
			// Adding on visibility is suppressed so that hiding the hit area below does not put it
			// in the ShapeManager; the old setting is restored at the end.
			bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
			ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (TabSprite.Parent == null)
			{
				TabSprite.CopyAbsoluteToRelative();
				TabSprite.AttachTo(this, false);
			}
			TabSprite.AnimationChains = EncyclopediaTabAnimationChains;
			// A texture scale of 1 sizes each sprite from its current frame's texture, so the
			// tab's size comes from the chain file.
			TabSprite.TextureScale = 1f;
			if (KindSprite.Parent == null)
			{
				KindSprite.CopyAbsoluteToRelative();
				KindSprite.AttachTo(this, false);
			}
			KindSprite.AnimationChains = EncyclopediaTabAnimationChains;
			KindSprite.TextureScale = 1f;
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

		public virtual void RemoveFromManagers()
		{
			// The entity stops being updated automatically and leaves the GUI; its sprites and hit
			// area are removed one way, unlike the full removal in Destroy.
			SpriteManager.ConvertToManuallyUpdated(this);
			GuiManager.RemoveWindow(this);
			SpriteManager.RemoveSpriteOneWay(TabSprite);
			SpriteManager.RemoveSpriteOneWay(KindSprite);
			ShapeManager.RemoveOneWay(HitArea);
		}

		/// <summary>
		/// The tab has no contained entities, so callOnContainedElements changes nothing here.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			TabSprite.RelativeX = 0f;
			TabSprite.RelativeY = 0f;
			TabSprite.RelativeZ = 0f;
			KindSprite.RelativeX = 0f;
			KindSprite.RelativeY = 0f;
			// The kind picture sits 0.01 further along Z than the tab background, so the two are
			// never at the same depth.
			KindSprite.RelativeZ = 0.01f;
			HitArea.RelativeX = 0f;
			HitArea.RelativeY = 0f;
			// Scale is half the size, so the click area is 88 by 52 units around the tab's centre.
			HitArea.ScaleX = 44f;
			HitArea.ScaleY = 26f;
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
			// Every new tab starts Unselected until its owner marks it Selected.
			CurrentSelectedCategoryState = SelectedCategory.Unselected;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(TabSprite);
			SpriteManager.ConvertToManuallyUpdated(KindSprite);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// The name is always the global one and the list is never cleared, so the chains are
			// loaded at most once.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				EncyclopediaTabAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/roomfilling/encyclopediatab/encyclopediatabanimationchains.achx", ContentManagerName);
			}
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		#endregion

		#region IWindow

		/// <summary>
		/// A paused or hidden tab, or one on a hidden layer, never counts as under the cursor;
		/// otherwise the hit area decides.
		/// </summary>
		public virtual bool HasCursorOver(Cursor cursor)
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
			return cursor.IsOn3D(HitArea, LayerProvidedByContainer);
		}

		/// <summary>
		/// Each Call method raises its event with this tab as the window and does nothing when no
		/// handler is attached.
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
