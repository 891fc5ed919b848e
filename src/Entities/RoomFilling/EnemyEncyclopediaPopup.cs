/*
 * Runs the whole encyclopedia panel. It builds the pages, tabs, index and detail parts and
 * attaches them to itself, so moving only its own X moves them all together. The states Off,
 * LeftSide and RightSide are the three X positions 800, 0 and -800. A Tweener driven from Activity
 * slides between them through InterpolateBetween and settles the final state when the slide ends.
 * Setting CreepOrAbility rebuilds the index entries on their own clipped layer inside a scrolling
 * container. A click on a tab switches the list, and a click on a known entry fills the detail
 * page and slides the panel to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Math;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// The unit encyclopedia: a panel two pages wide that slides in from the right. The left page
	/// is the index, with a tab for creeps and one for abilities and a scrolling grid of entries;
	/// choosing a known entry slides the panel left to the right page, which shows that creep's or
	/// ability's name, portrait, stat bars and scrolling description. LeftSide and RightSide name
	/// the page on screen; Off is the panel moved out to the right.
	/// </summary>
	public partial class EnemyEncyclopediaPopup : PositionedObject, IDestroyable, IVisible
	{
		#region Enums

		/// <summary>
		/// Each state stands for one X of the panel; GetPositionFor and the CurrentState setter use
		/// the same three values.
		/// </summary>
		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Off = 2,
			LeftSide = 3,
			RightSide = 4
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		protected static Texture2D EncyclopediaPage;

		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Seconds a slide takes.
		/// </summary>
		public float SlideTime = .4f;

		/// <summary>
		/// Layout of the index grid, relative to the panel: entries in rows of IndexColumns, the
		/// first one centred at IndexFirstX, IndexFirstY.
		/// </summary>
		public int IndexColumns = 6;
		/// <summary>
		/// With 6 columns 120 apart starting at -300, the column centres run from -300 to 300.
		/// </summary>
		public float IndexCellWidth = 120;
		/// <summary>
		/// Rows go downwards: row r is centred at 120 - r * 110.
		/// </summary>
		public float IndexCellHeight = 110;
		public float IndexFirstX = -300;
		public float IndexFirstY = 120;

		/// <summary>
		/// How far right of the index page the detail page lies.
		/// </summary>
		const float PageWidth = 800;

		/// <summary>
		/// Stored as an int so that an undefined value reads back as Unknown; InterpolateBetween
		/// writes it directly during a slide.
		/// </summary>
		protected int mCurrentState;
		protected bool mVisible = true;
		protected Layer LayerProvidedByContainer;

		/// <summary>
		/// The index grid's own layer, clipped to the index area; the container and every entry are
		/// drawn on it.
		/// </summary>
		private Layer IndexLayer;
		private Sprite IndexPageSprite;
		private Sprite DetailPageSprite;
		private EncyclopediaTab CreepTab;
		private EncyclopediaTab AbilityTab;
		private SmoothScrollingContainer IndexContainer;
		/// <summary>
		/// FillIndex rebuilds this list; each entry is also attached to IndexContainer so it
		/// scrolls with it.
		/// </summary>
		private PositionedObjectList<EncyclopediaIndexEntry> IndexEntryList;
		private TextJupiterCrash SelectedNameText;
		private FullPortrait FullPortraitInstance;
		private UnitStatBars UnitStatBarsInstance;
		private ScrollingDescription DescriptionInstance;
		private ScrollIndicationArrow UpArrow;
		private ScrollIndicationArrow DownArrow;

		/// <summary>
		/// Which list the index shows; it changes only through the CreepOrAbility property, which
		/// refills the index.
		/// </summary>
		private IconFrame.CreepOrAbility mCreepOrAbility;
		private EnemyInfo mEnemyInfo;

		/// <summary>
		/// Runs a value from 0 to 1 for each slide; mFromVariableStateTween and
		/// mToVariableStateTween hold the two states it moves between.
		/// </summary>
		private Tweener mVariableStateTweener;
		private VariableState mFromVariableStateTween;
		private VariableState mToVariableStateTween;

		#endregion

		#region Events

		/// <summary>
		/// Raised on every set of Visible, even when the value does not change.
		/// </summary>
		public event EventHandler AfterVisibleSet;

		#endregion

		#region Properties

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
				// Setting a state jumps the panel straight to its place; Uninitialized and Unknown
				// leave it where it is.
				switch (CurrentState)
				{
					case VariableState.Off:
						SetPosition(PageWidth);
						break;
					case VariableState.LeftSide:
						SetPosition(0);
						break;
					case VariableState.RightSide:
						SetPosition(-PageWidth);
						break;
				}
			}
		}

		/// <summary>
		/// What the index lists. Setting it chooses the matching tab and fills the index again,
		/// scrolled to its top.
		/// </summary>
		public IconFrame.CreepOrAbility CreepOrAbility
		{
			get
			{
				return mCreepOrAbility;
			}
			set
			{
				mCreepOrAbility = value;
				// Any value other than Ability lists creeps.
				if (value == IconFrame.CreepOrAbility.Ability)
				{
					CreepTab.CurrentSelectedCategoryState = EncyclopediaTab.SelectedCategory.Unselected;
					AbilityTab.CurrentSelectedCategoryState = EncyclopediaTab.SelectedCategory.Selected;
				}
				else
				{
					CreepTab.CurrentSelectedCategoryState = EncyclopediaTab.SelectedCategory.Selected;
					AbilityTab.CurrentSelectedCategoryState = EncyclopediaTab.SelectedCategory.Unselected;
				}
				// The index is refilled on every set, even when the value is the same.
				FillIndex();
			}
		}

		/// <summary>
		/// The creep on the detail page; null empties the page.
		/// </summary>
		public EnemyInfo EnemyInfo
		{
			get
			{
				return mEnemyInfo;
			}
			set
			{
				mEnemyInfo = value;
				if (mEnemyInfo != null)
				{
					SelectedNameText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(mEnemyInfo.DisplayName);
					FullPortraitInstance.EnemyInfo = mEnemyInfo;
					UnitStatBarsInstance.EnemyInfo = mEnemyInfo;
					// Stat bars show only for creeps; ShowAbilityInfo hides them.
					UnitStatBarsInstance.Visible = true;
					ShowDescription(mEnemyInfo.LongDescription);
				}
				else
				{
					SelectedNameText.DisplayText = null;
					FullPortraitInstance.EnemyInfo = null;
					UnitStatBarsInstance.Visible = false;
					ShowDescription(null);
				}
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

		public EnemyEncyclopediaPopup(string contentManagerName, bool addToManagers)
			: base()
		{
			// The argument is ignored; the global content manager's name is stored and used for
			// every part.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			IndexLayer = new Layer();
			IndexLayer.Name = "IndexLayer";
			IndexPageSprite = new Sprite();
			IndexPageSprite.Name = "IndexPageSprite";
			DetailPageSprite = new Sprite();
			DetailPageSprite.Name = "DetailPageSprite";
			CreepTab = new EncyclopediaTab(ContentManagerName, false);
			CreepTab.Name = "CreepTab";
			AbilityTab = new EncyclopediaTab(ContentManagerName, false);
			AbilityTab.Name = "AbilityTab";
			IndexContainer = new SmoothScrollingContainer(ContentManagerName, false);
			IndexContainer.Name = "IndexContainer";
			IndexEntryList = new PositionedObjectList<EncyclopediaIndexEntry>();
			IndexEntryList.Name = "IndexEntryList";
			SelectedNameText = new TextJupiterCrash(ContentManagerName, false);
			SelectedNameText.Name = "SelectedNameText";
			FullPortraitInstance = new FullPortrait(ContentManagerName, false);
			FullPortraitInstance.Name = "FullPortraitInstance";
			UnitStatBarsInstance = new UnitStatBars(ContentManagerName, false);
			UnitStatBarsInstance.Name = "UnitStatBarsInstance";
			DescriptionInstance = new ScrollingDescription(ContentManagerName, false);
			DescriptionInstance.Name = "DescriptionInstance";
			UpArrow = new ScrollIndicationArrow(ContentManagerName, false);
			UpArrow.Name = "UpArrow";
			DownArrow = new ScrollIndicationArrow(ContentManagerName, false);
			DownArrow.Name = "DownArrow";
			mVariableStateTweener = new Tweener();
			// The tweener only reports its value; this callback turns that value into a position,
			// using the stored from and to states.
			mVariableStateTweener.PositionChanged = (value) => InterpolateBetween(mFromVariableStateTween, mToVariableStateTween, value);
			// When a slide ends, the handler sets the final state and hides the panel if it went
			// Off.
			mVariableStateTweener.Ended += OnVariableStateTweenerEnded;

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// The index grid draws on its own layer above the panel's, cut to the index area of the
		/// screen: from 5% to 95% of the width and 12.5% to 87.5% of the height, which is 720 by
		/// 360 units around the centre on an 800 by 480 camera.
		/// </summary>
		public virtual void AddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			SpriteManager.AddLayer(IndexLayer);
			// The index layer draws above the layer the panel was given, so the grid covers the
			// index page.
			SpriteManager.MoveLayerAboveLayer(IndexLayer, LayerProvidedByContainer);
			IndexLayer.UsePixelCoordinates();
			IndexLayer.LayerCameraSettings.LeftDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Right * .05);
			IndexLayer.LayerCameraSettings.RightDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Right * .95);
			IndexLayer.LayerCameraSettings.TopDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Bottom * .125);
			IndexLayer.LayerCameraSettings.BottomDestination = MathFunctions.RoundToInt(SpriteManager.Camera.DestinationRectangle.Bottom * .875);
			// The view is reduced by the same shares as the destination, 0.9 and 0.75, so things
			// on this layer are drawn at the same scale as on the camera.
			IndexLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth * .9f;
			IndexLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight * .75f;
			SpriteManager.AddToLayer(IndexPageSprite, LayerProvidedByContainer);
			SpriteManager.AddToLayer(DetailPageSprite, LayerProvidedByContainer);
			CreepTab.AddToManagers(LayerProvidedByContainer);
			AbilityTab.AddToManagers(LayerProvidedByContainer);
			// Only the index container goes on the index layer here; the entries join it there
			// when CreateIndexEntry adds them.
			IndexContainer.AddToManagers(IndexLayer);
			SelectedNameText.AddToManagers(LayerProvidedByContainer);
			FullPortraitInstance.AddToManagers(LayerProvidedByContainer);
			UnitStatBarsInstance.AddToManagers(LayerProvidedByContainer);
			DescriptionInstance.AddToManagers(LayerProvidedByContainer);
			UpArrow.AddToManagers(LayerProvidedByContainer);
			DownArrow.AddToManagers(LayerProvidedByContainer);
			// The index is not filled here; it stays empty until CreepOrAbility is set.
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			// Entries are walked backwards and the index is checked again, so an entry removed
			// during the loop neither skips another nor reads past the end.
			for (int i = IndexEntryList.Count - 1; i > -1; i--)
			{
				if (i < IndexEntryList.Count)
				{
					IndexEntryList[i].Activity();
				}
			}
			CreepTab.Activity();
			AbilityTab.Activity();
			IndexContainer.Activity();
			SelectedNameText.Activity();
			FullPortraitInstance.Activity();
			UnitStatBarsInstance.Activity();
			DescriptionInstance.Activity();
			UpArrow.Activity();
			DownArrow.Activity();
			// Slides advance only while Activity is called, by the frame's elapsed seconds.
			mVariableStateTweener.Update(TimeManager.SecondDifference);
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			// While the list is one-way, destroying entries does not take them out of it, so the
			// loop below can index it; the link is made two-way again at the end.
			IndexEntryList.MakeOneWay();

			if (IndexLayer != null)
			{
				SpriteManager.RemoveLayer(IndexLayer);
			}
			if (IndexPageSprite != null)
			{
				SpriteManager.RemoveSprite(IndexPageSprite);
			}
			if (DetailPageSprite != null)
			{
				SpriteManager.RemoveSprite(DetailPageSprite);
			}
			if (CreepTab != null)
			{
				CreepTab.Destroy();
				CreepTab.Detach();
			}
			if (AbilityTab != null)
			{
				AbilityTab.Destroy();
				AbilityTab.Detach();
			}
			for (int i = IndexEntryList.Count - 1; i > -1; i--)
			{
				IndexEntryList[i].Destroy();
			}
			if (IndexContainer != null)
			{
				IndexContainer.Destroy();
				IndexContainer.Detach();
			}
			if (SelectedNameText != null)
			{
				SelectedNameText.Destroy();
				SelectedNameText.Detach();
			}
			if (FullPortraitInstance != null)
			{
				FullPortraitInstance.Destroy();
				FullPortraitInstance.Detach();
			}
			if (UnitStatBarsInstance != null)
			{
				UnitStatBarsInstance.Destroy();
				UnitStatBarsInstance.Detach();
			}
			if (DescriptionInstance != null)
			{
				DescriptionInstance.Destroy();
				DescriptionInstance.Detach();
			}
			if (UpArrow != null)
			{
				UpArrow.Destroy();
				UpArrow.Detach();
			}
			if (DownArrow != null)
			{
				DownArrow.Destroy();
				DownArrow.Detach();
			}

			IndexEntryList.MakeTwoWay();
		}

		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// Both tabs share one handler, which tells them apart by their Kind.
			CreepTab.ClickNoSlide += OnTabClickNoSlide;
			AbilityTab.ClickNoSlide += OnTabClickNoSlide;
			if (IndexPageSprite.Parent == null)
			{
				IndexPageSprite.CopyAbsoluteToRelative();
				IndexPageSprite.AttachTo(this, false);
			}
			IndexPageSprite.Texture = EncyclopediaPage;
			// A texture scale of 0 leaves the size to the Width and Height set in
			// AssignCustomVariables.
			IndexPageSprite.TextureScale = 0f;
			if (DetailPageSprite.Parent == null)
			{
				DetailPageSprite.CopyAbsoluteToRelative();
				DetailPageSprite.AttachTo(this, false);
			}
			// Both pages use the same texture; the detail page is the same picture placed one page
			// width to the right.
			DetailPageSprite.Texture = EncyclopediaPage;
			DetailPageSprite.TextureScale = 0f;
			if (CreepTab.Parent == null)
			{
				CreepTab.CopyAbsoluteToRelative();
				CreepTab.AttachTo(this, false);
			}
			if (AbilityTab.Parent == null)
			{
				AbilityTab.CopyAbsoluteToRelative();
				AbilityTab.AttachTo(this, false);
			}
			if (IndexContainer.Parent == null)
			{
				IndexContainer.CopyAbsoluteToRelative();
				IndexContainer.AttachTo(this, false);
			}
			if (SelectedNameText.Parent == null)
			{
				SelectedNameText.CopyAbsoluteToRelative();
				SelectedNameText.AttachTo(this, false);
			}
			if (FullPortraitInstance.Parent == null)
			{
				FullPortraitInstance.CopyAbsoluteToRelative();
				FullPortraitInstance.AttachTo(this, false);
			}
			if (UnitStatBarsInstance.Parent == null)
			{
				UnitStatBarsInstance.CopyAbsoluteToRelative();
				UnitStatBarsInstance.AttachTo(this, false);
			}
			if (DescriptionInstance.Parent == null)
			{
				DescriptionInstance.CopyAbsoluteToRelative();
				DescriptionInstance.AttachTo(this, false);
			}
			// The description is given both arrows; like the other parts, they are attached to the
			// panel below.
			DescriptionInstance.UpArrow = UpArrow;
			DescriptionInstance.DownArrow = DownArrow;
			if (UpArrow.Parent == null)
			{
				UpArrow.CopyAbsoluteToRelative();
				UpArrow.AttachTo(this, false);
			}
			if (DownArrow.Parent == null)
			{
				DownArrow.CopyAbsoluteToRelative();
				DownArrow.AttachTo(this, false);
			}
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
			if (IndexLayer != null)
			{
				SpriteManager.RemoveLayer(IndexLayer);
			}
			SpriteManager.RemoveSpriteOneWay(IndexPageSprite);
			SpriteManager.RemoveSpriteOneWay(DetailPageSprite);
			CreepTab.RemoveFromManagers();
			AbilityTab.RemoveFromManagers();
			// Here the list is still two-way, so each Destroy also takes its entry out of the
			// list, and walking backwards keeps the next index valid.
			for (int i = IndexEntryList.Count - 1; i > -1; i--)
			{
				IndexEntryList[i].Destroy();
			}
			IndexContainer.RemoveFromManagers();
			SelectedNameText.RemoveFromManagers();
			FullPortraitInstance.RemoveFromManagers();
			UnitStatBarsInstance.RemoveFromManagers();
			DescriptionInstance.RemoveFromManagers();
			UpArrow.RemoveFromManagers();
			DownArrow.RemoveFromManagers();
		}

		/// <summary>
		/// Places the pages, the index and the detail page's parts, and empties the detail page.
		/// The panel starts on its left page.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				CreepTab.AssignCustomVariables(true);
				AbilityTab.AssignCustomVariables(true);
				IndexContainer.AssignCustomVariables(true);
				SelectedNameText.AssignCustomVariables(true);
				FullPortraitInstance.AssignCustomVariables(true);
				UnitStatBarsInstance.AssignCustomVariables(true);
				DescriptionInstance.AssignCustomVariables(true);
				UpArrow.AssignCustomVariables(true);
				DownArrow.AssignCustomVariables(true);
			}
			IndexPageSprite.Width = 760f;
			IndexPageSprite.Height = 460f;
			IndexPageSprite.RelativeX = 0f;
			IndexPageSprite.RelativeY = 0f;
			IndexPageSprite.RelativeZ = 0f;
			DetailPageSprite.Width = 760f;
			DetailPageSprite.Height = 460f;
			// Every part of the detail page is placed one page width right of the index page, so
			// it is centred on screen when the panel is at RightSide, -800.
			DetailPageSprite.RelativeX = PageWidth;
			DetailPageSprite.RelativeY = 0f;
			DetailPageSprite.RelativeZ = 0f;

			CreepTab.Kind = IconFrame.CreepOrAbility.Creep;
			CreepTab.RelativeX = 240f;
			CreepTab.RelativeY = 205f;
			CreepTab.RelativeZ = 2f;
			AbilityTab.Kind = IconFrame.CreepOrAbility.Ability;
			AbilityTab.RelativeX = 330f;
			AbilityTab.RelativeY = 205f;
			AbilityTab.RelativeZ = 2f;

			IndexContainer.IgnoreParentPosition = false;
			IndexContainer.ScrollsHorizontally = false;
			IndexContainer.ScrollsVertically = true;
			IndexContainer.ScaleX = 360f;
			IndexContainer.ScaleY = 180f;
			IndexContainer.MinY = 0f;
			// MinY and MaxY both 0 keep the empty container from scrolling until FillIndex sets
			// its range.
			IndexContainer.MaxY = 0f;
			IndexContainer.IsEncyclopediaUnitContainer = true;
			// The height of one row, 110.
			IndexContainer.PlayClickSoundPosition = (int)IndexCellHeight;
			IndexContainer.RelativeX = 0f;
			IndexContainer.RelativeY = 0f;
			IndexContainer.RelativeZ = 1f;
			IndexContainer.DraggableX = 0f;
			IndexContainer.DraggableY = 0f;

			// At RightSide the panel is at -800, so the name at 600 lands at -200 on screen, in
			// the left half of the detail page.
			SelectedNameText.RelativeX = PageWidth - 200f;
			SelectedNameText.RelativeY = 175f;
			SelectedNameText.RelativeZ = 1f;
			SelectedNameText.HorizontalAlignment = HorizontalAlignment.Center;
			SelectedNameText.TextInstanceVerticalAlignment = VerticalAlignment.Center;
			SelectedNameText.CurrentState = TextJupiterCrash.VariableState.DarkBlue;
			FullPortraitInstance.RelativeX = PageWidth - 200f;
			FullPortraitInstance.RelativeY = 30f;
			FullPortraitInstance.RelativeZ = 1f;
			UnitStatBarsInstance.RelativeX = PageWidth - 230f;
			UnitStatBarsInstance.RelativeY = -130f;
			UnitStatBarsInstance.RelativeZ = 1f;

			DescriptionInstance.IgnoreParentPosition = false;
			DescriptionInstance.ScaleX = 180f;
			DescriptionInstance.ScaleY = 150f;
			DescriptionInstance.TextMaxWidth = 360f;
			DescriptionInstance.StartingY = 150f;
			DescriptionInstance.NumberOfLinesBeforeScrollingIsAllowed = 15;
			DescriptionInstance.MinY = 150f;
			// At RightSide the description at 990 lands at 190 on screen, in the right half of the
			// page, with its arrows at the same X above and below it.
			DescriptionInstance.RelativeX = PageWidth + 190f;
			DescriptionInstance.RelativeY = 150f;
			DescriptionInstance.RelativeZ = 1f;
			DescriptionInstance.DraggableX = PageWidth + 190f;
			DescriptionInstance.DraggableY = 0f;
			UpArrow.CurrentState = ScrollIndicationArrow.VariableState.Up;
			UpArrow.RelativeX = PageWidth + 190f;
			UpArrow.RelativeY = 168f;
			UpArrow.RelativeZ = 1f;
			DownArrow.CurrentState = ScrollIndicationArrow.VariableState.Down;
			DownArrow.RelativeX = PageWidth + 190f;
			DownArrow.RelativeY = -168f;
			DownArrow.RelativeZ = 1f;

			if (Parent == null)
			{
				Z = 0f;
			}
			else if (Parent is Camera)
			{
				RelativeZ = -40f;
			}
			else
			{
				RelativeZ = 0f;
			}
			Visible = true;
			CurrentState = VariableState.LeftSide;
			EnemyInfo = null;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(IndexPageSprite);
			SpriteManager.ConvertToManuallyUpdated(DetailPageSprite);
			CreepTab.ConvertToManuallyUpdated();
			AbilityTab.ConvertToManuallyUpdated();
			for (int i = 0; i < IndexEntryList.Count; i++)
			{
				IndexEntryList[i].ConvertToManuallyUpdated();
			}
			IndexContainer.ConvertToManuallyUpdated();
			SelectedNameText.ConvertToManuallyUpdated();
			FullPortraitInstance.ConvertToManuallyUpdated();
			UnitStatBarsInstance.ConvertToManuallyUpdated();
			DescriptionInstance.ConvertToManuallyUpdated();
			UpArrow.ConvertToManuallyUpdated();
			DownArrow.ConvertToManuallyUpdated();
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// The name is always the global one, so the page texture is loaded at most once, while
			// the parts' content is requested on every call below.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				EncyclopediaPage = FlatRedBallServices.Load<Texture2D>(@"content/entities/roomfilling/enemyencyclopediapopup/encyclopediapage.png", ContentManagerName);
			}
			EncyclopediaTab.LoadStaticContent(contentManagerName);
			SmoothScrollingContainer.LoadStaticContent(contentManagerName);
			// FillIndex makes the entries later, but their content is loaded up front.
			EncyclopediaIndexEntry.LoadStaticContent(contentManagerName);
			TextJupiterCrash.LoadStaticContent(contentManagerName);
			FullPortrait.LoadStaticContent(contentManagerName);
			UnitStatBars.LoadStaticContent(contentManagerName);
			ScrollingDescription.LoadStaticContent(contentManagerName);
			ScrollIndicationArrow.LoadStaticContent(contentManagerName);
		}

		/// <summary>
		/// Moves the panel from firstState's place to secondState's by the share
		/// interpolationValue, for example from Off to LeftSide at 0.25 puts it at 600. The state
		/// read back is firstState until the value reaches 1.
		/// </summary>
		public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
		{
			float firstX = GetPositionFor(firstState);
			float secondX = GetPositionFor(secondState);
			SetPosition(firstX * (1 - interpolationValue) + secondX * interpolationValue);
			if (interpolationValue < 1)
			{
				// The state is written straight to the field, so the CurrentState setter's jump
				// does not undo the slide's position.
				mCurrentState = (int)firstState;
			}
			else
			{
				mCurrentState = (int)secondState;
			}
		}

		/// <summary>
		/// Starts a slide from fromState to toState over secondsToTake along the given curve; the
		/// state becomes toState when it ends.
		/// </summary>
		public void InterpolateToState(VariableState fromState, VariableState toState, double secondsToTake, InterpolationType interpolationType, Easing easing)
		{
			mFromVariableStateTween = fromState;
			mToVariableStateTween = toState;
			// The tween runs from 0 to 1, and each update calls InterpolateBetween through
			// PositionChanged.
			mVariableStateTweener.Start(0, 1, (float)secondsToTake, Tweener.GetInterpolationFunction(interpolationType, easing));
		}

		#endregion

		/// <summary>
		/// Shows the panel and slides it in from the right onto its index page.
		/// </summary>
		public void SlideOn()
		{
			Visible = true;
			// The slide always begins from the Off place, whatever the current position, and eases
			// out as it arrives.
			InterpolateToState(VariableState.Off, VariableState.LeftSide, SlideTime, InterpolationType.Quadratic, Easing.Out);
		}

		/// <summary>
		/// Slides the panel from the detail page back to the index page.
		/// </summary>
		public void SlideLeft()
		{
			InterpolateToState(VariableState.RightSide, VariableState.LeftSide, SlideTime, InterpolationType.Quadratic, Easing.InOut);
		}

		/// <summary>
		/// Slides the panel out to the right; it is hidden once it is out.
		/// </summary>
		public void SlideOff()
		{
			// The slide starts from the state read now; during another slide, that is still the
			// earlier slide's starting state.
			InterpolateToState(CurrentState, VariableState.Off, SlideTime, InterpolationType.Quadratic, Easing.In);
		}

		private void OnVariableStateTweenerEnded()
		{
			// Setting the property puts the panel exactly at the target's place after the last
			// tween step.
			CurrentState = mToVariableStateTween;
			if (mToVariableStateTween == VariableState.Off)
			{
				Visible = false;
			}
		}

		private static float GetPositionFor(VariableState state)
		{
			switch (state)
			{
				case VariableState.Off:
					return PageWidth;
				case VariableState.RightSide:
					return -PageWidth;
				// Uninitialized, Unknown and LeftSide all map to 0.
				default:
					return 0;
			}
		}

		private void SetPosition(float x)
		{
			// Unattached, the panel moves in world X; attached, it moves relative to its parent,
			// so slides work either way.
			if (Parent == null)
			{
				X = x;
			}
			else
			{
				RelativeX = x;
			}
		}

		/// <summary>
		/// Lists the playable creeps by their ListOrderingValue, or the abilities in their own
		/// order. Creeps the player has met in any level or unlocked, and abilities he has
		/// unlocked, show themselves; the others show a question mark.
		/// </summary>
		private void FillIndex()
		{
			// Each Destroy takes the last entry out of the two-way list, which is what ends this
			// loop.
			while (IndexEntryList.Count != 0)
			{
				IndexEntryList.Last.Destroy();
			}

			var playerSave = GlobalData.ProfileManager.PlayerSave;
			int index = 0;
			if (mCreepOrAbility == IconFrame.CreepOrAbility.Ability)
			{
				// Abilities are ordered by where their name stands in AbilityInfo.OrderedList.
				var abilities = GlobalContent.AbilityInfo.Values
					.OrderBy(item => AbilityInfo.OrderedList.IndexOf(item.Name));
				foreach (AbilityInfo abilityInfo in abilities)
				{
					var entry = CreateIndexEntry(index);
					entry.AbilityInfo = abilityInfo;
					entry.ShowQuestionMark = !playerSave.UnlockedAbilities.Contains(abilityInfo.Name);
					index++;
				}
			}
			else
			{
				// Creeps marked not playable are left out; the rest sort by ListOrderingValue,
				// with ties broken by their place in EnemyInfo.OrderedList.
				var creeps = GlobalContent.EnemyInfo.Values
					.Where(item => !item.IsNotPlayable)
					.OrderBy(item => item.ListOrderingValue)
					.ThenBy(item => EnemyInfo.OrderedList.IndexOf(item.Name));
				foreach (EnemyInfo enemyInfo in creeps)
				{
					var entry = CreateIndexEntry(index);
					entry.EnemyInfo = enemyInfo;
					var unlockStatus = playerSave.GetCreepUnlockStatusFor(enemyInfo.Name);
					// A creep with no unlock record counts as locked.
					bool isUnlocked = unlockStatus != null && unlockStatus.IsUnlocked;
					bool wasEncountered = playerSave.LevelStatus.Any(item => item.UnitsEncountered.Contains(enemyInfo.Name));
					// Only a creep that is both locked and never met shows the question mark.
					entry.ShowQuestionMark = !isUnlocked && !wasEncountered;
					index++;
				}
			}

			// The grid may be dragged up until its last row is in view. With 70 entries in rows of
			// 6 the last row's bottom is at 120 - 11 * 110 - 55 = -1145, so it may move up 965.
			int rows = (index + IndexColumns - 1) / IndexColumns;
			// Rows round up; with no entries, rows is 0, bottom is 120 + 110 - 55 = 175, and MaxY
			// stays 0.
			float bottom = IndexFirstY - (rows - 1) * IndexCellHeight - IndexCellHeight / 2;
			IndexContainer.MinY = 0;
			IndexContainer.MaxY = Math.Max(0, -IndexContainer.ScaleY - bottom);
			// The refilled list starts scrolled to the top and at rest.
			IndexContainer.RelativeY = 0;
			IndexContainer.RelativeYVelocity = 0;
		}

		private EncyclopediaIndexEntry CreateIndexEntry(int index)
		{
			var entry = new EncyclopediaIndexEntry(ContentManagerName, false);
			// Added to the index layer first, so the entry is drawn clipped with the grid.
			entry.AddToManagers(IndexLayer);
			// Attached to the container, the entry scrolls with it, and its place below is
			// relative to the container.
			entry.AttachTo(IndexContainer, false);
			// For index 7 with 6 columns, the entry is in column 1 and row 1, so x is -300 + 120 =
			// -180 and y is 120 - 110 = 10.
			entry.RelativeX = IndexFirstX + (index % IndexColumns) * IndexCellWidth;
			entry.RelativeY = IndexFirstY - (index / IndexColumns) * IndexCellHeight;
			entry.RelativeZ = 1f;
			entry.ClickNoSlide += OnIndexEntryClickNoSlide;
			IndexEntryList.Add(entry);
			return entry;
		}

		private void ShowDescription(string descriptionKey)
		{
			if (descriptionKey == null)
			{
				// A null key clears the text instead of being translated.
				DescriptionInstance.DisplayText = null;
			}
			else
			{
				DescriptionInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(descriptionKey);
			}
			// Every new text starts scrolled to its top.
			DescriptionInstance.ScrollToTop();
		}

		private void ShowAbilityInfo(AbilityInfo abilityInfo)
		{
			// The field is cleared directly, so the EnemyInfo setter's emptying of the page does
			// not run; EnemyInfo then reads null while an ability is shown.
			mEnemyInfo = null;
			SelectedNameText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(abilityInfo.DisplayName);
			FullPortraitInstance.AbilityInfo = abilityInfo;
			UnitStatBarsInstance.Visible = false;
			ShowDescription(abilityInfo.LongDescription);
		}

		private void OnTabClickNoSlide(IWindow callingWindow)
		{
			// Only the two tabs are wired to this handler, so the cast holds.
			var tab = (EncyclopediaTab)callingWindow;
			// Clicking the tab already chosen keeps the list and its scroll as they are.
			if (tab.Kind != mCreepOrAbility)
			{
				CreepOrAbility = tab.Kind;
			}
		}

		/// <summary>
		/// A known entry fills the detail page and slides the panel to it; a question mark does
		/// nothing.
		/// </summary>
		private void OnIndexEntryClickNoSlide(IWindow callingWindow)
		{
			// Only index entries are wired to this handler, so the cast holds.
			var entry = (EncyclopediaIndexEntry)callingWindow;
			if (!entry.ShowQuestionMark)
			{
				// An entry with no creep is taken to be an ability entry.
				if (entry.EnemyInfo != null)
				{
					EnemyInfo = entry.EnemyInfo;
				}
				else
				{
					ShowAbilityInfo(entry.AbilityInfo);
				}
				// The slide always starts from the index page's place.
				InterpolateToState(VariableState.LeftSide, VariableState.RightSide, SlideTime, InterpolationType.Quadratic, Easing.InOut);
			}
		}
	}
}
