/*
 * Builds a vertically scrolling list of research progress bars, one per enemy, and animates them
 * growing one after another while keeping the growing one in view. AddEntry creates a display and
 * adds it to ResearchDisplayList. The list's change event then positions the display in the
 * scrolling container, hooks its growth-finished event and widens the scroll range. StartGrowth
 * starts the first display and HandleGrowthFinished starts each next one; after the last,
 * AllResearchFinishedGrowing is raised and IndexOfGrowing returns to -1. While an index is set,
 * each Activity frame drives the container toward that entry and blocks manual scrolling. The
 * NewResearch/NoNewResearch state only toggles the "no new research" text and its two divider
 * bars.
 */
#define __ANDROID__
#define REQUIRES_PRIMARY_THREAD_LOADING
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using NewBaron.Entities.RoomFilling;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.GameScreen
{
	public partial class ResearchScroll : PositionedObject, IDestroyable, IVisible, FlatRedBall.Gui.IClickable
	{
		#region Fields
		private bool shouldAutoScroll = true;
		
		// This is made global so that static lazy-loaded content can access it.
		public static string ContentManagerName { get; set; }
		
		/// <summary>
		/// -1 means no display is growing. Otherwise it is the list index of the display currently
		/// growing, which ScrollCurrentGrowingIntoView reads every frame.
		/// </summary>
		private int mIndexOfGrowing = -1;
	    private Layer mClipLayer;

		/// <summary>
		/// Y offset above this object at which the first entry is placed, and the line the growing
		/// entry is scrolled toward.
		/// </summary>
		public float StartingY = 72f;
		/// <summary>
		/// Vertical distance between consecutive entries; OnListChanged also uses half of it as an
		/// entry's half-height when computing the scroll range.
		/// </summary>
		public float EntrySpacing = 100f;
		protected bool mVisible = true;

		private int IndexOfGrowing
		{
			get { return this.mIndexOfGrowing; }
			set { this.mIndexOfGrowing = value; }
		}

	    public Layer ClipLayer
	    {
	        get { return this.mClipLayer; }
	        // The container's layer and AddEntry's layer for new displays both come from here, so
	        // set it before adding entries.
	        set
	        {
	            mClipLayer = value;
	            this.SmoothScrollingContainerInstance.Layer = value;
	        }
	    }
		
		public ResearchAcquired CurrentResearchAcquiredState
		{
			get
			{
				// The backing field is a plain protected int, so any value that is not a defined
				// enum member reads back as Unknown.
				if (Enum.IsDefined(typeof(ResearchAcquired), mCurrentResearchAcquiredState))
				{
					return (ResearchAcquired)mCurrentResearchAcquiredState;
				}
				else
				{
                    return ResearchAcquired.Unknown;
				}
			}
			set
			{
				mCurrentResearchAcquiredState = (int)value;
				// Only the two real states change visibility. Assigning Uninitialized or Unknown
				// stores the value and leaves the bars and text as they were.
				switch(CurrentResearchAcquiredState)
				{

                    case ResearchAcquired.NewResearch:
						NoResearchAboveBarVisible = false;
						NoResearchBelowBarVisible = false;
						NoResearchTextVisible = false;
						break;
                    case ResearchAcquired.NoNewResearch:
                        NoResearchAboveBarVisible = true;
                        NoResearchBelowBarVisible = true;
                        NoResearchTextVisible = true;
                        break;
				}
			}
		}
		
		
        /// <summary>
        /// The bar starts at killsBefore and grows to killsBefore + newKills, out of
        /// UnlockRequirement for a full bar. For example, 3 earlier kills, 2 new kills and a
        /// requirement of 10 grows the bar from 3 to 5 of 10.
        /// </summary>
        internal void AddEntry(NewBaron.DataTypes.EnemyInfo enemyInfo, int killsBefore, int newKills)
        {
            var researchDisplay = new ResearchDisplay(ContentManagerName, false);
            researchDisplay.AddToManagers(ClipLayer);

            researchDisplay.DiscreteValueToGrowTo = newKills + killsBefore;
            researchDisplay.EmptyDiscreteValue = 0;
            researchDisplay.DiscreteFullBarRequirement = enemyInfo.UnlockRequirement;
            researchDisplay.StartingDiscreteValue = killsBefore;

            researchDisplay.EnemyInfo = enemyInfo;

            researchDisplay.PerformAndroidAdjustments();

            // Adding raises CollectionChanged, so OnListChanged attaches, places and hooks this
            // display; every value above must be set before this line.
            ResearchDisplayList.Add(researchDisplay);
        }
		
		
		private void CustomInitialize()
		{
		}
		
		private void CustomActivity()
		{
            ScrollCurrentGrowingIntoView();
		}
		
		private void CustomDestroy()
		{
		}

        /// <summary>
        /// Call after all entries are added. With an empty list the finished event fires at once
        /// and IndexOfGrowing stays -1, so scrolling input remains enabled.
        /// </summary>
        public void StartGrowth()
        {
            if (ResearchDisplayList.Count > 0)
            {
                ResearchDisplayList[0].StartGrowth();
                this.IndexOfGrowing = 0;
            }
            else
            {
                if (AllResearchFinishedGrowing != null)
                {
                    AllResearchFinishedGrowing(this, null);
                }
            }
        }

        private void ScrollCurrentGrowingIntoView()
        {
            if(this.IndexOfGrowing != -1)
            {
                var researchDisplay = ResearchDisplayList[IndexOfGrowing];

                // Target: the growing entry's world Y should equal this object's Y plus StartingY.
                var cy = this.Y + StartingY;
                var ry = researchDisplay.Y;
                var yDifference = cy - ry;
                this.SmoothScrollingContainerInstance.ScrollingInputEnabled = false;

                // Velocity equals the remaining distance, so the container slows as it closes in.
                // For example, with this.Y 0 and the entry at -128, yDifference is 72 - (-128) =
                // 200 and the container moves up at 200 units per second, less each frame.
                SmoothScrollingContainerInstance.RelativeYVelocity = yDifference;

                // When moving up, stop at MaxY so the list never scrolls past its last entry even
                // if the growing entry cannot reach the target line.
                if (yDifference > 0 &&  this.SmoothScrollingContainerInstance.RelativeY >= this.SmoothScrollingContainerInstance.MaxY)
                {
                    this.SmoothScrollingContainerInstance.RelativeYVelocity = 0;
                    this.SmoothScrollingContainerInstance.RelativeY = this.SmoothScrollingContainerInstance.MaxY;
                }
            }
            else
            {
                // Manual scrolling is given back only once no entry is growing.
                this.SmoothScrollingContainerInstance.ScrollingInputEnabled = true;
            }
            
        }

        /// <summary>
        /// The quarter-unit shifts add up, so each further call moves these elements again.
        /// </summary>
        public void PerformAndroidAdjustments()
        {
            this.TextAlphaBetaInstance.RelativeX += 0.25f;
            this.NoResearchText.RelativeX -= 0.25f;

            this.NoResearchBelowBar.RelativeX -= 0.25f;
            this.NoResearchBelowBar.RelativeY -= 0.25f;

            this.NoResearchAboveBar.RelativeX -= 0.25f;
            this.NoResearchAboveBar.RelativeY -= 0.25f;
        }

		
		#region Event Handlers and AddTo/RemoveFroms
		
		
		private void OnListChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{

            int itemCount = ResearchDisplayList.Count;

            // Each entry sits EntrySpacing below the previous one. For example, the third entry
            // (count 3) gets 72 + 2 * -100 = -128.
            float z = StartingY + (itemCount-1)* - EntrySpacing;

            var displayed = ResearchDisplayList.Last;
            if (displayed != null)
            {
                displayed.AttachTo(SmoothScrollingContainerInstance, false);
                displayed.RelativeY = z;

                float halfResearchHeight = this.EntrySpacing / 2;

                var top = displayed.RelativeY - halfResearchHeight;

                // Every added display is chained into the growth sequence through this handler.
                displayed.GrowthFinished += HandleGrowthFinished;

                // Scroll range is what the newest entry's bottom extends past the container's
                // ScaleY of 168. For three entries, the bottom is -128 - 50 = -178, so maxY =
                // -(-178 + 168) = 10. For one entry, the bottom is 22, maxY is -190, and the range
                // is clamped to 0.
                float maxY = -(top + this.SmoothScrollingContainerInstance.ScaleY);

                this.SmoothScrollingContainerInstance.MaxY = Math.Max(maxY, 0);
            }
		}

        void HandleGrowthFinished(ResearchDisplay obj)
        {

            int index = this.ResearchDisplayList.IndexOf(obj);
            // If a later display exists, it is started and becomes the scroll target; finishing
            // the last display ends the sequence.
            if (index  < this.ResearchDisplayList.Count - 1)
            {
                this.IndexOfGrowing = index + 1;
                this.ResearchDisplayList[index + 1].StartGrowth();

            }
            else
            {
                if (AllResearchFinishedGrowing != null)
                {
                    AllResearchFinishedGrowing(this, null);
                }

                // Reset after raising the event, so handlers still see the last index as growing
                // and input is re-enabled on the next Activity.
                this.IndexOfGrowing = -1;
            }
        }

        private void OnAllResearchFinishedGrowing(object sender, EventArgs args)
        {

        }

		/// <summary>
		/// Re-raised by OnListChangedTunnel with the list as sender.
		/// </summary>
		public event System.Collections.Specialized.NotifyCollectionChangedEventHandler ListChanged;
        public event System.EventHandler AllResearchFinishedGrowing;

		/// <summary>
		/// Event raised when the Visible property is changing.  This is raised
		/// before Visible is actually changed.
		/// </summary>
		public event System.EventHandler BeforeVisibleSet;

		/// <summary>
		/// Event raised when the Visible property has been changed.  This is raised
		/// after Visible is changed, but it can also be raise even when Visible does
		/// not change value.
		/// </summary>
		public event System.EventHandler AfterVisibleSet;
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
                mVisible= value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
			}
		}

		public bool IgnoresParentVisibility { get; set; }


		/// <summary>
		/// Returns whether this is both Visible and the parent is visible (recursively).
		/// </summary>
		/// <remarks>
		/// Use this property to determine if an object is truly visible on the screen.
		/// Use the Visible property to determine if an object has itself hidden.
		/// </remarks>
		public bool AbsoluteVisible 
		{
			get 
			{
				// A parent that does not implement IVisible counts as visible, as does any parent
				// when IgnoresParentVisibility is set.
				return this.Visible && (Parent == null || IgnoresParentVisibility
					|| !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
			}
		}

		IVisible IVisible.Parent
		{
			get
			{
				// Non-IVisible parents are hidden from the IVisible view so visibility checks skip
				// them.
				if (Parent != null && Parent is IVisible)
				{
					return Parent as IVisible;
				}
				return null;
			}
		}
		#endregion

		/// <summary>
		/// The lock guards only the unload registration list; LoadedContentManagers records which
		/// content manager names have already had the static fields assigned.
		/// </summary>
		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		private static List<string> LoadedContentManagers = new List<string>();
		#endregion

		#region Initialize
		/// <summary>
		/// Creates a new ResearchScroll with the default content manager name.
		/// </summary>
		public ResearchScroll ()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{	
		}
		/// <summary>
		/// Creates a new ResearchScroll with the argument content manager name.
		/// </summary>
		/// <param name="contentManagerName">The content manager to use in loading the graphics.</param>
		public ResearchScroll(string contentManagerName) 
			: this(contentManagerName, true)
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ResearchScroll"/> class.
		/// </summary>
		/// <param name="contentManagerName">The content manager to use.</param>
		/// <param name="addToManagers">Determines whether to add the ResearchScroll to the managers.</param>
		public ResearchScroll (string contentManagerName, bool addToManagers)
		{
			// Sets the shared static name, which LoadStaticContent and every child created in
			// InitializeEntity then use.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
		}
		
		protected virtual void InitializeEntity (bool addToManagers)
		{
			// PostInitialize assigns masterUI and GeneralUiAnimations, so static content must be
			// loaded before it runs.
			LoadStaticContent(ContentManagerName);
			ResearchDisplayList = new PositionedObjectList<ResearchDisplay>();
			ResearchDisplayList.Name = "ResearchDisplayList";
			SmoothScrollingContainerInstance = new SmoothScrollingContainer(ContentManagerName, false);
			SmoothScrollingContainerInstance.Name = "SmoothScrollingContainerInstance";
			MainSprite = new FlatRedBall.Sprite();
			MainSprite.Name = "MainSprite";
			NoResearchText = new TextJupiterCrash(ContentManagerName, false);
			NoResearchText.Name = "NoResearchText";
			NoResearchAboveBar = new FlatRedBall.Sprite();
			NoResearchAboveBar.Name = "NoResearchAboveBar";
			NoResearchBelowBar = new FlatRedBall.Sprite();
			NoResearchBelowBar.Name = "NoResearchBelowBar";
			TextAlphaBetaInstance = new TextAlphaBeta(ContentManagerName, false);
			TextAlphaBetaInstance.Name = "TextAlphaBetaInstance";
			
			
			// Needs the list and all children to exist because it subscribes to list changes and
			// attaches each child.
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers((Layer)null);
			}
			
			

		}
		#endregion
		
		#region Activity
		
		/// <summary>
		/// Unlike AddToManagers, this skips AssignCustomVariables and CustomInitialize, so current
		/// positions, spacing and visibility survive. Research displays are not re-added here.
		/// </summary>
		public virtual void ReAddToManagers (Layer layerToAddTo)
		{
		    LayerProvidedByContainer = layerToAddTo;
		    FlatRedBall.SpriteManager.AddPositionedObject(this);
		    SmoothScrollingContainerInstance.ReAddToManagers(LayerProvidedByContainer);
		    FlatRedBall.SpriteManager.AddToLayer(MainSprite, LayerProvidedByContainer);
		    NoResearchText.ReAddToManagers(LayerProvidedByContainer);
		    FlatRedBall.SpriteManager.AddToLayer(NoResearchAboveBar, LayerProvidedByContainer);
		    FlatRedBall.SpriteManager.AddToLayer(NoResearchBelowBar, LayerProvidedByContainer);
		    TextAlphaBetaInstance.ReAddToManagers(LayerProvidedByContainer);
		}
		
		public virtual void AddToManagers (Layer layerToAddTo)
		{
		    LayerProvidedByContainer = layerToAddTo;
		    FlatRedBall.SpriteManager.AddPositionedObject(this);
		    SmoothScrollingContainerInstance.AddToManagers(LayerProvidedByContainer);
		    FlatRedBall.SpriteManager.AddToLayer(MainSprite, LayerProvidedByContainer);
		    NoResearchText.AddToManagers(LayerProvidedByContainer);
		    FlatRedBall.SpriteManager.AddToLayer(NoResearchAboveBar, LayerProvidedByContainer);
		    FlatRedBall.SpriteManager.AddToLayer(NoResearchBelowBar, LayerProvidedByContainer);
		    TextAlphaBetaInstance.AddToManagers(LayerProvidedByContainer);
			// Reapplies every default, including StartingY, EntrySpacing and visible no-research
			// elements, so state set before this call is overwritten.
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}
		
		
		public virtual void Activity ()
		{
			// Clears the pause flag that makes HasCursorOver return false.
			mIsPaused = false;
			
			
			for (int i = ResearchDisplayList.Count - 1; i > -1; i--)
			{
				// Iterating backwards with this bounds check stays valid if a display's Activity
				// removes entries from the list.
				if (i < ResearchDisplayList.Count)
				{
					ResearchDisplayList[i].Activity();
				}
			}
			
			SmoothScrollingContainerInstance.Activity();
			NoResearchText.Activity();
			TextAlphaBetaInstance.Activity();

			

			
			
			// Scrolling runs last, after the children have updated for this frame.
			CustomActivity();
		}

		
		public virtual void Destroy ()
		{
            FlatRedBall.SpriteManager.RemovePositionedObject(this);
			// One-way while destroying so each display's Destroy does not pull it out of this list
			// mid-loop. Two-way is restored at the end.
			ResearchDisplayList.MakeOneWay();
            for (int i = ResearchDisplayList.Count - 1; i > -1; i--)
			{
				ResearchDisplayList[i].Destroy();
			}

			if (SmoothScrollingContainerInstance != null)
			{
			    SmoothScrollingContainerInstance.Destroy();
                SmoothScrollingContainerInstance.Detach();
			}

			if (MainSprite != null)
			{
		        FlatRedBall.SpriteManager.RemoveSprite(MainSprite);
			}

			if (NoResearchText != null)
			{
			    NoResearchText.Destroy();
                NoResearchText.Detach();
			}

			if (NoResearchAboveBar != null)
			{
		        FlatRedBall.SpriteManager.RemoveSprite(NoResearchAboveBar);
			}

			if (NoResearchBelowBar != null)
			{
		        FlatRedBall.SpriteManager.RemoveSprite(NoResearchBelowBar);
			}

			if (TextAlphaBetaInstance != null)
			{
			    TextAlphaBetaInstance.Destroy();
                TextAlphaBetaInstance.Detach();
			}
			
			ResearchDisplayList.MakeTwoWay();
			
			CustomDestroy();
		}
		
		public virtual void PostInitialize ()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            // Suppression is saved here and restored at the end, so setting values during setup
            // does not add shapes to the ShapeManager.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			ResearchDisplayList.CollectionChanged += OnListChanged;
			ResearchDisplayList.CollectionChanged += OnListChangedTunnel;
            this.AllResearchFinishedGrowing += OnAllResearchFinishedGrowing;
			// Children are attached only if unparented. CopyAbsoluteToRelative keeps their current
			// world offset as the relative one.
			if (SmoothScrollingContainerInstance.Parent == null)
			{
			    SmoothScrollingContainerInstance.CopyAbsoluteToRelative();
			    SmoothScrollingContainerInstance.AttachTo(this, false);
			}
			SmoothScrollingContainerInstance.ScaleX = 100f;
			// ScaleY 168 is the visible half-height that OnListChanged subtracts when computing
			// MaxY.
			SmoothScrollingContainerInstance.ScaleY = 168f;
			SmoothScrollingContainerInstance.MinY = 0f;
			SmoothScrollingContainerInstance.MaxY = 400f;
			SmoothScrollingContainerInstance.IgnoreParentPosition = false;
			if (MainSprite.Parent == null)
			{
			    MainSprite.CopyAbsoluteToRelative();
			    MainSprite.AttachTo(this, false);
			}
			MainSprite.Texture = masterUI;
			// After the attach above the parent is set, so the relative branch is the one normally
			// taken.
			if (MainSprite.Parent == null)
			{
			    MainSprite.X = 14f;
			}
			else
			{
			    MainSprite.RelativeX = 14f;
			}
			if (MainSprite.Parent == null)
			{
			    MainSprite.Y = 52f;
			}
			else
			{
			    MainSprite.RelativeY = 52f;
			}
			if (MainSprite.Parent == null)
			{
			    MainSprite.Z = 0f;
			}
			else
			{
			    MainSprite.RelativeZ = 0f;
			}
			MainSprite.PixelSize = 1f;
			MainSprite.LeftTextureCoordinate = 0.1464844f;
			MainSprite.RightTextureCoordinate = 0.2075195f;
			MainSprite.BottomTextureCoordinate = 0.2719727f;
			MainSprite.TopTextureCoordinate = 0.1469727f;
			if (NoResearchText.Parent == null)
			{
			    NoResearchText.CopyAbsoluteToRelative();
			    NoResearchText.AttachTo(this, false);
			}
			if (NoResearchText.Parent == null)
			{
			    NoResearchText.Y = 70f;
			}
			else
			{
			    NoResearchText.RelativeY = 70f;
			}
			if (NoResearchText.Parent == null)
			{
			    // Text at Z 3 and bars at Z 1 sit in front of MainSprite at Z 0.
			    NoResearchText.Z = 3f;
			}
			else
			{
			    NoResearchText.RelativeZ = 3f;
			}
			NoResearchText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_NoNewResearch");
			NoResearchText.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			NoResearchText.TextInstanceMaxWidth = 150f;
			NoResearchText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Wrap;
			if (NoResearchAboveBar.Parent == null)
			{
			    NoResearchAboveBar.CopyAbsoluteToRelative();
			    NoResearchAboveBar.AttachTo(this, false);
			}
			NoResearchAboveBar.AnimationChains = GeneralUiAnimations;
			if (NoResearchAboveBar.Parent == null)
			{
			    NoResearchAboveBar.X = 0f;
			}
			else
			{
			    NoResearchAboveBar.RelativeX = 0f;
			}
			if (NoResearchAboveBar.Parent == null)
			{
			    NoResearchAboveBar.Y = 134f;
			}
			else
			{
			    NoResearchAboveBar.RelativeY = 134f;
			}
			if (NoResearchAboveBar.Parent == null)
			{
			    NoResearchAboveBar.Z = 1f;
			}
			else
			{
			    NoResearchAboveBar.RelativeZ = 1f;
			}
			NoResearchAboveBar.PixelSize = 1f;
			NoResearchAboveBar.CurrentChainName = "DecorativeSplitter";
			if (NoResearchBelowBar.Parent == null)
			{
			    NoResearchBelowBar.CopyAbsoluteToRelative();
			    NoResearchBelowBar.AttachTo(this, false);
			}
			NoResearchBelowBar.AnimationChains = GeneralUiAnimations;
			if (NoResearchBelowBar.Parent == null)
			{
			    NoResearchBelowBar.X = 0f;
			}
			else
			{
			    NoResearchBelowBar.RelativeX = 0f;
			}
			if (NoResearchBelowBar.Parent == null)
			{
			    NoResearchBelowBar.Y = 0f;
			}
			else
			{
			    NoResearchBelowBar.RelativeY = 0f;
			}
			if (NoResearchBelowBar.Parent == null)
			{
			    NoResearchBelowBar.Z = 1f;
			}
			else
			{
			    NoResearchBelowBar.RelativeZ = 1f;
			}
			NoResearchBelowBar.PixelSize = 1f;
			NoResearchBelowBar.CurrentChainName = "DecorativeSplitter";
			if (TextAlphaBetaInstance.Parent == null)
			{
			    TextAlphaBetaInstance.CopyAbsoluteToRelative();
			    TextAlphaBetaInstance.AttachTo(this, false);
			}
			TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Research");
			if (TextAlphaBetaInstance.Parent == null)
			{
			    TextAlphaBetaInstance.Y = 190f;
			}
			else
			{
			    TextAlphaBetaInstance.RelativeY = 190f;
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
			TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		
		public virtual void AddToManagersBottomUp (Layer layerToAddTo)
		{
		    // Bottom-up setup reapplies only this entity's own values; children are not recursed
		    // into.
		    AssignCustomVariables(false);
		}
		
		public virtual void RemoveFromManagers ()
		{
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			for (int i = ResearchDisplayList.Count - 1; i > -1; i--)
			{
				ResearchDisplayList[i].Destroy();
			}
			SmoothScrollingContainerInstance.RemoveFromManagers();
			if (MainSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(MainSprite);
			}
			NoResearchText.RemoveFromManagers();
			if (NoResearchAboveBar != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(NoResearchAboveBar);
			}
			if (NoResearchBelowBar != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(NoResearchBelowBar);
			}
			TextAlphaBetaInstance.RemoveFromManagers();
		}
		
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			// With true, contained children first reapply their own defaults. Research displays
			// are not included.
			if (callOnContainedElements)
			{
				SmoothScrollingContainerInstance.AssignCustomVariables(true);
				NoResearchText.AssignCustomVariables(true);
				TextAlphaBetaInstance.AssignCustomVariables(true);
			}
			// Unlike PostInitialize, this also fixes the container in vertical scrolling mode.
			SmoothScrollingContainerInstance.CurrentState = NewBaron.Entities.RoomFilling.SmoothScrollingContainer.VariableState.Vertical2D;
			SmoothScrollingContainerInstance.ScaleX = 100f;
			SmoothScrollingContainerInstance.ScaleY = 168f;
			SmoothScrollingContainerInstance.MinY = 0f;
			SmoothScrollingContainerInstance.MaxY = 400f;
			SmoothScrollingContainerInstance.IgnoreParentPosition = false;
			MainSprite.Texture = masterUI;
			if (MainSprite.Parent == null)
			{
				MainSprite.X = 14f;
			}
			else
			{
				MainSprite.RelativeX = 14f;
			}
			if (MainSprite.Parent == null)
			{
				MainSprite.Y = 52f;
			}
			else
			{
				MainSprite.RelativeY = 52f;
			}
			if (MainSprite.Parent == null)
			{
				MainSprite.Z = 0f;
			}
			else
			{
				MainSprite.RelativeZ = 0f;
			}
			MainSprite.PixelSize = 1f;
			MainSprite.LeftTextureCoordinate = 0.1464844f;
			MainSprite.RightTextureCoordinate = 0.2075195f;
			MainSprite.BottomTextureCoordinate = 0.2719727f;
			MainSprite.TopTextureCoordinate = 0.1469727f;
			if (NoResearchText.Parent == null)
			{
				NoResearchText.Y = 70f;
			}
			else
			{
				NoResearchText.RelativeY = 70f;
			}
			if (NoResearchText.Parent == null)
			{
				NoResearchText.Z = 3f;
			}
			else
			{
				NoResearchText.RelativeZ = 3f;
			}
			NoResearchText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_NoNewResearch");
			NoResearchText.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			NoResearchText.TextInstanceMaxWidth = 150f;
			NoResearchText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Wrap;
			NoResearchAboveBar.AnimationChains = GeneralUiAnimations;
			if (NoResearchAboveBar.Parent == null)
			{
				NoResearchAboveBar.X = 0f;
			}
			else
			{
				NoResearchAboveBar.RelativeX = 0f;
			}
			if (NoResearchAboveBar.Parent == null)
			{
				NoResearchAboveBar.Y = 134f;
			}
			else
			{
				NoResearchAboveBar.RelativeY = 134f;
			}
			if (NoResearchAboveBar.Parent == null)
			{
				NoResearchAboveBar.Z = 1f;
			}
			else
			{
				NoResearchAboveBar.RelativeZ = 1f;
			}
			NoResearchAboveBar.PixelSize = 1f;
			NoResearchAboveBar.CurrentChainName = "DecorativeSplitter";
			NoResearchBelowBar.AnimationChains = GeneralUiAnimations;
			if (NoResearchBelowBar.Parent == null)
			{
				NoResearchBelowBar.X = 0f;
			}
			else
			{
				NoResearchBelowBar.RelativeX = 0f;
			}
			if (NoResearchBelowBar.Parent == null)
			{
				NoResearchBelowBar.Y = 0f;
			}
			else
			{
				NoResearchBelowBar.RelativeY = 0f;
			}
			if (NoResearchBelowBar.Parent == null)
			{
				NoResearchBelowBar.Z = 1f;
			}
			else
			{
				NoResearchBelowBar.RelativeZ = 1f;
			}
			NoResearchBelowBar.PixelSize = 1f;
			NoResearchBelowBar.CurrentChainName = "DecorativeSplitter";
			TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Research");
			if (TextAlphaBetaInstance.Parent == null)
			{
				TextAlphaBetaInstance.Y = 190f;
			}
			else
			{
				TextAlphaBetaInstance.RelativeY = 190f;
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
			TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.White;
			// Resets this object to the origin of its parent, or of the world if it has none.
			if (this.Parent == null)
			{
				X = 0f;
			}
			else
			{
				RelativeX = 0f;
			}
			if (this.Parent == null)
			{
				Y = 0f;
			}
			else
			{
				RelativeY = 0f;
			}
			StartingY = 72f;
			EntrySpacing = 100f;
			// Defaults show the no-research look until CurrentResearchAcquiredState is set to
			// NewResearch.
			NoResearchAboveBarVisible = true;
			NoResearchBelowBarVisible = true;
			NoResearchTextVisible = true;
		}
		
		protected bool mIsPaused;
		
		public virtual void ConvertToManuallyUpdated ()
		{
			// Absolute positions are brought up to date first so the frozen objects keep their
			// final placement.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			for (int i = 0; i < ResearchDisplayList.Count; i++)
			{
				ResearchDisplayList[i].ConvertToManuallyUpdated();
			}
			SmoothScrollingContainerInstance.ConvertToManuallyUpdated();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(MainSprite);
			NoResearchText.ConvertToManuallyUpdated();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(NoResearchAboveBar);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(NoResearchBelowBar);
			TextAlphaBetaInstance.ConvertToManuallyUpdated();
		}
		public static void LoadStaticContent (string contentManagerName)
		{
			// The argument is checked before it is replaced below, so null or empty still throws.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// Both the local name and the shared static name become the global content manager for
			// the rest of the method.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			// Static fields are copied from GlobalContent only on the first call for a name; later
			// calls skip straight to the children.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				
				
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ResearchScrollStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				GeneralUiAnimations = GlobalContent.GeneralUiAnimations;
				masterUI = GlobalContent.masterUI;
			}
            // Children's static content is requested on every call; their own methods handle
            // repeats.
            NewBaron.Entities.RoomFilling.SmoothScrollingContainer.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);

			CustomLoadStaticContent(contentManagerName);
		}
		#endregion
		#region Interpolation
		public FlatRedBall.Instructions.Instruction InterpolateToState (ResearchScroll.ResearchAcquired stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
                case ResearchAcquired.NewResearch:
					break;
                case ResearchAcquired.NoNewResearch:
					break;
			}
			// No values blend over time. The state is applied in one step when this instruction
			// fires secondsToTake from now; for example, 0.5 switches it half a second later. The
			// returned instruction can be removed from Instructions to cancel the switch.
			var instruction = new DelegateInstruction<ResearchScroll.ResearchAcquired>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		public void StopStateInterpolation (ResearchScroll.ResearchAcquired stateToStop)
		{
			switch(stateToStop)
			{
                case ResearchAcquired.NewResearch:
					break;
                case ResearchAcquired.NoNewResearch:
					break;
			}
			// Goes through the property setter, so visibility changes take effect here.
			CurrentResearchAcquiredState = stateToStop;
		}
		public void InterpolateBetween (ResearchScroll.ResearchAcquired firstState, ResearchScroll.ResearchAcquired secondState, float interpolationValue)
		{
			switch(firstState)
			{
                case ResearchAcquired.NewResearch:
					// Values below 1 take the first state's visibility, and 1 or more the
					// second's. For example, 0.99 still shows the first state and 1.0 shows the
					// second.
					if (interpolationValue < 1)
					{
						NoResearchAboveBarVisible = false;
					}
					if (interpolationValue < 1)
					{
						NoResearchBelowBarVisible = false;
					}
					if (interpolationValue < 1)
					{
						NoResearchTextVisible = false;
					}
					break;
                case ResearchAcquired.NoNewResearch:
					if (interpolationValue < 1)
					{
						NoResearchAboveBarVisible = true;
					}
					if (interpolationValue < 1)
					{
						NoResearchBelowBarVisible = true;
					}
					if (interpolationValue < 1)
					{
						NoResearchTextVisible = true;
					}
					break;
			}
			switch(secondState)
			{
                case ResearchAcquired.NewResearch:
					if (interpolationValue >= 1)
					{
						NoResearchAboveBarVisible = false;
					}
					if (interpolationValue >= 1)
					{
						NoResearchBelowBarVisible = false;
					}
					if (interpolationValue >= 1)
					{
						NoResearchTextVisible = false;
					}
					break;
                case ResearchAcquired.NoNewResearch:
					if (interpolationValue >= 1)
					{
						NoResearchAboveBarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						NoResearchBelowBarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						NoResearchTextVisible = true;
					}
					break;
			}
			// The backing field is written directly; the setter is not called, so the visibility
			// set above is not applied again.
			if (interpolationValue < 1)
			{
			    mCurrentResearchAcquiredState = (int)firstState;
			}
			else
			{
			    mCurrentResearchAcquiredState = (int)secondState;
			}
		}
		#endregion
		#region Extra Methods
		public static void PreloadStateContent (ResearchScroll.ResearchAcquired state, string contentManagerName)
		{
			// Besides resetting the shared static name to the global content manager, neither
			// state loads anything here.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
                case ResearchAcquired.NewResearch:
					break;
                case ResearchAcquired.NoNewResearch:
					break;
			}
		}
		#endregion

		private void OnListChangedTunnel(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (ListChanged != null)
			{
				// Runs after OnListChanged because it was subscribed second, so outside listeners
				// see the new display already positioned.
				ListChanged(sender, e);
			}
		}
	}
}
