/*
 * Builds and runs the visual parts of one build-menu entry: a background sprite, a selection
 * sprite, a name text, a state text, a cost frame, four room IconFrames and one empty-room marker
 * per room, all attached to this object so they move with it. Construction loads the shared
 * animation chains, creates the parts, attaches them and lays them out in SetDefaults.
 * AddToManagers then registers the parts and resets the entry to the Available look. The
 * CurrentState setter drives the selection sprite, the cost frame and the bottom text together,
 * and clicks on any room come out through AnyFrameClick.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
	/// <summary>
	/// One building in the build menu (and in the room filling screen): its name, its four rooms
	/// with what is placed in them, the markers of empty rooms, and the cost of building it or
	/// adding a room.
	/// </summary>
	public partial class BuildMenuSelectionFrame : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
		#region Enums

		/// <summary>
		/// The RA_ states are the room filling screen's selected and unselected building; the
		/// others follow the building's BuildableState in the build menu.
		/// </summary>
		public enum VariableState
		{
			/// <summary>
			/// Uninitialized and Unknown have no case in the CurrentState setter, so assigning them
			/// only stores the number and leaves every part as it was.
			/// </summary>
			Uninitialized = 0,
			Unknown = 1,
			Available = 2,
			AvailableSelected = 3,
			NotEnoughMoney = 4,
			UnderConstruction = 5,
			FullyUpgraded = 6,
			Locked = 7,
			RA_Selected = 8,
			RA_Deselected = 9
		}

		/// <summary>
		/// Whether the player owns the building, and whether a script has taken the frame out of
		/// use.
		/// </summary>
		public enum BuildMenuCategory
		{
			/// <summary>
			/// DisabledByScript is the one value UpdateBuildableStateAndInfoText will not
			/// overwrite; while it is set, that method leaves the category alone instead of
			/// choosing Built or NotBuilt.
			/// </summary>
			Uninitialized = 0,
			Unknown = 1,
			Built = 2,
			NotBuilt = 3,
			DisabledByScript = 4
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Static, so every instance shares the one list loaded by LoadStaticContent; SetDefaults
		/// gives it to the background, the selection sprite and each marker.
		/// </summary>
		protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;

		/// <summary>
		/// The rooms' X positions: four frames 52 pixels apart, centred on the frame.
		/// </summary>
		static readonly float[] RoomX = { -78f, -26f, 26f, 78f };

		/// <summary>
		/// Kept as a plain int so any number can be stored; the getters map numbers outside the
		/// enum to Unknown.
		/// </summary>
		protected int mCurrentState;
		protected int mCurrentBuildMenuCategoryState;

		private FlatRedBall.Sprite BackgroundSprite;
		private FlatRedBall.Sprite SelectionSprite;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta BuildingNameText;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta BottomText;
		private CostFrame CostFrameInstance;
		private FlatRedBall.Math.PositionedObjectList<IconFrame> mIconFrameList;
		private IconFrame IconFrame1;
		private IconFrame IconFrame2;
		private IconFrame IconFrame3;
		private IconFrame IconFrame4;
		/// <summary>
		/// Holds RoomX.Length markers (four), matched by index to mIconFrameList; PostInitialize
		/// and SetDefaults index both lists with the same i, so the two must stay the same length.
		/// </summary>
		private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> mEmptyRoomMarkerList;

		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		protected bool mVisible = true;

		#endregion

		#region States

		public VariableState CurrentState
		{
			get
			{
				// Enum.IsDefined checks the stored int, so for example a stored 42 reads back as
				// Unknown rather than throwing.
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
				// The number is stored before the switch, so the getter used by the switch sees
				// the new value.
				mCurrentState = (int)value;
				switch(CurrentState)
				{
					case VariableState.Available:
						SelectionSpriteVisible = false;
						CostFrameInstanceVisible = true;
						CostFrameInstance.CurrentState = CostFrame.VariableState.Available;
						BottomDisplayText = "";
						break;
					case VariableState.AvailableSelected:
						SelectionSpriteVisible = true;
						CostFrameInstanceVisible = true;
						CostFrameInstance.CurrentState = CostFrame.VariableState.Selected;
						BottomDisplayText = "";
						break;
					case VariableState.NotEnoughMoney:
						SelectionSpriteVisible = false;
						CostFrameInstanceVisible = true;
						CostFrameInstance.CurrentState = CostFrame.VariableState.CantAfford;
						BottomDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Not enough gold");
						break;
					case VariableState.UnderConstruction:
						SelectionSpriteVisible = false;
						CostFrameInstanceVisible = true;
						CostFrameInstance.CurrentState = CostFrame.VariableState.UnderConstruction;
						BottomDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Under Construction");
						break;
					case VariableState.FullyUpgraded:
						SelectionSpriteVisible = false;
						CostFrameInstanceVisible = true;
						CostFrameInstance.CurrentState = CostFrame.VariableState.Completed;
						BottomDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Fully Upgraded");
						break;
					case VariableState.Locked:
						SelectionSpriteVisible = false;
						CostFrameInstanceVisible = true;
						CostFrameInstance.CurrentState = CostFrame.VariableState.Unavailable;
						// Used as a format: the build menu puts the required building's name in.
						BottomDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Requires {0}");
						break;
					// The RA_ states hide the cost frame and never touch its state, so whatever
					// CostFrame state was set before stays in place underneath.
					case VariableState.RA_Selected:
						SelectionSpriteVisible = true;
						CostFrameInstanceVisible = false;
						BottomDisplayText = "";
						break;
					case VariableState.RA_Deselected:
						SelectionSpriteVisible = false;
						CostFrameInstanceVisible = false;
						BottomDisplayText = "";
						break;
				}
			}
		}

		public BuildMenuCategory CurrentBuildMenuCategoryState
		{
			get
			{
				if (Enum.IsDefined(typeof(BuildMenuCategory), mCurrentBuildMenuCategoryState))
				{
					return (BuildMenuCategory)mCurrentBuildMenuCategoryState;
				}
				else
				{
					return BuildMenuCategory.Unknown;
				}
			}
			set
			{
				// Only stores the value; nothing on screen changes with the category.
				mCurrentBuildMenuCategoryState = (int)value;
			}
		}

		#endregion

		#region Properties

		public FlatRedBall.Math.PositionedObjectList<IconFrame> IconFrameList
		{
			get { return mIconFrameList; }
		}

		/// <summary>
		/// One marker per room, in the same order as IconFrameList.
		/// </summary>
		public FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> EmptyRoomMarkerList
		{
			get { return mEmptyRoomMarkerList; }
		}

		public bool BackgroundSpriteVisible
		{
			get { return BackgroundSprite.Visible; }
			set { BackgroundSprite.Visible = value; }
		}

		public bool SelectionSpriteVisible
		{
			get { return SelectionSprite.Visible; }
			set { SelectionSprite.Visible = value; }
		}

		public bool CostFrameInstanceVisible
		{
			get { return CostFrameInstance.Visible; }
			set { CostFrameInstance.Visible = value; }
		}

		public float BuildingNameTextX
		{
			get
			{
				// Before PostInitialize attaches the text it has no parent and X is absolute;
				// afterwards the same value is an offset from this frame.
				if (BuildingNameText.Parent == null)
				{
					return BuildingNameText.X;
				}
				else
				{
					return BuildingNameText.RelativeX;
				}
			}
			set
			{
				if (BuildingNameText.Parent == null)
				{
					BuildingNameText.X = value;
				}
				else
				{
					BuildingNameText.RelativeX = value;
				}
			}
		}

		public string BuildingNameDisplayText
		{
			get { return BuildingNameText.DisplayText; }
			set { BuildingNameText.DisplayText = value; }
		}

		public string BottomDisplayText
		{
			get { return BottomText.DisplayText; }
			set { BottomText.DisplayText = value; }
		}

		/// <summary>
		/// Stores the flag only; the child sprites keep their own Visible, and AbsoluteVisible
		/// combines this flag with the parent's.
		/// </summary>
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
				// True only when this frame is visible and so is its parent chain; a null parent,
				// a parent that is not IVisible or IgnoresParentVisibility ends the check up the
				// chain.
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

		#region Events

		/// <summary>
		/// A click on any of the room frames; the window is the IconFrame clicked.
		/// </summary>
		public event WindowEvent AnyFrameClick;

		#endregion

		#region Constructors

		public BuildMenuSelectionFrame(string contentManagerName, bool addToManagers)
			: base()
		{
			// The name passed in is not used; the static ContentManagerName is always set to the
			// global content manager before loading.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			// Loads static content first so AnimationChainListFile is ready when PostInitialize
			// runs SetDefaults.
			LoadStaticContent(ContentManagerName);
			BackgroundSprite = new FlatRedBall.Sprite();
			BackgroundSprite.Name = "BackgroundSprite";
			SelectionSprite = new FlatRedBall.Sprite();
			SelectionSprite.Name = "SelectionSprite";
			BuildingNameText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			BuildingNameText.Name = "BuildingNameText";
			BottomText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			BottomText.Name = "BottomText";
			CostFrameInstance = new CostFrame(ContentManagerName, false);
			CostFrameInstance.Name = "CostFrameInstance";
			mIconFrameList = new FlatRedBall.Math.PositionedObjectList<IconFrame>();
			mIconFrameList.Name = "mIconFrameList";
			IconFrame1 = new IconFrame(ContentManagerName, false);
			IconFrame1.Name = "IconFrame1";
			IconFrame2 = new IconFrame(ContentManagerName, false);
			IconFrame2.Name = "IconFrame2";
			IconFrame3 = new IconFrame(ContentManagerName, false);
			IconFrame3.Name = "IconFrame3";
			IconFrame4 = new IconFrame(ContentManagerName, false);
			IconFrame4.Name = "IconFrame4";
			mEmptyRoomMarkerList = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
			mEmptyRoomMarkerList.Name = "mEmptyRoomMarkerList";
			// One marker per entry of RoomX, which gives four, the same count as the icon frames
			// added in PostInitialize.
			for (int i = 0; i < RoomX.Length; i++)
			{
				var marker = new FlatRedBall.Sprite();
				marker.Name = "EmptyRoomMarker" + (i + 1);
				mEmptyRoomMarkerList.Add(marker);
			}

			// Attaching and laying out happen here, before registration, so the parts already sit
			// at their offsets when AddToManagers adds them.
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// A null layer adds every part unlayered; the layer is stored so later calls can use
			// it.
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(BackgroundSprite, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(SelectionSprite, LayerProvidedByContainer);
			BuildingNameText.AddToManagers(LayerProvidedByContainer);
			BottomText.AddToManagers(LayerProvidedByContainer);
			CostFrameInstance.AddToManagers(LayerProvidedByContainer);
			IconFrame1.AddToManagers(LayerProvidedByContainer);
			IconFrame2.AddToManagers(LayerProvidedByContainer);
			IconFrame3.AddToManagers(LayerProvidedByContainer);
			IconFrame4.AddToManagers(LayerProvidedByContainer);
			for (int i = 0; i < mEmptyRoomMarkerList.Count; i++)
			{
				FlatRedBall.SpriteManager.AddToLayer(mEmptyRoomMarkerList[i], LayerProvidedByContainer);
			}
			// Runs after all parts are registered; through AssignCustomVariables it calls
			// SetDefaults again and sets CurrentState to Available, so any state or
			// ShowEmptyRoomSprites value set before this call is reset.
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

		public virtual void Activity()
		{
			BuildingNameText.Activity();
			BottomText.Activity();
			CostFrameInstance.Activity();
			// Walks backwards, and the index check skips any position beyond the end if an
			// Activity call shortened the list.
			for (int i = mIconFrameList.Count - 1; i > -1; i--)
			{
				if (i < mIconFrameList.Count)
				{
					mIconFrameList[i].Activity();
				}
			}
			CustomActivity();
		}

		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			// One-way lists keep their members while those members are removed or destroyed below,
			// so the loops can walk them by index; MakeTwoWay restores the link afterwards.
			mIconFrameList.MakeOneWay();
			mEmptyRoomMarkerList.MakeOneWay();
			if (BackgroundSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BackgroundSprite);
			}
			if (SelectionSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(SelectionSprite);
			}
			if (BuildingNameText != null)
			{
				BuildingNameText.Destroy();
				BuildingNameText.Detach();
			}
			if (BottomText != null)
			{
				BottomText.Destroy();
				BottomText.Detach();
			}
			if (CostFrameInstance != null)
			{
				CostFrameInstance.Destroy();
				CostFrameInstance.Detach();
			}
			for (int i = mIconFrameList.Count - 1; i > -1; i--)
			{
				mIconFrameList[i].Destroy();
			}
			for (int i = mEmptyRoomMarkerList.Count - 1; i > -1; i--)
			{
				FlatRedBall.SpriteManager.RemoveSprite(mEmptyRoomMarkerList[i]);
			}
			mIconFrameList.MakeTwoWay();
			mEmptyRoomMarkerList.MakeTwoWay();

			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
			// The previous value is saved and restored at the end, so the suppression covers only
			// this setup.
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			IconFrame1.Click += OnIconFrameClick;
			IconFrame2.Click += OnIconFrameClick;
			IconFrame3.Click += OnIconFrameClick;
			IconFrame4.Click += OnIconFrameClick;
			// Each part without a parent has its current absolute position copied into its
			// relative position before attaching, so it keeps its place relative to this frame.
			if (BackgroundSprite.Parent == null)
			{
				BackgroundSprite.CopyAbsoluteToRelative();
				BackgroundSprite.AttachTo(this, false);
			}
			if (SelectionSprite.Parent == null)
			{
				SelectionSprite.CopyAbsoluteToRelative();
				SelectionSprite.AttachTo(this, false);
			}
			if (BuildingNameText.Parent == null)
			{
				BuildingNameText.CopyAbsoluteToRelative();
				BuildingNameText.AttachTo(this, false);
			}
			if (BottomText.Parent == null)
			{
				BottomText.CopyAbsoluteToRelative();
				BottomText.AttachTo(this, false);
			}
			if (CostFrameInstance.Parent == null)
			{
				CostFrameInstance.CopyAbsoluteToRelative();
				CostFrameInstance.AttachTo(this, false);
			}
			// The adding order fixes each room's index: IconFrame1 is room 0, the one at RoomX[0]
			// = -78.
			mIconFrameList.Add(IconFrame1);
			mIconFrameList.Add(IconFrame2);
			mIconFrameList.Add(IconFrame3);
			mIconFrameList.Add(IconFrame4);
			for (int i = 0; i < mIconFrameList.Count; i++)
			{
				if (mIconFrameList[i].Parent == null)
				{
					mIconFrameList[i].CopyAbsoluteToRelative();
					mIconFrameList[i].AttachTo(this, false);
				}
				// The marker with the same index is attached together with its room.
				if (mEmptyRoomMarkerList[i].Parent == null)
				{
					mEmptyRoomMarkerList[i].CopyAbsoluteToRelative();
					mEmptyRoomMarkerList[i].AttachTo(this, false);
				}
			}
			// Layout needs the lists filled and the parts attached, because it sets relative
			// positions and walks mIconFrameList.
			SetDefaults();
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		/// <summary>
		/// The layout: background and selection behind, the name above the rooms, the state text
		/// below them, the cost to the right, and the rooms in a row with their empty markers.
		/// </summary>
		private void SetDefaults()
		{
			// ScaleX and ScaleY are half sizes, so the background is 240 by 120 and the selection
			// 248 by 128, leaving 4 pixels of selection showing on every side.
			BackgroundSprite.AnimationChains = AnimationChainListFile;
			BackgroundSprite.CurrentChainName = "Background";
			BackgroundSprite.ScaleX = 120f;
			BackgroundSprite.ScaleY = 60f;
			// Z rises from the background (-0.1) through the selection (-0.05), the texts (0.1)
			// and the rooms (0.2) to the markers (0.3), so each later part is drawn over the
			// earlier ones.
			BackgroundSprite.RelativeZ = -0.1f;
			SelectionSprite.AnimationChains = AnimationChainListFile;
			SelectionSprite.CurrentChainName = "Selection";
			SelectionSprite.ScaleX = 124f;
			SelectionSprite.ScaleY = 64f;
			SelectionSprite.RelativeZ = -0.05f;
			SelectionSprite.Visible = false;
			BuildingNameText.RelativeX = -96f;
			BuildingNameText.RelativeY = 40f;
			BuildingNameText.RelativeZ = 0.1f;
			BuildingNameText.DisplayText = "";
			BottomText.RelativeX = -96f;
			BottomText.RelativeY = -48f;
			BottomText.RelativeZ = 0.1f;
			BottomText.DisplayText = "";
			// The background reaches x = 120, so the cost frame's origin at 180 is 60 pixels past
			// its right edge.
			CostFrameInstance.RelativeX = 180f;
			CostFrameInstance.RelativeY = -42f;
			CostFrameInstance.RelativeZ = 0.1f;
			for (int i = 0; i < mIconFrameList.Count; i++)
			{
				mIconFrameList[i].RelativeX = RoomX[i];
				mIconFrameList[i].RelativeY = 0f;
				mIconFrameList[i].RelativeZ = 0.2f;
				mIconFrameList[i].CurrentContainerTypeState = IconFrame.ContainerType.InBuildMenu;
				var marker = mEmptyRoomMarkerList[i];
				marker.AnimationChains = AnimationChainListFile;
				marker.CurrentChainName = "EmptyRoom";
				// A marker is 40 by 40 pixels, smaller than the 52-pixel room spacing, so
				// neighbouring markers do not overlap.
				marker.ScaleX = 20f;
				marker.ScaleY = 20f;
				marker.RelativeX = RoomX[i];
				marker.RelativeY = 0f;
				marker.RelativeZ = 0.3f;
				marker.Visible = false;
			}
			// Hides every marker through the property's setter; UpdateIconsToPlayerSave shows them
			// again only once ShowEmptyRoomSprites is set to true.
			ShowEmptyRoomSprites = false;
			CurrentBuildMenuCategoryState = BuildMenuCategory.Built;
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// The false argument resets only this frame; the children keep the values they already
			// hold.
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			// The entity stays in memory but stops being updated automatically; RemoveSpriteOneWay
			// leaves the markers in mEmptyRoomMarkerList, so AddToManagers can add them back.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(BackgroundSprite);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(SelectionSprite);
			BuildingNameText.RemoveFromManagers();
			BottomText.RemoveFromManagers();
			CostFrameInstance.RemoveFromManagers();
			for (int i = mIconFrameList.Count - 1; i > -1; i--)
			{
				mIconFrameList[i].RemoveFromManagers();
			}
			for (int i = mEmptyRoomMarkerList.Count - 1; i > -1; i--)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(mEmptyRoomMarkerList[i]);
			}
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				BuildingNameText.AssignCustomVariables(true);
				BottomText.AssignCustomVariables(true);
				CostFrameInstance.AssignCustomVariables(true);
				for (int i = 0; i < mIconFrameList.Count; i++)
				{
					mIconFrameList[i].AssignCustomVariables(true);
				}
			}
			SetDefaults();
			// Applied after SetDefaults, so a reset frame always shows the Available look with an
			// empty bottom text.
			CurrentState = VariableState.Available;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Brings every attached part's absolute position up to date once before automatic
			// updates stop, so they are left in their current positions.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BackgroundSprite);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(SelectionSprite);
			BuildingNameText.ConvertToManuallyUpdated();
			BottomText.ConvertToManuallyUpdated();
			CostFrameInstance.ConvertToManuallyUpdated();
			for (int i = 0; i < mIconFrameList.Count; i++)
			{
				mIconFrameList[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < mEmptyRoomMarkerList.Count; i++)
			{
				FlatRedBall.SpriteManager.ConvertToManuallyUpdated(mEmptyRoomMarkerList[i]);
			}
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			// The check runs on the name as passed, before it is replaced by the global content
			// manager.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// Since the name is always the global one, the animation file is loaded only on the
			// first call.
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuildMenuSelectionFrameStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				AnimationChainListFile = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/generalgui/buildmenu/buildmenuselectionframe/animationchainlistfile.achx", ContentManagerName);
			}
			// Child static content is requested on every call; those children are given the global
			// name too.
			NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
			CostFrame.LoadStaticContent(contentManagerName);
			IconFrame.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
		}

		public virtual void SetToIgnorePausing()
		{
			// Instructions on this frame and on every part keep running while the game is paused.
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BackgroundSprite);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SelectionSprite);
			BuildingNameText.SetToIgnorePausing();
			BottomText.SetToIgnorePausing();
			CostFrameInstance.SetToIgnorePausing();
			for (int i = 0; i < mIconFrameList.Count; i++)
			{
				mIconFrameList[i].SetToIgnorePausing();
			}
			for (int i = 0; i < mEmptyRoomMarkerList.Count; i++)
			{
				FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(mEmptyRoomMarkerList[i]);
			}
		}

		private void OnIconFrameClick(FlatRedBall.Gui.IWindow window)
		{
			// One handler is shared by all four rooms, so the window passed on is the IconFrame
			// that was clicked; with no subscriber the click is dropped.
			if (AnyFrameClick != null)
			{
				AnyFrameClick(window);
			}
		}

		#endregion
	}
}
