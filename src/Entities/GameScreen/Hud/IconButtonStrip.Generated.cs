/*
 * Shows a camera-attached row of IconFrame buttons for creating units and casting abilities, and
 * sends button clicks to a single callback. The constructor loads static content, creates the
 * button list and hooks its change events, then adds the strip to the managers, which resets
 * spacing and position and attaches it to the camera. SetCreepAndAbilityButtons keeps the buttons
 * in step with a list of spawnable types and the screen's build and cast permissions, adding
 * buttons through AddButton and destroying the rest. Every change to the button list re-lays out
 * all buttons by building order and re-centres the strip. ContentManagerName is static and shared
 * by all instances.
 */
using System.Collections.Specialized;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Gui;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Localization;
using FlatRedBall.IO;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Screens;
using FlatRedBall.Content.Scene;
using FlatRedBall.Debugging;



using SpriteManager = FlatRedBall.SpriteManager;
using NewBaron.Entities.GeneralGui.BuildMenu;
using NewBaron.DataTypes;


namespace NewBaron.Entities.GameScreen.Hud
{
	public class IconButtonStrip : PositionedObject, IDestroyable, IVisible
	{
		#region Fields

		// This is made static so that static lazy-loaded content can access it.
		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Guards mRegisteredUnloads in LoadStaticContent; LoadedContentManagers is checked and
		/// added to outside the lock.
		/// </summary>
		static object mLockObject = new object();
		/// <summary>
		/// Content manager names that already carry the unload method, so it is registered at most
		/// once per manager.
		/// </summary>
		static List<string> mRegisteredUnloads = new List<string>();
		/// <summary>
		/// Manager names whose static load has run; since LoadStaticContent swaps every name for
		/// the global manager, this holds at most that one name.
		/// </summary>
		static List<string> LoadedContentManagers = new List<string>();
		
		/// <summary>
		/// World-unit gap between neighbouring buttons; AssignCustomVariables resets it to 60, so a
		/// value set before AddToManagers is overwritten.
		/// </summary>
		public float IconSpacing = 60f;

		/// <summary>
		/// The strip's buttons; PostInitialize hooks its CollectionChanged so every add or remove
		/// triggers a full relayout.
		/// </summary>
		private PositionedObjectList<IconFrame> IconButtonList;

		/// <summary>
		/// Layer given to AddToManagers, ReAddToManagers or MoveToLayer; AddButton puts new buttons
		/// on it, and the default construction path leaves it null.
		/// </summary>
		protected Layer LayerProvidedByContainer = null;
		protected bool mIsPaused;
		protected bool mVisible = true;

		/// <summary>
		/// Called by OnIconButtonClickInternal with the clicked frame, with no null check, so it
		/// must be set through SetEvents before any button can be clicked.
		/// </summary>
		public System.Action<IconFrame> ButtonClickedAction;

        /// <summary>
        /// Copied to each button created by SetCreepAndAbilityButtons; AddButton alone does not set
        /// it on the button.
        /// </summary>
        public NewBaron.Screens.IGameScreen GameScreen { get; set; }

        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;

        #endregion

        #region Properties

        /// <summary>
        /// Setting raises BeforeVisibleSet, stores the value, then raises AfterVisibleSet, even
        /// when the value is unchanged, with null event args; existing buttons are not updated, as
        /// only AddButton copies Visible into a new button.
        /// </summary>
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
                // True when this is visible and every IVisible ancestor is visible;
                // IgnoresParentVisibility or a parent that is not IVisible ends the check, so
                // under a non-IVisible parent it equals Visible.
                return Visible && (Parent == null || IgnoresParentVisibility || Parent is IVisible == false || (Parent as IVisible).AbsoluteVisible);
            }
        }

        /// <summary>
        /// Returns the parent only when it implements IVisible, otherwise null.
        /// </summary>
        IVisible IVisible.Parent
        {
            get
            {
                if (this.Parent != null && this.Parent is IVisible)
                {
                    return this.Parent as IVisible;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The current screen's manager name is passed on, but the three-argument constructor does
        /// not use it.
        /// </summary>
        public IconButtonStrip()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public IconButtonStrip(string contentManagerName) :
            this(contentManagerName, true)
        {
        }

        public IconButtonStrip(string contentManagerName, bool addToManagers) :
            base()
        {
            // The contentManagerName argument is ignored; content always comes from the global
            // content manager.
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }

        #endregion

        #region Generated Methods

        /// <summary>
        /// The list change handlers are hooked in PostInitialize before AddToManagers runs, so any
        /// button added later triggers layout.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            IconButtonList = new PositionedObjectList<IconFrame>();
            IconButtonList.Name = "IconButtonList";

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Only re-registers the strip itself; unlike AddToManagers it does not reset variables or
        /// reattach to the camera.
        /// </summary>
        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
        }

        /// <summary>
        /// AddToManagersBottomUp sets X to -360 before CustomInitialize attaches to the camera, so
        /// the attachment keeps that world X and turns it into a camera-relative offset.
        /// </summary>
        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        public virtual void Activity()
        {
            // Walks backwards with a bounds check so a button whose Activity removes buttons from
            // the list cannot cause a skipped or out-of-range index.
            for (int i = IconButtonList.Count - 1; i > -1; i--)
            {
                if (i < IconButtonList.Count)
                {
                    IconButtonList[i].Activity();
                }
            }
            CustomActivity();
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);

            // The list is one-way during the loop, so buttons leaving their lists as they are
            // destroyed do not shift the indices being walked.
            IconButtonList.MakeOneWay();
            for (int i = IconButtonList.Count - 1; i > -1; i--)
            {
                IconButtonList[i].Destroy();
            }
            IconButtonList.MakeTwoWay();

            CustomDestroy();
        }

        public virtual void PostInitialize()
        {
            // The shape manager flag is saved, forced on while events are hooked, then restored,
            // leaving the global setting as it was.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // The layout handler is attached before the tunnel, so outside subscribers see button
            // positions already updated.
            IconButtonList.CollectionChanged += OnIconButtonListCollectionChanged;
            IconButtonList.CollectionChanged += OnIconButtonListCollectionChangedTunnel;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        /// <summary>
        /// Unlike Destroy, the strip stays as a manually updated object and its buttons are
        /// destroyed without making the list one-way.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = IconButtonList.Count - 1; i > -1; i--)
            {
                IconButtonList[i].Destroy();
            }
        }

        /// <summary>
        /// callOnContainedElements is not read; X is set when there is no parent, otherwise
        /// RelativeX, so the offset is in the right space either way.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            IconSpacing = 60f;
            if (Parent == null)
            {
                X = -360f;
            }
            else
            {
                RelativeX = -360f;
            }
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are updated first so world positions are current before the strip and
            // each button stop being updated automatically.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = 0; i < IconButtonList.Count; i++)
            {
                IconButtonList[i].ConvertToManuallyUpdated();
            }
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            // A null or empty name throws even though it is replaced by the global manager name
            // just after.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // Registration of UnloadStaticContent happens only for a manager other than
                    // the global one and only once per name.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("IconButtonStripStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            CustomLoadStaticContent(contentManagerName);
        }

        /// <summary>
        /// Empty because the strip holds no static content.
        /// </summary>
        public static void UnloadStaticContent()
        {
        }

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }

        /// <summary>
        /// Always null: the entity exposes no files by name.
        /// </summary>
        public static object GetFile(string memberName)
        {
            return null;
        }

        object GetMember(string memberName)
        {
            return null;
        }

        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
        }

        /// <summary>
        /// Only records the layer; buttons already created stay on their current layer.
        /// </summary>
        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion


        void OnIconButtonClickInternal(IWindow window)
        {
            // Shared Click handler for every button; the window is cast with as, so a
            // non-IconFrame sender reaches the callback as null.
            ButtonClickedAction(window as IconFrame);
        }


        #region Initialize

        void CustomInitialize()
        {
            // Runs at the end of AddToManagers, so the strip is tied to the camera only once it is
            // added to the managers.
            AttachToCamera();
        }

        #endregion


        #region Activity

        void CustomActivity()
        {
        }

        #endregion


        #region Destroy

        void CustomDestroy()
        {
        }
        #endregion

        #region Custom LoadStaticContent
        static void CustomLoadStaticContent (string contentManagerName)
        {


        }
        #endregion


        public IconFrame AddButton(ButtonActionType buttonActionType, string dataKey)
        {
            // Created without auto-adding so it can be placed on the strip's layer and marked as
            // top-of-screen HUD first.
            var iconButton = new IconFrame(ContentManagerName, false);
            iconButton.AddToManagers(LayerProvidedByContainer);
            iconButton.IsInTopOfScreenHud = true;

            iconButton.Click += OnIconButtonClickInternal;

            iconButton.ButtonActionType = buttonActionType; 
            iconButton.DataKey = dataKey;
            // Only the first slot of the frame state is filled, with the data key; the other three
            // stay null.
            iconButton.SetFrameState(0, new string[] { dataKey, null, null, null });
            iconButton.Visible = this.Visible;
            // Attached without recomputing relative values; RelativeX is set just after, e.g. a
            // third button (Count 2, spacing 60) starts at 120 until the layout handler
            // repositions it.
            iconButton.AttachTo(this, false);
            iconButton.RelativeX = (IconButtonList.Count * IconSpacing);

            // Highlights on press only when the button has no cooldown left and is not disabled.
            iconButton.Push += (item) =>
                {
                    var iconFrame = (IconFrame)item;
                    if(iconButton.GetCooldownTimeLeft() <= 0 && iconFrame.CurrentEnabledOrDisabledState != IconFrame.EnabledOrDisabled.Disabled)
                    {
                        iconFrame.IsHighlighted = true;
                    }
                };

            // Always clears the highlight when the press is lost.
            iconButton.LosePush += (item) =>
                {
                    var iconFrame = (IconFrame)item;
                    iconFrame.IsHighlighted = false;
                };
            

            // Adding fires CollectionChanged, which recomputes every button's RelativeX and the
            // strip's own offset.
            IconButtonList.Add(iconButton);

            return iconButton;
        }


        public IconFrame GetButton(ButtonActionType buttonActionType, string dataKey)
        {
            // Linear search that returns the first button matching both action type and key, or
            // null when none does.
            for(int i = 0; i < IconButtonList.Count; i++)
            {
                if(IconButtonList[i].ButtonActionType == buttonActionType &&
                    IconButtonList[i].DataKey == dataKey)
                {
                    return IconButtonList[i];
                }
            }
            return null;
        }

        public bool HasButton(ButtonActionType buttonActionType, string dataKey)
        {
            return GetButton(buttonActionType, dataKey) != null;
        }

        public void SetEvents(System.Action<IconFrame> buttonClickedAction)
        {
            ButtonClickedAction = buttonClickedAction;
        }


        private void AttachToCamera()
        {
            // Attached keeping its world position, then placed 200 above and 40 back on Z from the
            // camera, so it follows the camera as it moves.
            AttachTo(FlatRedBall.SpriteManager.Camera, true);
            RelativeY = 200;
            RelativeZ = -40;

            PerformAndroidAdjustments();
        }

        private void PerformAndroidAdjustments()
        {
            // Small fixed upward nudge added after the camera offset.
            RelativeY += 0.25f;
        }

        internal void SetCreepAndAbilityButtons(List<string> spawnedTypeList)
        {
            // Requires the current screen to be a NewBaron.Screens.GameScreen; otherwise the
            // as-cast yields null and reading the flags throws.
            bool canBuildUnits = (FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen).CanBuildUnits;
            bool canCastAbilities = (FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen).CanCastAbilities;
            ButtonActionType iconFrameType;
            foreach(string spawnedType in spawnedTypeList)
            {
                if(string.IsNullOrEmpty(spawnedType))
                {
                    continue;
                }

                // Types listed in EnemyInfo become unit buttons; any other non-empty name is
                // treated as an ability.
                if(GlobalContent.EnemyInfo.ContainsKey(spawnedType))
                {
                    iconFrameType = ButtonActionType.CreateUnit;
                }
                else 
                {
                    iconFrameType = ButtonActionType.PerformSpecial;
                }
                
                // Types the screen does not currently allow are skipped, and the removal pass
                // below also destroys their existing buttons.
                if ((iconFrameType == ButtonActionType.CreateUnit && canBuildUnits == false) ||
                    (iconFrameType == ButtonActionType.PerformSpecial && canCastAbilities == false))
                {
                    continue;
                }

                var foundInList = false;
                // Presence is checked by DataKey alone, whatever the button's action type.
                for (int i = 0; i < this.IconButtonList.Count; i++)
                {
                    if (IconButtonList[i].DataKey == spawnedType)
                    {
                        foundInList = true;
                        break;
                    }
                }

                if (!foundInList)
                {
                    IconFrame iconButton = null;
                    iconButton = this.AddButton(iconFrameType, spawnedType);
                    iconButton.GameScreen = this.GameScreen;
                    iconButton.CurrentProgressStateState = IconFrame.ProgressState.Initial;
                    // New buttons start in the initial progress state with the shared GameScreen;
                    // existing ones only refresh their cost text.
                    iconButton.PerformAndroidIconStripAdjustments();
                }
                else
                {
                    IconFrame iconButton = null;
                    if (GlobalContent.EnemyInfo.ContainsKey(spawnedType))
                    {
                        iconButton = this.GetButton(ButtonActionType.CreateUnit, spawnedType);
                    }
                    else
                    {
                        iconButton = this.GetButton(ButtonActionType.PerformSpecial, spawnedType);
                    }

                    iconButton.UpdateCostText();
                }
            }

            // Walks backwards because Destroy can take buttons out of the list; e.g. buttons A, B,
            // C with spawned types A and C leave B destroyed.
            for (int i = IconButtonList.Count - 1; i > -1; i--)
            {
                var iconButton = IconButtonList[i];
                if (spawnedTypeList.Contains(iconButton.DataKey) == false ||
                    (iconButton.ButtonActionType == ButtonActionType.CreateUnit && canBuildUnits == false) ||
                    (iconButton.ButtonActionType == ButtonActionType.PerformSpecial && canCastAbilities == false))
                {
                    iconButton.Destroy();
                }
            }
        }

        /// <summary>
        /// Sets all special buttons back to the "owned" state.
        /// </summary>
        internal void DeselectAllAbilities()
        {
            // Only ability buttons in SelectedOpaque change to Owned; unit buttons and other
            // states are left alone.
            for (int i = IconButtonList.Count - 1; i > -1; i--)
            {
                var iconButton = IconButtonList[i];
                if(iconButton.ButtonActionType == ButtonActionType.PerformSpecial &&
                    iconButton.CurrentState == IconFrame.VariableState.SelectedOpaque)
                {
                    iconButton.CurrentState = IconFrame.VariableState.Owned;
                }
            }
        }

        /// <summary>
        /// Raised after the layout handler for every list change, passing the list's sender and
        /// args on unchanged.
        /// </summary>
        public event NotifyCollectionChangedEventHandler IconButtonListCollectionChanged;
        void OnIconButtonListCollectionChangedTunnel(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IconButtonListCollectionChanged != null)
            {
                IconButtonListCollectionChanged(sender, e);
            }
        }

        void OnIconButtonListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Lays out unit buttons first, grouped by building in BuildingOrder, then ability
            // buttons the same way; a button whose building is not in BuildingOrder keeps its
            // previous RelativeX.
            float buttonCounter = 0;
            for (int i = 0; i < BuildingInfo.BuildingOrder.Length; i++)
            {
                var type = BuildingInfo.BuildingOrder[i];
                foreach (var item in this.IconButtonList)
                {
                    if (item.ButtonActionType == ButtonActionType.CreateUnit &&
                        item.EnemyInfo.AssociatedBuilding == type
                        )
                    {
                        item.RelativeX = buttonCounter;
                        buttonCounter += IconSpacing;
                    }
                }
            }
            
            for (int i = 0; i < BuildingInfo.BuildingOrder.Length; i++)
            {
                var type = BuildingInfo.BuildingOrder[i];
                foreach (var item in this.IconButtonList)
                {
                    if (item.ButtonActionType == ButtonActionType.PerformSpecial &&
                        item.AbilityInfo.AssociatedBuilding == type
                        )
                    {
                        item.RelativeX = buttonCounter;

                        buttonCounter += IconSpacing;
                    }
                }
            }

            float buttonWidth = 36;
            // Centring example: three buttons at spacing 60 give buttonCounter 180,
            // lastButtonSpacing 120, stripWidth 3*36/12 = 9, so RelativeX is 9 - 60 + 0.25 =
            // -50.75.
            float stripWidth = this.IconButtonList.Count * buttonWidth / 12.0f;
            float lastButtonSpacing = buttonCounter - IconSpacing;
            this.RelativeX = stripWidth - lastButtonSpacing / 2;
            RelativeX += 0.25f;
        }
    }

    public static class IconButtonStripExtensionMethods
    {
        #region GameScreen.cs ToolStuff

        /// <summary>
        /// Sets Visible on each strip, so each strip raises its own visibility events; the count is
        /// read once before the loop.
        /// </summary>
        public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<IconButtonStrip> list, bool value)
        {
            var count = list.Count;
            for(int i = 0; i < count; i++)
            {
                list[i].Visible = value;
            }
        }
        #endregion

    }
}
