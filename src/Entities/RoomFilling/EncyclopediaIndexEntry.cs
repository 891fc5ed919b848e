/*
 * Builds one cell of the encyclopedia index from a framed icon, a name text and an invisible hit
 * rectangle, all attached to the entry so they move with it. Setting the creep, the ability or the
 * question-mark flag passes the value to the icon and then works out the name text again from all
 * three. Construction loads the static content, creates the parts and attaches them. If asked, it
 * then adds everything to the managers, which ends by placing the parts. While registered with the
 * GuiManager, the entry answers cursor tests with its hit rectangle and raises the icon's
 * ClickNoSlide again as its own.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// One creep or ability in the encyclopedia's index: its icon with its name below. One the
	/// player does not know yet shows a question mark and no name. While it is in the managers it
	/// is a window of the GuiManager; a click on the icon counts as a click on the entry.
	/// </summary>
	public partial class EncyclopediaIndexEntry : PositionedObject, IDestroyable, IVisible, IWindow
	{
		#region Fields

		/// <summary>
		/// Set by the constructor and by LoadStaticContent to the global content manager's name,
		/// whatever name was passed in.
		/// </summary>
		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Set by Pause and cleared by Activity; while it is set, HasCursorOver reports false, so a
		/// paused entry cannot be clicked.
		/// </summary>
		protected bool mIsPaused;
		protected bool mVisible = true;
		/// <summary>
		/// The layer given to AddToManagers, or null; the parts are drawn on it and cursor tests
		/// are made against it.
		/// </summary>
		protected Layer LayerProvidedByContainer;

		private IconFrame IconFrameInstance;
		private TextAlphaBeta NameText;
		/// <summary>
		/// Kept invisible; it is used only as the area in which the cursor counts as over the
		/// entry.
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

		/// <summary>
		/// The creep of this entry, or null for an ability's entry.
		/// </summary>
		public EnemyInfo EnemyInfo
		{
			get
			{
				return IconFrameInstance.EnemyInfo;
			}
			set
			{
				IconFrameInstance.EnemyInfo = value;
				// Each of the three setters calls UpdateName after writing to the icon, so the
				// name comes out right whatever order the caller sets them in.
				UpdateName();
			}
		}

		/// <summary>
		/// The ability of this entry, or null for a creep's entry.
		/// </summary>
		public AbilityInfo AbilityInfo
		{
			get
			{
				return IconFrameInstance.AbilityInfo;
			}
			set
			{
				IconFrameInstance.AbilityInfo = value;
				UpdateName();
			}
		}

		/// <summary>
		/// True for an entry the player does not know yet.
		/// </summary>
		public bool ShowQuestionMark
		{
			get
			{
				return IconFrameInstance.ShowQuestionMark;
			}
			set
			{
				IconFrameInstance.ShowQuestionMark = value;
				UpdateName();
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
				// True only if this entry is visible and so is each IVisible parent up the chain;
				// the walk stops early where IgnoresParentVisibility is set or the parent is not
				// IVisible.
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

		public EncyclopediaIndexEntry(string contentManagerName, bool addToManagers)
			: base()
		{
			// The contentManagerName argument is not used; the global content manager's name is
			// stored instead.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			IconFrameInstance = new IconFrame(ContentManagerName, false);
			IconFrameInstance.Name = "IconFrameInstance";
			NameText = new TextAlphaBeta(ContentManagerName, false);
			NameText.Name = "NameText";
			HitArea = new AxisAlignedRectangle();
			HitArea.Name = "HitArea";

			// PostInitialize attaches the parts first, so AddToManagers can place them relative to
			// this entry.
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// The entry joins the GuiManager after its icon, so of the two it is the one the cursor
		/// finds.
		/// </summary>
		public virtual void AddToManagers(Layer layerToAddTo)
		{
			// Kept for HasCursorOver, which tests the cursor against this same layer.
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			IconFrameInstance.AddToManagers(LayerProvidedByContainer);
			NameText.AddToManagers(LayerProvidedByContainer);
			ShapeManager.AddToLayer(HitArea, LayerProvidedByContainer);
			GuiManager.AddWindow(this);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			// Any frame's Activity undoes a Pause and makes the entry clickable again.
			mIsPaused = false;
			IconFrameInstance.Activity();
			NameText.Activity();
		}

		public virtual void Destroy()
		{
			// Removing this object from the SpriteManager also takes it out of any two-way list
			// holding it, such as the popup's entry list.
			SpriteManager.RemovePositionedObject(this);
			GuiManager.RemoveWindow(this);

			if (IconFrameInstance != null)
			{
				IconFrameInstance.Destroy();
				IconFrameInstance.Detach();
			}
			if (NameText != null)
			{
				NameText.Destroy();
				NameText.Detach();
			}
			if (HitArea != null)
			{
				ShapeManager.Remove(HitArea);
			}
		}

		public virtual void PostInitialize()
		{
			// Hiding the hit area below must not add it to the ShapeManager, so adding on
			// visibility is suppressed here and the old setting is put back at the end.
			bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
			ShapeManager.SuppressAddingOnVisibilityTrue = true;
			IconFrameInstance.ClickNoSlide += OnIconFrameInstanceClickNoSlide;
			// Parts already attached elsewhere are left as they are; unattached ones keep their
			// current world place as an offset from this entry.
			if (IconFrameInstance.Parent == null)
			{
				IconFrameInstance.CopyAbsoluteToRelative();
				IconFrameInstance.AttachTo(this, false);
			}
			if (NameText.Parent == null)
			{
				NameText.CopyAbsoluteToRelative();
				NameText.AttachTo(this, false);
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
			// Placement happens here, after every part is in the managers, and with false, so the
			// parts keep their own defaults.
			AssignCustomVariables(false);
		}

		/// <summary>
		/// The icon sits in the upper part of the entry and the name, centred, below it.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			// With true, each part first resets its own defaults, which the lines below then
			// override where they overlap.
			if (callOnContainedElements)
			{
				IconFrameInstance.AssignCustomVariables(true);
				NameText.AssignCustomVariables(true);
			}
			IconFrameInstance.CurrentContainerTypeState = IconFrame.ContainerType.InBuildMenu;
			IconFrameInstance.CurrentState = IconFrame.VariableState.LevelSelectIcon;
			IconFrameInstance.RelativeX = 0f;
			IconFrameInstance.RelativeY = 10f;
			IconFrameInstance.RelativeZ = 0f;
			NameText.RelativeX = 0f;
			NameText.RelativeY = -36f;
			NameText.RelativeZ = 0.01f;
			NameText.TextInstanceHorizontalAlignment = HorizontalAlignment.Center;
			NameText.VerticalAlignment = VerticalAlignment.Center;
			NameText.CurrentColorCategoryState = TextAlphaBeta.ColorCategory.Black;
			// The name starts empty; UpdateName fills it once a creep or ability is set.
			NameText.DisplayText = null;
			HitArea.RelativeX = 0f;
			HitArea.RelativeY = 0f;
			// Scale is half the size, so the hit area is 112 by 96 around the entry's centre,
			// inside a 120 by 110 index cell with a gap between neighbours.
			HitArea.ScaleX = 56f;
			HitArea.ScaleY = 48f;
			// Unattached, the entry goes to world 0,0; attached, it goes to its parent's origin.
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
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Positions are brought up to date before automatic updating stops, so the entry stays
			// where it currently is.
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			IconFrameInstance.ConvertToManuallyUpdated();
			NameText.ConvertToManuallyUpdated();
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// The argument is checked for null or empty and then replaced by the global content
			// manager's name.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// The entry loads nothing of its own; it only makes sure its parts' content is loaded.
			IconFrame.LoadStaticContent(contentManagerName);
			TextAlphaBeta.LoadStaticContent(contentManagerName);
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		#endregion

		private void UpdateName()
		{
			// The question mark wins over both infos; with neither info set and no question mark,
			// the text is left as it was.
			if (ShowQuestionMark)
			{
				NameText.DisplayText = null;
			}
			else if (EnemyInfo != null)
			{
				NameText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(EnemyInfo.DisplayName);
			}
			else if (AbilityInfo != null)
			{
				NameText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(AbilityInfo.DisplayName);
			}
		}

		private void OnIconFrameInstanceClickNoSlide(IWindow callingWindow)
		{
			CallClickNoSlide();
		}

		#region IWindow

		public virtual bool HasCursorOver(Cursor cursor)
		{
			// The checks run from cheapest to costliest; any failing one means the cursor is not
			// over the entry.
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
			// The cursor must first be on the entry's layer; only then is the hit area tested in
			// that layer's view.
			if (!cursor.IsOn(LayerProvidedByContainer))
			{
				return false;
			}
			return cursor.IsOn3D(HitArea, LayerProvidedByContainer);
		}

		/// <summary>
		/// Each Call method raises its event with this entry as the window and does nothing when no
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
