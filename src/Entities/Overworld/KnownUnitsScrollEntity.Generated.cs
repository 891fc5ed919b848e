/*
 * Shows a horizontally scrolling strip of enemy icons for one level and game mode, with a
 * translated title text and a frame sprite drawn above the strip. Setting LevelInfo and GameMode
 * raises events whose handlers rebuild the icons. The rebuild only runs once both properties have
 * been set at least once. Each icon is placed on a clipped layer, attached to the scrolling
 * container, and shows either the unit's info or a question mark, depending on the player's save.
 * Adding or removing icons re-lays them out and resets how far the container may scroll, and
 * clicks on icons are forwarded through CreepIconClick.
 */
namespace NewBaron.Entities.Overworld
{
	public class KnownUnitsScrollEntity : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Gui.IClickable
	{
		/// <summary>
		/// Set only by OnAfterGameModeSet; until it is true, RefreshDisplayedUnits does nothing
		/// even though mGameMode already holds 0.
		/// </summary>
		private bool mHasSetGameMode;
		private bool mHasSetLevelInfo;
		/// <summary>
		/// Raw storage for CurrentTitlePositionState; 0 is TitlePosition.Uninitialized.
		/// InterpolateBetween writes it directly so that it can skip the setter's position
		/// snapping.
		/// </summary>
		protected int mCurrentTitlePositionState = 0;
		/// <summary>
		/// Shared by all instances and loaded by LoadStaticContent; each instance clones it into
		/// EntireScene so that sprite attachments and positions are not shared.
		/// </summary>
		protected static FlatRedBall.Scene SceneFile;
		/// <summary>
		/// Clipped layer that holds the icons; its viewport is sized in AddToManagers and
		/// ReAddToManagers so that icons scrolled outside the strip are not drawn.
		/// </summary>
		private FlatRedBall.Graphics.Layer mScrollableListLayer;
		/// <summary>
		/// Placed above the icon layer so the title text and frame draw over the icons.
		/// </summary>
		private FlatRedBall.Graphics.Layer AboveScrollableListLayer;
		private FlatRedBall.Scene EntireScene;
		/// <summary>
		/// Every icon built by RefreshDisplayedUnits; changes to it trigger the layout pass in
		/// OnIconListCollectionChanged and are forwarded to IconListCollectionChanged.
		/// </summary>
		private FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.BuildMenu.IconFrame> IconList;
		private NewBaron.Entities.RoomFilling.SmoothScrollingContainer SmoothScrollingContainerInstance;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextAlphaBetaInstance;
		/// <summary>
		/// Looked up by name in the cloned scene rather than created, so it shares EntireScene's
		/// positioning but is moved onto AboveScrollableListLayer.
		/// </summary>
		private FlatRedBall.Sprite KnownEnemiesFrame;
		private NewBaron.DataTypes.LevelInfo mLevelInfo;
		private int mGameMode;
		protected bool mIsPaused;
		/// <summary>
		/// Runs at the end of AddToManagers, after AssignCustomVariables has placed the container,
		/// so the drag reference the container takes reflects its final position.
		/// </summary>
		private void CustomInitialize()
		{
			SmoothScrollingContainerInstance.SetDraggableRelativeValuesToThis();
			InitializeLayer();
		}
		private void InitializeLayer()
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
		/// <summary>
		/// Lays out icons left to right and limits scrolling so the last icon can be dragged into
		/// view. Example with 3 icons: X = -186, -98, -10; innerWidth = 44 + 2*88 + 44 + 60 = 324;
		/// the container is 253*2 = 506 wide, so the extra width is negative and MinX = 0, which
		/// means no scrolling. With 10 icons, innerWidth = 940 and MinX = -434.
		/// </summary>
		void OnIconListCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			for (int i = 0; i < this.IconList.Count; i++)
			{
				this.IconList[i].RelativeX = FirstIconX + i * IconSpacing;
			}
			// ScaleX is a half-width, so it is doubled to get the full visible width.
			float containerWidth = this.SmoothScrollingContainerInstance.ScaleX * 2;
			// Half a spacing of margin on each side plus a 60-unit tail. With an empty list this
			// is 44 - 88 + 44 + 60 = 60, which always yields MinX 0.
			float innerWidth = IconSpacing/2 + (this.IconList.Count - 1) * IconSpacing + IconSpacing/2 + 60;
			float extraWidthOfInnerVsContainer = innerWidth - containerWidth;
			// MaxX is fixed at 0 elsewhere, so the container can slide left by at most the
			// overflow and never right of its start.
			if (extraWidthOfInnerVsContainer > 0)
			{
				this.SmoothScrollingContainerInstance.MinX = -extraWidthOfInnerVsContainer;
			}
			else
			{
				this.SmoothScrollingContainerInstance.MinX = 0;
			}
		}
		/// <summary>
		/// Subscribed in PostInitialize; the flag stays set, so every later LevelInfo assignment
		/// rebuilds the strip.
		/// </summary>
		void OnAfterLevelInfoSet(object sender, System.EventArgs e)
		{
			this.mHasSetLevelInfo = true;
			RefreshDisplayedUnits();
		}
		/// <summary>
		/// Rebuilds the whole strip from scratch, so it is correct to call it repeatedly. The old
		/// icons are destroyed, and one icon is created per id that GetListOfEnemiesForLevelAndMode
		/// returns, in that order.
		/// </summary>
		void RefreshDisplayedUnits()
		{
			if (this.mHasSetLevelInfo && this.mHasSetGameMode)
			{
				// Scrolls back to the start so that a shorter new list is not left scrolled past
				// its end.
				this.SmoothScrollingContainerInstance.RelativeX = 0;
				// This loop ends only because each icon's Destroy takes it out of IconList. Every
				// removal fires the collection-changed layout pass.
				while (this.IconList.Count != 0)
				{
					this.IconList[0].Destroy();
				}
				// The inner block below runs once per refresh; each Add to IconList re-runs the
				// layout, so positions are correct after the last icon.
				var enemyNames = this.GetListOfEnemiesForLevelAndMode();
				{
					NewBaron.DataTypes.EnemyInfo unit;
					if (enemyNames != null)
					{
						foreach (string unitId in enemyNames)
						{
							// Convert the string to an enemy unit
							unit = GlobalContent.EnemyInfo[unitId];
							// The icon is created without adding it to managers, so it can be put
							// on the clipped ScrollableListLayer rather than the default layer.
							NewBaron.Entities.GeneralGui.BuildMenu.IconFrame iconFrame = new NewBaron.Entities.GeneralGui.BuildMenu.IconFrame(ContentManagerName, false);
							iconFrame.AddToManagers(ScrollableListLayer);
							// Attaching to the container makes the icons move when the container
							// is dragged; RelativeX is assigned later by the layout handler.
							iconFrame.AttachTo(this.SmoothScrollingContainerInstance, false);
							iconFrame.CurrentContainerTypeState = NewBaron.Entities.GeneralGui.BuildMenu.IconFrame.ContainerType.InBuildMenu;
							iconFrame.CurrentState = NewBaron.Entities.GeneralGui.BuildMenu.IconFrame.VariableState.LevelSelectIcon;
							iconFrame.RelativeY = IconY;
							iconFrame.RelativeZ = .01f;
							// Clicks are routed through HandleIconFrameClick to this entity's
							// CreepIconClick event.
							iconFrame.ClickNoSlide += this.HandleIconFrameClick;
							this.IconList.Add(iconFrame);
							// An icon is revealed if the unit was met in this level or if its
							// unlock status says it is unlocked; the star is shown only for the
							// unlocked case.
							bool hasViewedUnit = GetWhetherUnitHasBeenEncountered(unitId);
							var unlockStatus = GlobalData.ProfileManager.PlayerSave.GetCreepUnlockStatusFor(unitId);
							bool hasUnlockedUnitToken = false;
							// A missing unlock record counts as not unlocked.
							if (unlockStatus != null)
							{
								hasUnlockedUnitToken = unlockStatus.IsUnlocked;
							}
							if (hasViewedUnit || hasUnlockedUnitToken)
							{
								iconFrame.EnemyInfo = unit;
								iconFrame.StarSpriteVisible = hasUnlockedUnitToken;
							}
							else
							{
								// Hidden units get no EnemyInfo; only the question mark is set.
								iconFrame.ShowQuestionMark = true;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds the enemy id list for the current level and mode and never returns null. GameMode
		/// 1 selects UnitsInSilver, 2 selects UnitsInGold, and any other value selects
		/// UnitsInLevel. When the level has a timed spawn CSV for the mode, the ids come from every
		/// pattern in every group, first occurrence first with duplicates dropped. The mode list is
		/// merged in, also without duplicates, only if UseUnitsInLevelAndTimedSpawnedUnits is set.
		/// Otherwise the mode list alone is copied as-is, duplicates included.
		/// </summary>
		System.Collections.Generic.IEnumerable<string> GetListOfEnemiesForLevelAndMode ()
		{
			var enemyNames = new System.Collections.Generic.List<string>();
			bool hasAddedFullList = false;
			// Reads LevelInfo and GameMode, so both must be set; RefreshDisplayedUnits guarantees
			// this through its flags.
			if (this.LevelInfo.GetHasTimedSpawnCsv(this.GameMode))
			{
				var spawnList = GlobalContent.LevelSpawnInfoTimed[this.LevelInfo.GetNameInSpawnCsv(this.GameMode)];
				foreach (var spawnGroup in spawnList.AllSpawnPatterns)
				{
					foreach (var timedPattern in spawnGroup)
					{
						foreach (string enemyName in timedPattern.Enemies)
						{
							if (enemyNames.Contains(enemyName) == false)
							{
								enemyNames.Add(enemyName);
							}
						}
					}
				}
			}
			else
			{
				// This is the list of enemy names to display.
				var unitNamesToAdd = this.LevelInfo.UnitsInLevel;  // prime it with Normal
				if (this.GameMode == 1)
				{
					unitNamesToAdd = this.LevelInfo.UnitsInSilver;
				}
				else if (this.GameMode == 2)
				{
					unitNamesToAdd = this.LevelInfo.UnitsInGold;
				}
				foreach(string nameToAdd in unitNamesToAdd)
				{
					enemyNames.Add(nameToAdd);
				}
				// Marks that the mode list is already present, so the merge step below does not
				// add it a second time.
				hasAddedFullList = true;
			}
			// Only reached with hasAddedFullList false when the timed branch ran, so this appends
			// mode-list units that the spawn patterns do not contain.
			if (this.LevelInfo.UseUnitsInLevelAndTimedSpawnedUnits && !hasAddedFullList)
			{
				var unitNamesToAdd = this.LevelInfo.UnitsInLevel;  // prime it with Normal
				if (this.GameMode == 1)
				{
					unitNamesToAdd = this.LevelInfo.UnitsInSilver;
				}
				else if (this.GameMode == 2)
				{
					unitNamesToAdd = this.LevelInfo.UnitsInGold;
				}
				foreach(string nameToAdd in unitNamesToAdd)
				{
					if (enemyNames.Contains(nameToAdd) == false)
					{
						enemyNames.Add(nameToAdd);
					}
				}
			}
			return enemyNames;
		}
		public event FlatRedBall.Gui.WindowEvent CreepIconClick;
		/// <summary>
		/// Passes the clicked icon window through unchanged; with no subscribers the click is
		/// dropped.
		/// </summary>
		void HandleIconFrameClick (FlatRedBall.Gui.IWindow window)
		{
			if (CreepIconClick != null)
			{
				CreepIconClick(window);
			}
		}
		/// <summary>
		/// Looks up the player's saved status for this level by LevelInfo.Name and checks whether
		/// the unit id is in its encountered list.
		/// </summary>
		bool GetWhetherUnitHasBeenEncountered(string unitId)
		{
			var levelPlayStatus = GlobalData.ProfileManager.PlayerSave.GetLevelStatus(LevelInfo.Name);
			return levelPlayStatus.UnitsEncountered.Contains(unitId);
		}
		void OnAfterGameModeSet(object sender, System.EventArgs e)
		{
			this.mHasSetGameMode = true;
			RefreshDisplayedUnits();
		}
		public static string ContentManagerName { get; set; }
		public enum TitlePosition
		{
			Uninitialized,
			Unknown,
			Above,
			Below
		}
		/// <summary>
		/// Unknown is returned for any stored int that is not an enum member. Setting Above or
		/// Below moves the title text and frame to fixed heights; setting Uninitialized or Unknown
		/// only stores the value and moves nothing.
		/// </summary>
		public TitlePosition CurrentTitlePositionState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(TitlePosition), mCurrentTitlePositionState) == false)
				{
					return TitlePosition.Unknown;
				}
				else
				{
					return (TitlePosition)mCurrentTitlePositionState;
				}
			}
			set
			{
				mCurrentTitlePositionState = (int)value;
				// The switch reads the getter, so it acts on the value just stored.
				switch(CurrentTitlePositionState)
				{
					case  TitlePosition.Above:
						// Each element is placed in world Y if it is unattached, or relative to
						// its parent if attached, matching how KnownEnemiesTextY and
						// KnownEnemiesFrameY resolve.
						if (TextAlphaBetaInstance.Parent == null)
						{
							this.KnownEnemiesTextY = -138f;
						}
						else
						{
							TextAlphaBetaInstance.RelativeY = -138f;
						}
						if (KnownEnemiesFrame.Parent == null)
						{
							this.KnownEnemiesFrameY = -140f;
						}
						else
						{
							KnownEnemiesFrame.RelativeY = -140f;
						}
						break;
					case  TitlePosition.Below:
						if (TextAlphaBetaInstance.Parent == null)
						{
							this.KnownEnemiesTextY = -218f;
						}
						else
						{
							TextAlphaBetaInstance.RelativeY = -218f;
						}
						if (KnownEnemiesFrame.Parent == null)
						{
							this.KnownEnemiesFrameY = -220f;
						}
						else
						{
							KnownEnemiesFrame.RelativeY = -220f;
						}
						break;
				}
			}
		}
		public FlatRedBall.Graphics.Layer ScrollableListLayer
		{
			get
			{
				return mScrollableListLayer;
			}
			private set
			{
				mScrollableListLayer = value;
			}
		}
		/// <summary>
		/// Passes straight through to the container; AssignCustomVariables sets it to false.
		/// </summary>
		public bool SmoothScrollingContainerInstanceIgnoreParentPosition
		{
			get
			{
				return SmoothScrollingContainerInstance.IgnoreParentPosition;
			}
			set
			{
				SmoothScrollingContainerInstance.IgnoreParentPosition = value;
			}
		}
		/// <summary>
		/// Returns and sets relative Y while the text has a parent, and world Y otherwise. The same
		/// number can mean a different spot depending on whether the text is attached.
		/// </summary>
		public float KnownEnemiesTextY
		{
			get
			{
				if (TextAlphaBetaInstance.Parent == null)
				{
					return this.TextAlphaBetaInstance.Y;
				}
				else
				{
					return this.TextAlphaBetaInstance.RelativeY;
				}
			}
			set
			{
				if (TextAlphaBetaInstance.Parent == null)
				{
					this.TextAlphaBetaInstance.Y = value;
				}
				else
				{
					this.TextAlphaBetaInstance.RelativeY = value;
				}
			}
		}
		/// <summary>
		/// Same parent-dependent rule as KnownEnemiesTextY, applied to the frame sprite.
		/// </summary>
		public float KnownEnemiesFrameY
		{
			get
			{
				if (KnownEnemiesFrame.Parent == null)
				{
					return this.KnownEnemiesFrame.Y;
				}
				else
				{
					return this.KnownEnemiesFrame.RelativeY;
				}
			}
			set
			{
				if (KnownEnemiesFrame.Parent == null)
				{
					this.KnownEnemiesFrame.Y = value;
				}
				else
				{
					this.KnownEnemiesFrame.RelativeY = value;
				}
			}
		}
		/// <summary>
		/// Backing delegate for BeforeLevelInfoSet; the LevelInfo setter invokes it directly.
		/// </summary>
		private System.EventHandler mBeforeLevelInfoSetEvent;
		public event System.EventHandler BeforeLevelInfoSet
		{
			add
			{
				// Lock-free add: combine with the current delegate and swap only if the field
				// still holds what was read. If another thread changed it first, CompareExchange
				// returns the newer value and the loop retries with that.
				System.EventHandler setHandler = mBeforeLevelInfoSetEvent;
				System.EventHandler comparandHandler;
				do
				{
					comparandHandler = setHandler;
					System.EventHandler newHandler = (System.EventHandler)System.Delegate.Combine(comparandHandler, value);
					setHandler = System.Threading.Interlocked.CompareExchange(ref mBeforeLevelInfoSetEvent, newHandler, comparandHandler);
				} while (setHandler != comparandHandler);
			}
			remove
			{
				// Same retry scheme as the add accessor, removing the handler instead of
				// combining.
				System.EventHandler setHandler = mBeforeLevelInfoSetEvent;
				System.EventHandler comparandHandler;
				do
				{
					comparandHandler = setHandler;
					System.EventHandler newHandler = (System.EventHandler)System.Delegate.Remove(comparandHandler, value);
					setHandler = System.Threading.Interlocked.CompareExchange(ref mBeforeLevelInfoSetEvent, newHandler, comparandHandler);
				} while (setHandler != comparandHandler);
			}
		}
		private System.EventHandler mAfterLevelInfoSetEvent;
		public event System.EventHandler AfterLevelInfoSet
		{
			add
			{
				System.EventHandler setHandler = mAfterLevelInfoSetEvent;
				System.EventHandler comparandHandler;
				do
				{
					comparandHandler = setHandler;
					System.EventHandler newHandler = (System.EventHandler)System.Delegate.Combine(comparandHandler, value);
					setHandler = System.Threading.Interlocked.CompareExchange(ref mAfterLevelInfoSetEvent, newHandler, comparandHandler);
				} while (setHandler != comparandHandler);
			}
			remove
			{
				System.EventHandler setHandler = mAfterLevelInfoSetEvent;
				System.EventHandler comparandHandler;
				do
				{
					comparandHandler = setHandler;
					System.EventHandler newHandler = (System.EventHandler)System.Delegate.Remove(comparandHandler, value);
					setHandler = System.Threading.Interlocked.CompareExchange(ref mAfterLevelInfoSetEvent, newHandler, comparandHandler);
				} while (setHandler != comparandHandler);
			}
		}
		/// <summary>
		/// Every assignment raises both events, even when the value is unchanged, so each
		/// assignment causes a rebuild once GameMode is also set. EventArgs is passed as null.
		/// </summary>
		public NewBaron.DataTypes.LevelInfo LevelInfo
		{
			get
			{
				return mLevelInfo;
			}
			set
			{
				if (mBeforeLevelInfoSetEvent != null)
				{
					mBeforeLevelInfoSetEvent(this, null);
				}
				// Stored between the two events, so Before handlers still see the old level and
				// After handlers see the new one.
				mLevelInfo = value;
				if (mAfterLevelInfoSetEvent != null)
				{
					mAfterLevelInfoSetEvent(this, null);
				}
			}
		}
		private System.EventHandler mBeforeGameModeSetEvent;
		public event System.EventHandler BeforeGameModeSet
		{
			add
			{
				System.EventHandler setHandler = mBeforeGameModeSetEvent;
				System.EventHandler comparandHandler;
				do
				{
					comparandHandler = setHandler;
					System.EventHandler newHandler = (System.EventHandler)System.Delegate.Combine(comparandHandler, value);
					setHandler = System.Threading.Interlocked.CompareExchange(ref mBeforeGameModeSetEvent, newHandler, comparandHandler);
				} while (setHandler != comparandHandler);
			}
			remove
			{
				System.EventHandler setHandler = mBeforeGameModeSetEvent;
				System.EventHandler comparandHandler;
				do
				{
					comparandHandler = setHandler;
					System.EventHandler newHandler = (System.EventHandler)System.Delegate.Remove(comparandHandler, value);
					setHandler = System.Threading.Interlocked.CompareExchange(ref mBeforeGameModeSetEvent, newHandler, comparandHandler);
				} while (setHandler != comparandHandler);
			}
		}
		private System.EventHandler mAfterGameModeSetEvent;
		public event System.EventHandler AfterGameModeSet
		{
			add
			{
				System.EventHandler setHandler = mAfterGameModeSetEvent;
				System.EventHandler comparandHandler;
				do
				{
					comparandHandler = setHandler;
					System.EventHandler newHandler = (System.EventHandler)System.Delegate.Combine(comparandHandler, value);
					setHandler = System.Threading.Interlocked.CompareExchange(ref mAfterGameModeSetEvent, newHandler, comparandHandler);
				} while (setHandler != comparandHandler);
			}
			remove
			{
				System.EventHandler setHandler = mAfterGameModeSetEvent;
				System.EventHandler comparandHandler;
				do
				{
					comparandHandler = setHandler;
					System.EventHandler newHandler = (System.EventHandler)System.Delegate.Remove(comparandHandler, value);
					setHandler = System.Threading.Interlocked.CompareExchange(ref mAfterGameModeSetEvent, newHandler, comparandHandler);
				} while (setHandler != comparandHandler);
			}
		}
		/// <summary>
		/// Same Before, store, After order as LevelInfo; OnAfterGameModeSet is subscribed to
		/// AfterGameModeSet and triggers the rebuild.
		/// </summary>
		public int GameMode
		{
			get
			{
				return mGameMode;
			}
			set
			{
				if (mBeforeGameModeSetEvent != null)
				{
					mBeforeGameModeSetEvent(this, null);
				}
				mGameMode = value;
				if (mAfterGameModeSetEvent != null)
				{
					mAfterGameModeSetEvent(this, null);
				}
			}
		}
		public event System.Collections.Specialized.NotifyCollectionChangedEventHandler IconListCollectionChanged;
		/// <summary>
		/// Layout inputs for OnIconListCollectionChanged and RefreshDisplayedUnits;
		/// AssignCustomVariables resets them to these same values during AddToManagers.
		/// </summary>
		public float FirstIconX = -186;
		public float IconY = 10;
		public float IconSpacing = 88;
		/// <summary>
		/// Takes the content manager name from the current screen and adds to managers immediately.
		/// </summary>
		public KnownUnitsScrollEntity () 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}
		public KnownUnitsScrollEntity (string contentManagerName) 
			: this(contentManagerName, true)
		{
			
		}
		public KnownUnitsScrollEntity (string contentManagerName, bool addToManagers) 
			: base()
		{
			// The content manager name is always the global one here; the name passed in is not
			// stored.
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}
		/// <summary>
		/// Order matters: static content must be loaded before SceneFile is cloned, child objects
		/// must exist before PostInitialize attaches them, and all of this must be in place before
		/// AddToManagers adds them to the engine.
		/// </summary>
		protected virtual void InitializeEntity (bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			EntireScene = SceneFile.Clone();
			
			
			// Scene text is translated once per instance on the cloned copy, so the shared
			// SceneFile keeps its original strings.
			for (int i = 0; i < EntireScene.Texts.Count; i++)
			{
				EntireScene.Texts[i].DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(EntireScene.Texts[i].DisplayText);
				EntireScene.Texts[i].AdjustPositionForPixelPerfectDrawing = true;
				
			}
			mScrollableListLayer = new FlatRedBall.Graphics.Layer();
			mScrollableListLayer.Name = "mScrollableListLayer";
			AboveScrollableListLayer = new FlatRedBall.Graphics.Layer();
			AboveScrollableListLayer.Name = "AboveScrollableListLayer";
			IconList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.BuildMenu.IconFrame>();
			IconList.Name = "IconList";
			SmoothScrollingContainerInstance = new NewBaron.Entities.RoomFilling.SmoothScrollingContainer(ContentManagerName, false);
			SmoothScrollingContainerInstance.Name = "SmoothScrollingContainerInstance";
			TextAlphaBetaInstance = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			TextAlphaBetaInstance.Name = "TextAlphaBetaInstance";
			// PostInitialize and later code read this sprite's Parent, so the scene must contain a
			// sprite with exactly this name.
			KnownEnemiesFrame = EntireScene.Sprites.FindByName("menu_map_known_enemy_frame_gold1");
			
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}
		/// <summary>
		/// Same layer setup as AddToManagers, but it calls ReAddToManagers on the children. It
		/// skips removing the frame first, AddToManagersBottomUp, and CustomInitialize, so custom
		/// variables and the drag setup are not applied again.
		/// </summary>
		public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddLayer(mScrollableListLayer);
			// The icon layer sits directly above the container's layer, and the upper layer is
			// stacked above the icon layer.
			FlatRedBall.SpriteManager.MoveLayerAboveLayer(mScrollableListLayer, LayerProvidedByContainer);
			mScrollableListLayer.UsePixelCoordinates();
			// The clip rectangle is a fixed fraction of the camera's destination rectangle,
			// rounded to whole pixels. For a 1280 by 720 destination: left 272, right 995, top
			// 567, bottom 696.
			mScrollableListLayer.LayerCameraSettings.LeftDestination = FlatRedBall.Math.MathFunctions.RoundToInt(FlatRedBall.SpriteManager.Camera.DestinationRectangle.Right * .2125);
			mScrollableListLayer.LayerCameraSettings.TopDestination = FlatRedBall.Math.MathFunctions.RoundToInt(FlatRedBall.SpriteManager.Camera.DestinationRectangle.Bottom * .78699997f);
			mScrollableListLayer.LayerCameraSettings.BottomDestination = FlatRedBall.Math.MathFunctions.RoundToInt(FlatRedBall.SpriteManager.Camera.DestinationRectangle.Bottom * .9661669f);
			mScrollableListLayer.LayerCameraSettings.RightDestination = FlatRedBall.Math.MathFunctions.RoundToInt(FlatRedBall.SpriteManager.Camera.DestinationRectangle.Right * .7775);
			// The layer's view size shrinks by the same kind of factors, so one unit inside the
			// strip keeps roughly the size it has on the main camera.
			mScrollableListLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth * .565f;
			mScrollableListLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight * .17916702f;
			FlatRedBall.SpriteManager.AddLayer(AboveScrollableListLayer);
			FlatRedBall.SpriteManager.MoveLayerAboveLayer(AboveScrollableListLayer, ScrollableListLayer);
			AboveScrollableListLayer.UsePixelCoordinates();
			// The upper layer copies the camera's view size only when the camera is orthogonal;
			// otherwise its pixel-coordinate defaults stay.
			if (FlatRedBall.SpriteManager.Camera.Orthogonal)
			{
				AboveScrollableListLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
				AboveScrollableListLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
			}
			EntireScene.AddToManagers(LayerProvidedByContainer);
			SmoothScrollingContainerInstance.ReAddToManagers(LayerProvidedByContainer);
			TextAlphaBetaInstance.ReAddToManagers(AboveScrollableListLayer);
			FlatRedBall.SpriteManager.AddToLayer(KnownEnemiesFrame, AboveScrollableListLayer);
		}
		/// <summary>
		/// Adds the entity, its layers, the scene, and the children to the engine, then applies
		/// custom variables and runs CustomInitialize. Passing null is allowed, and the constructor
		/// does this; LayerProvidedByContainer then stays null.
		/// </summary>
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddLayer(mScrollableListLayer);
			FlatRedBall.SpriteManager.MoveLayerAboveLayer(mScrollableListLayer, LayerProvidedByContainer);
			mScrollableListLayer.UsePixelCoordinates();
			mScrollableListLayer.LayerCameraSettings.LeftDestination = FlatRedBall.Math.MathFunctions.RoundToInt(FlatRedBall.SpriteManager.Camera.DestinationRectangle.Right * .2125);
			mScrollableListLayer.LayerCameraSettings.TopDestination = FlatRedBall.Math.MathFunctions.RoundToInt(FlatRedBall.SpriteManager.Camera.DestinationRectangle.Bottom * .78699997f);
			mScrollableListLayer.LayerCameraSettings.BottomDestination = FlatRedBall.Math.MathFunctions.RoundToInt(FlatRedBall.SpriteManager.Camera.DestinationRectangle.Bottom * .9661669f);
			mScrollableListLayer.LayerCameraSettings.RightDestination = FlatRedBall.Math.MathFunctions.RoundToInt(FlatRedBall.SpriteManager.Camera.DestinationRectangle.Right * .7775);
			mScrollableListLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth * .565f;
			mScrollableListLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight * .17916702f;
			FlatRedBall.SpriteManager.AddLayer(AboveScrollableListLayer);
			FlatRedBall.SpriteManager.MoveLayerAboveLayer(AboveScrollableListLayer, ScrollableListLayer);
			AboveScrollableListLayer.UsePixelCoordinates();
			if (FlatRedBall.SpriteManager.Camera.Orthogonal)
			{
				AboveScrollableListLayer.LayerCameraSettings.OrthogonalWidth = FlatRedBall.SpriteManager.Camera.OrthogonalWidth;
				AboveScrollableListLayer.LayerCameraSettings.OrthogonalHeight = FlatRedBall.SpriteManager.Camera.OrthogonalHeight;
			}
			EntireScene.AddToManagers(LayerProvidedByContainer);
			SmoothScrollingContainerInstance.AddToManagers(LayerProvidedByContainer);
			TextAlphaBetaInstance.AddToManagers(AboveScrollableListLayer);
			// The scene has just added the frame along with its other sprites; it is taken out of
			// the manager one way before being re-added on the upper layer, so it draws above the
			// icons.
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(KnownEnemiesFrame);
			FlatRedBall.SpriteManager.AddToLayer(KnownEnemiesFrame, AboveScrollableListLayer);
			// Custom variables are applied only after everything is added, which positions the
			// container and title before CustomInitialize reads the container position.
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}
		/// <summary>
		/// Clears the pause flag each frame, then updates the icons, the children, and the cloned
		/// scene.
		/// </summary>
		public virtual void Activity ()
		{
			mIsPaused = false;
			// Iterates backwards so that an icon removing itself during its Activity does not
			// shift the icons that have not yet been visited.
			for (int i = this.IconList.Count - 1; i > -1; i--)
			{
				if (i < this.IconList.Count)
				{
					// We do the extra if-check because activity could destroy any number of entities
					this.IconList[i].Activity();
				}
			}
			this.SmoothScrollingContainerInstance.Activity();
			this.TextAlphaBetaInstance.Activity();
			
			CustomActivity();
			EntireScene.ManageAll();
		}
		/// <summary>
		/// Tears down in the reverse of setup: the entity, the layers, the scene, the icons, the
		/// children, and the frame. The list is switched to one-way during this and restored to
		/// two-way afterwards.
		/// </summary>
		public virtual void Destroy ()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			IconList.MakeOneWay();
			if (this.ScrollableListLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(ScrollableListLayer);
			}
			if (this.AboveScrollableListLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(AboveScrollableListLayer);
			}
			if (EntireScene != null)
			{
				// The scene's content is unloaded unless the content manager name equals "Global".
				EntireScene.RemoveFromManagers(ContentManagerName != "Global");
			}
			// Reverse order keeps indices valid in case destroying an icon changes the list.
			for (int i = this.IconList.Count - 1; i > -1; i--)
			{
				this.IconList[i].Destroy();
			}
			if (this.SmoothScrollingContainerInstance != null)
			{
				this.SmoothScrollingContainerInstance.Destroy();
				this.SmoothScrollingContainerInstance.Detach();
			}
			if (this.TextAlphaBetaInstance != null)
			{
				this.TextAlphaBetaInstance.Destroy();
				this.TextAlphaBetaInstance.Detach();
			}
			if (KnownEnemiesFrame != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(KnownEnemiesFrame);
			}
			IconList.MakeTwoWay();
			CustomDestroy();
		}
		/// <summary>
		/// Wires event handlers and attaches the scene, container, text, and frame to this entity.
		/// ShapeManager's suppress flag is saved and restored around this work so that it does not
		/// leak out of the method.
		/// </summary>
		public virtual void PostInitialize ()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// Layout must be subscribed before the tunnel handler, so outside listeners see icons
			// that are already positioned.
			IconList.CollectionChanged += this.OnIconListCollectionChanged;
			IconList.CollectionChanged += this.OnIconListCollectionChangedTunnel;
			// These subscriptions are what make setting LevelInfo or GameMode rebuild the icon
			// strip.
			this.AfterLevelInfoSet += this.OnAfterLevelInfoSet;
			this.AfterGameModeSet += this.OnAfterGameModeSet;
			// Scene objects keep their current world placement by converting it to relative
			// offsets before they are attached.
			EntireScene.CopyAbsoluteToRelative(false);
			EntireScene.AttachAllDetachedTo(this, false);
			if (this.SmoothScrollingContainerInstance.Parent == null)
			{
				this.SmoothScrollingContainerInstance.CopyAbsoluteToRelative();
				this.SmoothScrollingContainerInstance.AttachTo(this, false);
			}
			// These values duplicate those in AssignCustomVariables, so the container is laid out
			// even if AddToManagers is never called.
			SmoothScrollingContainerInstance.ScaleX = 253f;
			SmoothScrollingContainerInstance.ScaleY = 43f;
			SmoothScrollingContainerInstance.MaxX = 0f;
			SmoothScrollingContainerInstance.IgnoreParentPosition = false;
			if (SmoothScrollingContainerInstance.Parent == null)
			{
				SmoothScrollingContainerInstance.X = -6f;
			}
			else
			{
				SmoothScrollingContainerInstance.RelativeX = -6f;
			}
			if (SmoothScrollingContainerInstance.Parent == null)
			{
				SmoothScrollingContainerInstance.Y = -192f;
			}
			else
			{
				SmoothScrollingContainerInstance.RelativeY = -192f;
			}
			if (this.TextAlphaBetaInstance.Parent == null)
			{
				this.TextAlphaBetaInstance.CopyAbsoluteToRelative();
				this.TextAlphaBetaInstance.AttachTo(this, false);
			}
			TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_KnownEnemies");
			if (TextAlphaBetaInstance.Parent == null)
			{
				TextAlphaBetaInstance.Y = -218f;
			}
			else
			{
				TextAlphaBetaInstance.RelativeY = -218f;
			}
			if (TextAlphaBetaInstance.Parent == null)
			{
				TextAlphaBetaInstance.Z = 3f;
			}
			else
			{
				TextAlphaBetaInstance.RelativeZ = 3f;
			}
			TextAlphaBetaInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
			// The frame is attached without changing its position; its height is set later through
			// KnownEnemiesFrameY and CurrentTitlePositionState.
			if (KnownEnemiesFrame.Parent == null)
			{
				this.KnownEnemiesFrame.AttachTo(this, false);
			}
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}
		/// <summary>
		/// Takes everything out of the engine without unloading the scene's content, and leaves the
		/// entity manually updated. Unlike Destroy, IconList stays two-way, so the destroyed icons
		/// also leave the list.
		/// </summary>
		public virtual void RemoveFromManagers ()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			if (this.ScrollableListLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(ScrollableListLayer);
			}
			if (this.AboveScrollableListLayer != null)
			{
				FlatRedBall.SpriteManager.RemoveLayer(AboveScrollableListLayer);
			}
			if (EntireScene != null)
			{
				EntireScene.RemoveFromManagers(false);
			}
			for (int i = this.IconList.Count - 1; i > -1; i--)
			{
				this.IconList[i].Destroy();
			}
			SmoothScrollingContainerInstance.RemoveFromManagers();
			TextAlphaBetaInstance.RemoveFromManagers();
			if (KnownEnemiesFrame != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(KnownEnemiesFrame);
			}
		}
		/// <summary>
		/// Resets the container geometry, the title text, the icon layout values, and the title
		/// position. The last assignment wins: the text is first put at -218 and the frame at -220,
		/// then setting TitlePosition.Above moves them to -138 and -140.
		/// </summary>
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			// Children's own custom variables are reapplied only on request; AddToManagersBottomUp
			// passes false.
			if (callOnContainedElements)
			{
				SmoothScrollingContainerInstance.AssignCustomVariables(true);
				TextAlphaBetaInstance.AssignCustomVariables(true);
			}
			SmoothScrollingContainerInstance.CurrentState = NewBaron.Entities.RoomFilling.SmoothScrollingContainer.VariableState.Horizontal2D;
			SmoothScrollingContainerInstance.ScaleX = 253f;
			SmoothScrollingContainerInstance.ScaleY = 43f;
			SmoothScrollingContainerInstance.MaxX = 0f;
			SmoothScrollingContainerInstance.IgnoreParentPosition = false;
			if (SmoothScrollingContainerInstance.Parent == null)
			{
				SmoothScrollingContainerInstance.X = -6f;
			}
			else
			{
				SmoothScrollingContainerInstance.RelativeX = -6f;
			}
			if (SmoothScrollingContainerInstance.Parent == null)
			{
				SmoothScrollingContainerInstance.Y = -192f;
			}
			else
			{
				SmoothScrollingContainerInstance.RelativeY = -192f;
			}
			TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_KnownEnemies");
			if (TextAlphaBetaInstance.Parent == null)
			{
				TextAlphaBetaInstance.Y = -218f;
			}
			else
			{
				TextAlphaBetaInstance.RelativeY = -218f;
			}
			if (TextAlphaBetaInstance.Parent == null)
			{
				TextAlphaBetaInstance.Z = 3f;
			}
			else
			{
				TextAlphaBetaInstance.RelativeZ = 3f;
			}
			TextAlphaBetaInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
			FirstIconX = -186f;
			IconY = 10f;
			IconSpacing = 88f;
			this.SmoothScrollingContainerInstanceIgnoreParentPosition = false;
			this.KnownEnemiesTextY = -218f;
			this.KnownEnemiesFrameY = -220f;
			this.CurrentTitlePositionState = TitlePosition.Above;
		}
		/// <summary>
		/// Dependencies are brought up to date before automatic updating stops, so the entity, the
		/// scene, the icons, and the children freeze in their current positions.
		/// </summary>
		public virtual void ConvertToManuallyUpdated ()
		{
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			EntireScene.ConvertToManuallyUpdated();
			
			for (int i = 0; i < this.IconList.Count; i++)
			{
				this.IconList[i].ConvertToManuallyUpdated();
			}
			this.SmoothScrollingContainerInstance.ConvertToManuallyUpdated();
			this.TextAlphaBetaInstance.ConvertToManuallyUpdated();
		}
		static object mLockObject = new object();
		static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
		static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Throws for a null or empty name, then always switches to the global content manager.
		/// SceneFile is loaded only the first time that name is seen. The static content of the two
		/// child entity types is requested on every call.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				// The lock covers only the unload-registration list; the LoadedContentManagers
				// check above it runs outside the lock.
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("KnownUnitsScrollEntityStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/overworld/knownunitsscrollentity/scenefile.scnx", ContentManagerName);
			}
			NewBaron.Entities.RoomFilling.SmoothScrollingContainer.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}
		public static void UnloadStaticContent ()
		{
		}
		/// <summary>
		/// Starts moving the text and frame toward the target state's heights at a constant speed,
		/// then schedules StopStateInterpolation after secondsToTake. Example: text at -218 moving
		/// to Above over 0.5 s gets (-138 + 218) / 0.5 = 160 units per second. For Uninitialized or
		/// Unknown nothing moves, but the stop instruction is still queued.
		/// </summary>
		public FlatRedBall.Instructions.Instruction InterpolateToState (TitlePosition stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case  TitlePosition.Above:
					if (this.TextAlphaBetaInstance.Parent != null)
					{
						TextAlphaBetaInstance.RelativeYVelocity = (-138f - TextAlphaBetaInstance.RelativeY) / (float)secondsToTake;
					}
					else
					{
						TextAlphaBetaInstance.YVelocity = (-138f - TextAlphaBetaInstance.Y) / (float)secondsToTake;
					}
					if (this.KnownEnemiesFrame.Parent != null)
					{
						KnownEnemiesFrame.RelativeYVelocity = (-140f - KnownEnemiesFrame.RelativeY) / (float)secondsToTake;
					}
					else
					{
						KnownEnemiesFrame.YVelocity = (-140f - KnownEnemiesFrame.Y) / (float)secondsToTake;
					}
					break;
				case  TitlePosition.Below:
					if (this.TextAlphaBetaInstance.Parent != null)
					{
						TextAlphaBetaInstance.RelativeYVelocity = (-218f - TextAlphaBetaInstance.RelativeY) / (float)secondsToTake;
					}
					else
					{
						TextAlphaBetaInstance.YVelocity = (-218f - TextAlphaBetaInstance.Y) / (float)secondsToTake;
					}
					if (this.KnownEnemiesFrame.Parent != null)
					{
						KnownEnemiesFrame.RelativeYVelocity = (-220f - KnownEnemiesFrame.RelativeY) / (float)secondsToTake;
					}
					else
					{
						KnownEnemiesFrame.YVelocity = (-220f - KnownEnemiesFrame.Y) / (float)secondsToTake;
					}
					break;
			}
			// When the instruction runs, it zeroes the velocities and sets the state through the
			// setter, which snaps both elements exactly onto the target heights.
			FlatRedBall.Instructions.Instruction instruction = new FlatRedBall.Instructions.DelegateInstruction<TitlePosition>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		/// <summary>
		/// Zeroes the velocities that InterpolateToState applied, in whichever frame, relative or
		/// world, each element uses, then assigns the state. For Above and Below that assignment
		/// fixes any overshoot.
		/// </summary>
		public void StopStateInterpolation (TitlePosition stateToStop)
		{
			switch(stateToStop)
			{
				case  TitlePosition.Above:
					if (this.TextAlphaBetaInstance.Parent != null)
					{
						TextAlphaBetaInstance.RelativeYVelocity = 0f;
					}
					else
					{
						TextAlphaBetaInstance.YVelocity = 0f;
					}
					if (this.KnownEnemiesFrame.Parent != null)
					{
						KnownEnemiesFrame.RelativeYVelocity = 0f;
					}
					else
					{
						KnownEnemiesFrame.YVelocity = 0f;
					}
					break;
				case  TitlePosition.Below:
					if (this.TextAlphaBetaInstance.Parent != null)
					{
						TextAlphaBetaInstance.RelativeYVelocity = 0f;
					}
					else
					{
						TextAlphaBetaInstance.YVelocity = 0f;
					}
					if (this.KnownEnemiesFrame.Parent != null)
					{
						KnownEnemiesFrame.RelativeYVelocity = 0f;
					}
					else
					{
						KnownEnemiesFrame.YVelocity = 0f;
					}
					break;
			}
			this.CurrentTitlePositionState = stateToStop;
		}
		/// <summary>
		/// Linearly blends the two states' heights without animation. Example: Above to Below at
		/// 0.25 gives text -138*0.75 + -218*0.25 = -158 and frame -140*0.75 + -220*0.25 = -160. A
		/// state other than Above or Below contributes 0.
		/// </summary>
		public void InterpolateBetween (TitlePosition firstState, TitlePosition secondState, float interpolationValue)
		{
			bool instructionsExecuted = true;
			float TextAlphaBetaInstanceYFirstValue= 0;
			float TextAlphaBetaInstanceYSecondValue= 0;
			bool KnownEnemiesFrameExecuted = true;
			float KnownEnemiesFrameYFirstValue= 0;
			float KnownEnemiesFrameYSecondValue= 0;
			switch(firstState)
			{
				case  TitlePosition.Above:
					TextAlphaBetaInstanceYFirstValue = -138f;
					KnownEnemiesFrameYFirstValue = -140f;
					break;
				case  TitlePosition.Below:
					TextAlphaBetaInstanceYFirstValue = -218f;
					KnownEnemiesFrameYFirstValue = -220f;
					break;
			}
			switch(secondState)
			{
				case  TitlePosition.Above:
					TextAlphaBetaInstanceYSecondValue = -138f;
					KnownEnemiesFrameYSecondValue = -140f;
					break;
				case  TitlePosition.Below:
					TextAlphaBetaInstanceYSecondValue = -218f;
					KnownEnemiesFrameYSecondValue = -220f;
					break;
			}
			if (instructionsExecuted)
			{
				if (this.TextAlphaBetaInstance.Parent != null)
				{
					TextAlphaBetaInstance.RelativeY = TextAlphaBetaInstanceYFirstValue * (1 - interpolationValue) + TextAlphaBetaInstanceYSecondValue * interpolationValue;
				}
				else
				{
					this.KnownEnemiesTextY = TextAlphaBetaInstanceYFirstValue * (1-interpolationValue) + TextAlphaBetaInstanceYSecondValue * interpolationValue;
				}
				if (KnownEnemiesFrameExecuted)
				{
					if (this.KnownEnemiesFrame.Parent != null)
					{
						KnownEnemiesFrame.RelativeY = KnownEnemiesFrameYFirstValue * (1 - interpolationValue) + KnownEnemiesFrameYSecondValue * interpolationValue;
					}
					else
					{
						this.KnownEnemiesFrameY = KnownEnemiesFrameYFirstValue * (1-interpolationValue) + KnownEnemiesFrameYSecondValue * interpolationValue;
					}
					// The state stays firstState until the blend reaches 1 and is stored without
					// the setter, so these blended positions are not snapped.
					if (interpolationValue < 1)
					{
						this.mCurrentTitlePositionState = (int)firstState;
					}
					else
					{
						this.mCurrentTitlePositionState = (int)secondState;
					}
				}
			}
		}
		/// <summary>
		/// Only resets ContentManagerName to the global manager; neither state has content to load.
		/// </summary>
		public static void PreloadStateContent (TitlePosition state, string contentManagerName)
		{
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				case  TitlePosition.Above:
					break;
				case  TitlePosition.Below:
					break;
			}
		}
		/// <summary>
		/// Like GetFile: only the exact key "SceneFile" resolves, and any other name returns null.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
			}
			return null;
		}
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
			}
			return null;
		}
		/// <summary>
		/// Instance form of the same lookup, returning the shared static scene rather than this
		/// instance's clone.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
			}
			return null;
		}
		/// <summary>
		/// The layer given to AddToManagers, ReAddToManagers, or MoveToLayer; cursor hit tests are
		/// made against it.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		/// <summary>
		/// Checks run cheapest first: paused, hidden layer, and cursor off the layer all return
		/// false. After that, any of the scene, the container, the text, or a visible,
		/// non-transparent frame under the cursor counts as a hit.
		/// </summary>
		public virtual bool HasCursorOver (FlatRedBall.Gui.Cursor cursor)
		{
			if (this.mIsPaused)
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
			if (cursor.IsOn3D(EntireScene, LayerProvidedByContainer))
			{
				return true;
			}
			if (SmoothScrollingContainerInstance.HasCursorOver(cursor))
			{
				return true;
			}
			if (TextAlphaBetaInstance.HasCursorOver(cursor))
			{
				return true;
			}
			if (KnownEnemiesFrame.Alpha != 0 && KnownEnemiesFrame.AbsoluteVisible && cursor.IsOn3D(KnownEnemiesFrame, LayerProvidedByContainer))
			{
				return true;
			}
			return false;
		}
		public virtual bool WasClickedThisFrame (FlatRedBall.Gui.Cursor cursor)
		{
			// A click counts only on a frame where the primary click happened and the cursor is
			// over this entity.
			return cursor.PrimaryClick && this.HasCursorOver(cursor);
		}
		/// <summary>
		/// The flag blocks cursor hits until the next Activity call clears it.
		/// </summary>
		public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}
		/// <summary>
		/// Exempts this entity, its scene, its children, and its frame from instruction pausing, so
		/// their scheduled instructions, such as the one queued by InterpolateToState, keep running
		/// while paused.
		/// </summary>
		public virtual void SetToIgnorePausing ()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(EntireScene);
			SmoothScrollingContainerInstance.SetToIgnorePausing();
			TextAlphaBetaInstance.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(KnownEnemiesFrame);
		}
		/// <summary>
		/// Moves only the scene and the two children. The icon layer, the upper layer, and the
		/// frame keep their current layer and stacking.
		/// </summary>
		public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(EntireScene);
			}
			EntireScene.AddToManagers(layerToMoveTo);
			SmoothScrollingContainerInstance.MoveToLayer(layerToMoveTo);
			TextAlphaBetaInstance.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
		/// <summary>
		/// Re-raises IconList changes on the public event with the list as the sender; it runs
		/// after the layout handler because it was subscribed second.
		/// </summary>
		void OnIconListCollectionChangedTunnel (object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (this.IconListCollectionChanged != null)
			{
				IconListCollectionChanged(sender, e);
			}
		}
	}
}
