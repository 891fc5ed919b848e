/*
 * Shows a vertical strip of Button entities that the cursor drags to scroll through the entries of
 * ListShowing, keeping buttons only for the entries near the window between mScrollableTopBoundary
 * and mScrollableBottomBoundary. Every button is attached to mScrollableHandle, so a drag moves
 * just the handle's RelativeY and all buttons follow. mScrollableFirstIndex records which list
 * entry the first button stands for, and the add and remove helpers keep it in step as buttons
 * appear or leave at the top. Outside code fills buttons through the ScrollItemModified callback,
 * using GetAbsoluteIndexForItem and IsScrollableItemNew.
 */
using FlatRedBall;
using FlatRedBall.Gui;
using NewBaron.Screens;
using NewBaron.Managers;
using NewBaron.Entities.LevelSelection;
using System;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Instructions;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using FlatRedBall.Graphics.Particle;
namespace NewBaron.Entities.LevelSelection
{
    public partial class LevelSelectionButtonStrip : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
    {
        /// <summary>
        /// Serializes the check-and-register step for the static unload method in
        /// LoadStaticContent.
        /// </summary>
        static object mLockObject = new object();
        /// <summary>
        /// Content managers that already have the static unload method registered; the global
        /// content manager is never added.
        /// </summary>
        static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Content managers LoadStaticContent has already handled, so each name is registered only
        /// once however many strips use it.
        /// </summary>
        static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Invoked for a button when it is created, repositioned by ScrollableFirstIndex or
        /// refreshed; handlers look up the button's list entry with GetAbsoluteIndexForItem.
        /// </summary>
        public System.Action<Button> ScrollItemModified;
        /// <summary>
        /// Parent of every button; its RelativeY is the scroll offset, equal to the top boundary
        /// when the first list entry is at the top.
        /// </summary>
        FlatRedBall.PositionedObject mScrollableHandle;
        /// <summary>
        /// List index of the entry shown by mScrollableItems[0].
        /// </summary>
        private int mScrollableFirstIndex = 0;
        private FlatRedBall.Math.PositionedObjectList<Button> mScrollableItems = new FlatRedBall.Math.PositionedObjectList<Button>();
        private float mScrollableSpacing = 64f;
        private float mScrollableTopBoundary = 160f;
        /// <summary>
        /// With these defaults the window is 320 units tall, so at most 1 + 320 / 64 = 6 buttons
        /// fit, the maxCount used by ScrollableFirstIndex.
        /// </summary>
        private float mScrollableBottomBoundary = -160f;
        /// <summary>
        /// Set only while AddItemToTop or AddItemToBottom invokes ScrollItemModified, so handlers
        /// can spot a freshly created button through IsScrollableItemNew.
        /// </summary>
        private Button mLastCreatedScrollableItem = null;
        /// <summary>
        /// Layer handed to ButtonFactory.CreateNew for each new button.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        protected bool mIsPaused;
        
        public int ScrollableFirstIndex
        {
            // Write-only: clamps the index, moves the handle to match, trims and repositions the
            // existing buttons, then creates any that are still missing.
            set
            {
                // Negative values become 0 before the upper clamp below.
                mScrollableFirstIndex = System.Math.Max(0,value);
                if (mListShowingButUsePropertyPlease == null)
                {
                    // Each pass destroys the last button, so the loop depends on Destroy taking
                    // that button out of mScrollableItems.
                    while (mScrollableItems.Count > 0)
                    {
                        mScrollableItems.Last.Destroy();
                    }
                }
                else
                {
                    
                    int maxCount = 1 + (int)((mScrollableTopBoundary - mScrollableBottomBoundary) / mScrollableSpacing);
                    // With 10 entries and maxCount 6, the first index can be at most 4, so a
                    // request for 7 becomes 4.
                    int maxAllowedFirstIndex = System.Math.Max(0, this.mListShowingButUsePropertyPlease.Count - maxCount);
                    mScrollableFirstIndex = System.Math.Min(maxAllowedFirstIndex, mScrollableFirstIndex);
                    // For index 4 this gives 4 * 64 + 160 = 416, which puts the first shown button
                    // at the top boundary.
                    mScrollableHandle.RelativeY = mScrollableFirstIndex * mScrollableSpacing + mScrollableTopBoundary;
                    FixScrollableHandleRelativeY();
                    
                    int maximumNumberWeCanCreate = System.Math.Min(maxCount, ListShowing.Count );
                    
                    // Drops buttons beyond the number the window or the list can hold.
                    while (mScrollableItems.Count > ListShowing.Count || mScrollableItems.Count > maximumNumberWeCanCreate)
                    {
                        mScrollableItems.Last.Destroy();
                    }
                    for (int i = 0; i < mScrollableItems.Count; i++)
                    {
                        // Button i stands for entry i + mScrollableFirstIndex; with index 4,
                        // button 0 sits at -256 under a handle at 416, that is at 160.
                        mScrollableItems[i].RelativeY = -(i + mScrollableFirstIndex) * mScrollableSpacing;
                        mScrollableItems[i].ForceUpdateDependencies();
                        if (ScrollItemModified != null)
                        {
                            ScrollItemModified(mScrollableItems[i]);
                        }
                    }
                    // Creates buttons for any entries of the window that still lack one.
                    PerformScrollableItemAdditionLogic();
                }
            }
        }
        private System.Collections.IList mListShowingButUsePropertyPlease;
        public System.Collections.IList ListShowing
        {
            get {
                return mListShowingButUsePropertyPlease;
             }
            set { 
                // Assigning the same list instance again does nothing, so call RefreshToList after
                // changing that list's contents.
                if (value != mListShowingButUsePropertyPlease)
                {
                    // It's a new value, so this could mess up the 
                    // scroll index.  Therefore we need to handle it
                    mListShowingButUsePropertyPlease = value;
                    // Resetting to 0 clamps, trims and repositions the buttons against the new
                    // list before every button is refreshed.
                    this.ScrollableFirstIndex = 0;
                    RefreshAllScrollableListItems();
                }
            }
        }
        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                // Handlers run on every assignment, even when the value does not change.
                if (BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                mVisible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }
        public bool IgnoresParentVisibility { get; set; } = false;
        /// <summary>
        /// True only if this strip is visible and, unless parent visibility is ignored or the
        /// parent is not IVisible, the parent chain is visible too.
        /// </summary>
        public bool AbsoluteVisible => Visible && (Parent == null || IgnoresParentVisibility || !(Parent is FlatRedBall.Graphics.IVisible) || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is FlatRedBall.Graphics.IVisible)
                {
                    return (Parent as FlatRedBall.Graphics.IVisible);
                }
                return null;
            }
        }

        protected bool mVisible = true;
        /// <summary>
        /// Uses the content manager of the current screen and adds the strip to the managers.
        /// </summary>
        public LevelSelectionButtonStrip () 
        	: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {

        }

        public LevelSelectionButtonStrip (string contentManagerName) :
            this(contentManagerName, true)
        {
        }
        public LevelSelectionButtonStrip (string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }
        protected virtual void InitializeEntity (bool addToManagers)
        {
            // Records the static ContentManagerName and registers the static unload before
            // anything else is created.
            LoadStaticContent(ContentManagerName);
            // Handle exists from construction on but is attached and positioned only in
            // AddToManagers.
            mScrollableHandle = new PositionedObject();
            
            
            PostInitialize();
            if (addToManagers)
            {
                // A null layer means no particular layer is handed to new buttons.
                AddToManagers(null);
            }
        }
        public virtual void ReAddToManagers (Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            // Registers only the strip itself; the handle and factory are set up only by
            // AddToManagers.
            SpriteManager.AddPositionedObject(this);
        }
        public virtual void AddToManagers (Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            // Sets up the button factory with this strip's content manager before any button is
            // created.
            NewBaron.Factories.ButtonFactory.Initialize(null,ContentManagerName);
            this.mScrollableHandle.AttachTo(this, false);
			// Starts the handle at the top boundary value, where the first entry's button sits at
			// the top of the window.
			mScrollableHandle.RelativeY = 160f;
			SpriteManager.AddPositionedObject(mScrollableHandle);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
        public virtual void Activity ()
        {
            this.ScrollableListActivity();
            // Runs from the end backwards and rechecks the bound, since a button's Activity may
            // shrink mScrollableItems during the loop.
            for (int i = mScrollableItems.Count - 1; i > -1; i--)
            {
                if(i < mScrollableItems.Count)
                {
                    mScrollableItems[i].Activity();
                }
            }
            CustomActivity();
        }
        public virtual void Destroy ()
        {
            SpriteManager.RemovePositionedObject(this);
            // Backwards, so destroying a button does not shift the indices still to be visited.
            for (int i = mScrollableItems.Count - 1; i > -1; i--)
            {
                mScrollableItems[i].Destroy();
            }
			SpriteManager.RemovePositionedObject(mScrollableHandle);
            // Releases the factory after its buttons are gone.
            NewBaron.Factories.ButtonFactory.Destroy();
            CustomDestroy();
        }
        public virtual void PostInitialize ()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public virtual void AddToManagersBottomUp (Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }
        public virtual void RemoveFromManagers ()
        {
            // The strip is kept but stops being updated automatically by SpriteManager.
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
        }
        public virtual void AssignCustomVariables (bool callOnContainedElements)
        {
            // Sets world X when unattached and X relative to the parent otherwise, so the strip
            // starts at 0 either way.
            if (Parent == null)
            {
                this.X = 0f;
            }
            else
            {
                this.RelativeX = 0f;
            }
            // Goes through the Visible setter, so BeforeVisibleSet and AfterVisibleSet handlers
            // fire.
            Visible = true;
        }
        public virtual void ConvertToManuallyUpdated ()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
        }
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // Registration happens only the first time a given content manager name is seen.
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                
                lock (mLockObject)
                {
                    // The global content manager is excluded from registration.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        // The content manager calls UnloadStaticContent when it is unloaded.
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("LevelSelectionButtonStripStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent ()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // Removes the earliest recorded entry from each list.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }
        private void AddItemToTop()
        {
            Button itemToAdd = NewBaron.Factories.ButtonFactory.CreateNew(this.LayerProvidedByContainer);
            // Copies the strip's current visibility to the new button.
            itemToAdd.Visible = this.Visible;
            mLastCreatedScrollableItem = itemToAdd;
            itemToAdd.AttachTo(mScrollableHandle, false);
            if (mScrollableItems.Count > 0)
            {
                // Places the new button one spacing above the current first button.
                itemToAdd.RelativeY = mScrollableItems[0].RelativeY + mScrollableSpacing;
            }
            itemToAdd.ForceUpdateDependencies();
            // The new first button stands for the entry before the old first one.
            mScrollableFirstIndex --;
            mScrollableItems.Insert(0,itemToAdd);
            if (ScrollItemModified != null)
            {
                ScrollItemModified(itemToAdd);
            }
            // From here on IsScrollableItemNew is false for this button.
            mLastCreatedScrollableItem = null;
        }
        
        private void AddItemToBottom()
        {
            Button itemToAdd = NewBaron.Factories.ButtonFactory.CreateNew(this.LayerProvidedByContainer);
            mLastCreatedScrollableItem = itemToAdd;
            itemToAdd.AttachTo(mScrollableHandle, false);
            if (mScrollableItems.Count > 0)
            {
                // Stacks the new button one spacing below the current last button.
                itemToAdd.RelativeY = mScrollableItems.Last.RelativeY - mScrollableSpacing;
            }
            else
            {
                // The first button sits at the handle itself, that is at the top of the window.
                itemToAdd.RelativeY = 0;
            }
            
            itemToAdd.ForceUpdateDependencies();
            
            mScrollableItems.Add(itemToAdd);
            if (ScrollItemModified != null)
            {
                ScrollItemModified(itemToAdd);
            }
            mLastCreatedScrollableItem = null;
        }
        
        private void ScrollableListActivity()
        {
            if (ListShowing != null)
            {
                Cursor cursor = GuiManager.Cursor;
                
                // Dragging moves the handle by the cursor's world Y change at the strip's Z and
                // layer, so the buttons follow the cursor.
                if(cursor.PrimaryDown)
                {
                    // This will move the relative scrollable's y position to match
                    // the world movement of the cursor.
                    mScrollableHandle.RelativeY += GuiManager.Cursor.WorldYChangeAt(Z, LayerProvidedByContainer );
                    FixScrollableHandleRelativeY();
                    mScrollableHandle.ForceUpdateDependenciesDeep();
                }
                // Adds buttons where dragging has opened space at either edge.
                PerformScrollableItemAdditionLogic();
                // Do we need to remove any items?
                while (mScrollableItems.Count > 2 && mScrollableItems[1].Y > mScrollableTopBoundary)
                {
                    // Entered only while the second button is past the top boundary, so one button
                    // beyond each edge stays as a buffer and at least two remain.
                    RemoveItemFromTop();
                }
                while (mScrollableItems.Count > 2 && mScrollableItems[mScrollableItems.Count-2].Y < mScrollableBottomBoundary)
                {
                    RemoveItemFromBottom();
                }
                // Edge case:  If we're on Android, it's possible that rotating the device will remove items
                // from the list.  In this case, we need to remove one item from the bottom of the strip to make
                // sure the remaining items are valid.  We do this until we've got the proper amount of items.
                bool didRefresh = false;
                // Also trims buttons once the list has fewer entries than buttons.
                while (this.ListShowing.Count < mScrollableItems.Count)
                {
                    this.RemoveItemFromBottom();
                    didRefresh = true;
                }
                if (didRefresh)
                {
                    // Remaining buttons may now show different entries, so handlers refresh each
                    // of them.
                    RefreshAllScrollableListItems();
                }
            }
            else
            {
                // Without a list, no buttons are kept.
                while (mScrollableItems.Count > 0)
                {
                    mScrollableItems.Last.Destroy();
                }
            }
        }
        
        public bool IsScrollableItemNew(Button itemInQuestion)
        {
            return itemInQuestion == mLastCreatedScrollableItem;
        }
        private void RemoveItemFromTop()
        {
            mScrollableItems[0].Destroy();
            // The next button now stands for the first shown entry.
            mScrollableFirstIndex++;
        }
        private void RemoveItemFromBottom()
        {
            mScrollableItems.Last.Destroy();
        }
        public int GetAbsoluteIndexForItem (Button item)
        {
            // For the index 3 with the button at position 2 this returns 5; a button not in the
            // strip gives mScrollableFirstIndex - 1.
            int indexInItems = mScrollableItems.IndexOf(item);
            return mScrollableFirstIndex + indexInItems;
        }
        public bool IsAtTop
        {
            get
            {
                // True when the first list entry is the first button.
                return mScrollableFirstIndex == 0;
            }
        }
        void RefreshAllScrollableListItems()
        {
            // If mListShowing is null, then clear the button list:
            if (this.mListShowingButUsePropertyPlease == null)
            {
                while (mScrollableItems.Count > 0)
                {
                    mScrollableItems.Last.Destroy();
                }
            }
            else
            {
                // Only invokes the handlers; positions and the button count stay as they are.
                for (int i = 0; i < this.mScrollableItems.Count; i++)
                {
                    // A lot of code will handle this event, so rather than writing it here, 
                    // we'll have external code handle the refresh logic
        			 if (ScrollItemModified != null)
                    {
                        ScrollItemModified(mScrollableItems[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Reconstructs the list of scrollable buttons to match the list passed in. In other words, if the list
        /// has different items than the buttons displayed shows, then this function will destroy and recreate
        /// buttons to match the new list
        /// </summary>
        public void RefreshToList()
        {
            // Runs the same add and trim steps as the per-frame activity, without the drag.
            PerformScrollableItemAdditionLogic();
            while (mScrollableItems.Count > 2 && mScrollableItems[1].Y > mScrollableTopBoundary)
            {
                RemoveItemFromTop();
            }
            // The && binds tighter than ||, so a list shorter than the button count alone is
            // enough to remove from the bottom.
            while (mScrollableItems.Count > 2 && mScrollableItems[mScrollableItems.Count-2].Y < mScrollableBottomBoundary
                || this.ListShowing.Count < mScrollableItems.Count)
            {
                RemoveItemFromBottom();
            }

            // Every remaining button is then refreshed through ScrollItemModified.
            RefreshAllScrollableListItems();
        }
        private void FixScrollableHandleRelativeY()
        {
			// Lower clamp keeps the last entry from rising above the bottom boundary: with 10
			// entries the handle may be at most 9 * 64 - 160 = 416.
			this.mScrollableHandle.RelativeY = 
				System.Math.Min(mScrollableHandle.RelativeY, 
                (this.ListShowing.Count - 1)* mScrollableSpacing + mScrollableBottomBoundary );
			// Applied last, so when the list is shorter than the window (3 entries give -32) the
			// handle stays at 160 and the first entry stays at the top.
			this.mScrollableHandle.RelativeY = 
				System.Math.Max(mScrollableHandle.RelativeY, 160);
        }
        private void PerformScrollableItemAdditionLogic()
        {
            // Grows downwards while entries remain after the shown ones and the last button's
            // world Y is still above the bottom boundary.
            while (mScrollableFirstIndex + mScrollableItems.Count < ListShowing.Count && 
                (mScrollableItems.Count == 0 || mScrollableItems.Last.Y > mScrollableBottomBoundary) )
            {
                AddItemToBottom();
            }
            // Grows upwards while earlier entries exist, the list has more entries than buttons,
            // and the first button's world Y is below the top boundary.
            while (mScrollableFirstIndex > 0 && 
                (mScrollableItems.Count < ListShowing.Count && 
                    (mScrollableItems.Count == 0 || mScrollableItems[0].Y < mScrollableTopBoundary )   ) )
            {
                AddItemToTop();
            }
            
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            // Returns null for every name.
            return null;
        }
        public static object GetFile (string memberName)
        {
            return null;
        }
        object GetMember (string memberName)
        {
            return null;
        }
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            // Marks the strip as paused after the base class handles the instructions.
            mIsPaused = true;
        }
        public virtual void SetToIgnorePausing ()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
        }
        public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            // Only buttons created afterwards receive this layer; existing buttons are not moved.
            LayerProvidedByContainer = layerToMoveTo;
        }

    }
    public static class LevelSelectionButtonStripExtensionMethods
    {
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<LevelSelectionButtonStrip> list, bool value)
        {
            // Sets each strip's Visible in turn, raising its visibility events.
            int count = list.Count;
            for(int i = 0; i < count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
}
