using Microsoft.Xna.Framework; 
using Color = Microsoft.Xna.Framework.Color;
#if FRB_MDX
using System.Drawing;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
#else
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector2 = FlatRedBall.Math.Geometry.Point;
#endif
using System;
using System.Globalization;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Content.Scene;
using FlatRedBall.IO;
using FlatRedBall.Localization;
using FlatRedBall.Gui;
using System.Collections.Generic;
using FlatRedBall.Glue.StateInterpolation;
using NewBaron.DataTypes;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
	public class BuildMenuEntity : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{

        #region Fields


        NewBaron.Screens.IGameScreen mGameScreen;

        protected int mCurrentState;
        protected int mCurrentLayerRatioShownState;
        protected static FlatRedBall.Scene SceneFile;
        private CoinIcon CoinIconInstance;
        private Frame FrameInstance;
        private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta CurrentMoneyText;
        private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta SelectedObjectNameText;
        private FlatRedBall.Math.PositionedObjectList<BuildMenuSelectionFrame> mBuildFrameList;
        private BuildMenuSelectionFrame BuildMenuSelectionFrameInstance;
        private BuildMenuSelectionFrame BuildMenuSelectionFrameInstance2;
        private BuildMenuSelectionFrame BuildMenuSelectionFrameInstance3;
        private FlatRedBall.Scene EntireScene;
        private FlatRedBall.Math.PositionedObjectList<BuildButton1> BuildButton1List;
        private BuildButton1 BuildButton1;
        private BuildButton1 BuildButton2;
        private BuildButton1 BuildButton3;
        private FlatRedBall.Math.PositionedObjectList<Sprite> BackgroundBuildFrames;
        private Sprite Frame0;
        private Sprite Frame1;
        private Sprite Frame2;
        private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta DescriptionText;
        protected bool mIsPaused;

        public NewBaron.Screens.IGameScreen GameScreen
        {
            get { return mGameScreen; }
            set 
            { 
                mGameScreen = value;
                InitializeBuildingFrames();

            }
        }

        public bool AllowUpgradesPastFourRooms { get; set; }

        public bool IsOpenOrOpening
        {
            get
            {
                bool isCurrentlyAnimating = mLayerRatioShownTweener.Running;

                return
                    // if animating, the state will be moving to "Shown", so if we're animating
                    // and the currentstate is hidden, then we are performing an open animation:
                    (isCurrentlyAnimating && this.CurrentLayerRatioShownState == LayerRatioShown.Hidden) ||
                    // If not animating, the current state IS the state:
                    (!isCurrentlyAnimating && this.CurrentLayerRatioShownState == LayerRatioShown.Shown);
            }
        }

        public void RefreshAllFrames(bool deselect)
        {
            if (this.GameScreen == null)
            {
                return;
            }
            for (int i = 0; i < BuildFrameList.Count; i++)
            {
                BuildMenuSelectionFrame buildMenuSelectionFrame = BuildFrameList[i];
                buildMenuSelectionFrame.UpdateBuildableStateAndInfoText();
                buildMenuSelectionFrame.UpdateIconsToRoomsAndCost(deselect);
            }
            UpdateBuildButtons();
            for (int i = 0; i < this.BuildButton1List.Count; i++)
            {
                BuildableState currentBuildState;
                BuildingInfo buildingInfo = this.BuildFrameList[i].BuildingInfo;
                BuildMenuSelectionFrame.GetBuildableState(buildingInfo.Name, this.GameScreen, i, this.AllowUpgradesPastFourRooms, out currentBuildState);
                if (currentBuildState == BuildableState.NotBuilt || currentBuildState == BuildableState.AvailableForUpgrade)
                {
                    BuildFrameList[i].CurrentState = BuildMenuSelectionFrame.VariableState.Available;
                }
                else if (currentBuildState == BuildableState.NotEnoughMoney)
                {
                    this.BuildFrameList[i].CurrentState = BuildMenuSelectionFrame.VariableState.NotEnoughMoney;
                }
                else if (currentBuildState == BuildableState.UnderConstruction)
                {
                    this.BuildFrameList[i].CurrentState = BuildMenuSelectionFrame.VariableState.UnderConstruction;
                }
                else if (currentBuildState == BuildableState.FullyUpgraded)
                {
                    this.BuildFrameList[i].CurrentState = BuildMenuSelectionFrame.VariableState.FullyUpgraded;
                }
                else if (currentBuildState == BuildableState.Locked)
                {
                    BuildMenuSelectionFrame buildMenuSelectionFrame = this.BuildFrameList[i];
                    buildMenuSelectionFrame.CurrentState = BuildMenuSelectionFrame.VariableState.Locked;
                    if (buildingInfo.DependsOn.Count > 0)
                    {
                        BuildingInfo b = GlobalContent.BuildingInfo[buildingInfo.DependsOn[0]];
                        buildMenuSelectionFrame.BottomDisplayText = string.Format(buildMenuSelectionFrame.BottomDisplayText, LocalizationManager.Translate(b.DisplayName));

                    }
                }
                NewBaron.Entities.GameScreen.BuildingBase building = this.GameScreen.GetPlayerOwnedBuildingInstance(buildingInfo.Name);
                if (building == null)
                {
                    this.BuildFrameList[i].CurrentBuildMenuCategoryState = BuildMenuSelectionFrame.BuildMenuCategory.NotBuilt;
                }
            }

        }

        public void UpdateBuildButtons()
        {
            for (int i = 0; i < this.BuildButton1List.Count; i++)
            {
                var buildButton = this.BuildButton1List[i];
                BuildableState currentBuildState;
                BuildMenuSelectionFrame.GetBuildableState(BuildFrameList[i].BuildingInfo.Name, this.GameScreen, i, this.AllowUpgradesPastFourRooms, out currentBuildState);
                if (currentBuildState == BuildableState.NotBuilt || currentBuildState == BuildableState.AvailableForUpgrade)
                {
                    buildButton.CurrentEnabledStateState = NewBaron.Entities.GeneralGui.BuildButton1.EnabledState.Enabled;
                    BuildMenuSelectionFrame.GetBuildableState(BuildFrameList[i].BuildingInfo.Name, this.GameScreen, i, this.AllowUpgradesPastFourRooms, out currentBuildState);
                }
                else
                {
                    buildButton.CurrentEnabledStateState = NewBaron.Entities.GeneralGui.BuildButton1.EnabledState.Disabled;
                }
            }
        }

        #endregion


        private void CustomInitialize()
        {
            this.AllowUpgradesPastFourRooms = true;
            AfterVisibleSet += OnAfterVisibleSet;

            #region CoinIconInstance
            this.ForceUpdateDependenciesDeep();
            GuiManager.SortZAndLayerBased();
            PerformAndroidGameScreenAdjustments();


            #endregion

        }

        public void PerformAndroidGameScreenAdjustments()
        {
            foreach (BuildMenuSelectionFrame frame in BuildFrameList)
            {
                frame.PerformAndroidGameScreenAdjustments();
            }
            foreach (Sprite s in BackgroundBuildFrames)
            {
                s.RelativeY -= .25f;
                s.RelativeX -= .25f;
            }
            foreach (BuildButton1 buttons in BuildButton1List)
            {
                buttons.RelativeX += .25f;
            }
            FrameInstance.RelativeX += .25f;
            DescriptionText.RelativeX += .25f;
            SelectedObjectNameText.RelativeX += .25f;
            CurrentMoneyText.RelativeX += .25f;
            CoinIconInstance.RelativeX += .25f;
        }
        private void CustomActivity()
        {
            this.CurrentMoney = (int)GlobalData.ProfileManager.PlayerSave.InGameData.Money;

            // If the build menu is moving or changing states, then force an update on the gui:
            float worldX = this.X + this.Children[0].RelativeX;
            if (this.Visible && System.Math.Abs(worldX - this.Children[0].X) > .01f)
            {
                this.ForceUpdateDependenciesDeep();
            }
        }

		private void CustomDestroy()
		{


		}

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        private void InitializeBuildingFrames()
        {
            RefreshIconsToPlayerSave();
            UpdateEmptyRoomsIfNeeded();
        }

        private void UpdateEmptyRoomsIfNeeded()
        {
            foreach (BuildMenuSelectionFrame child in mBuildFrameList)
            {
                int iconFrameIndex = 0;
                foreach (IconFrame iconFrame in child.IconFrameList)
                {
                    if (iconFrame.AbilityInfo == null && iconFrame.EnemyInfo == null)
                    {
                        child.EmptyRoomMarkerList[iconFrameIndex].Visible = true;
                    }
                    iconFrameIndex++;
                }
            }
        }

        public void RefreshIconsToPlayerSave()
        {



            this.BuildMenuSelectionFrameInstance.ShowBuilding(NewBaron.DataTypes.BuildingInfo.BuildingOrder[0], mGameScreen);
            this.BuildMenuSelectionFrameInstance2.ShowBuilding(NewBaron.DataTypes.BuildingInfo.BuildingOrder[1], mGameScreen);
            this.BuildMenuSelectionFrameInstance3.ShowBuilding(NewBaron.DataTypes.BuildingInfo.BuildingOrder[2], mGameScreen);




            if (this.Visible)
            {
                this.ForceUpdateDependenciesDeep();
            }
        }



        private void UpdateSelectionFrameAtIndex(BuildMenuSelectionFrame frame, int index)
        {

            frame.UpdateIconsToPlayerSave();

        }

        internal void DisableBuilding(int i)
        {
            this.BuildFrameList[i].Visible = false;
            this.BuildButton1List[i].Visible = false;
            this.BackgroundBuildFrames[i].Visible = false;
        }

        public void Show()
        {
            float interpolationTime = this.InterpolationTime;
            this.InterpolateToState(LayerRatioShown.Hidden, LayerRatioShown.Shown, interpolationTime, InterpolationType.Quadratic, Easing.Out);
        }

        ///<summary>
        /// Hides the build menu and returns the amount of time before the animation completes.
        ///</summary>
        public float Hide()
        {
            float interpolationTime = this.InterpolationTime;
            this.InterpolateToState(LayerRatioShown.Shown, LayerRatioShown.Hidden, interpolationTime, InterpolationType.Quadratic, Easing.Out);
            return interpolationTime;
        }

        private void OnBuilding0Click (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

		private void OnBuilding1Click (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

		// Generated Event Code
		private void OnBuilding2Click (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

		// Generated Event Code
		private void OnFarm0Click (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

		// Generated Event Code
		private void OnFarm1Click (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

		// Generated Event Code
		private void OnFarm2Click (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

        void OnAfterCurrentAbilitySet(object sender, EventArgs e)
        {
            if (CurrentAbility != null)
            {
                CurrentEnemy = null;
            }
            this.UpdateDisplayTextFromCurrentItem();
        }

        void OnAfterCurrentEnemySet(object sender, EventArgs e)
        {
            if (CurrentEnemy != null)
            {
                CurrentAbility = null;
            }
            UpdateDisplayTextFromCurrentItem();
        }

        void UpdateDisplayTextFromCurrentItem()
        {
            if (CurrentAbility != null)
            {
                DescriptionDisplayText = LocalizationManager.Translate( CurrentAbility.Description);
                SelectedObjectNameText.DisplayText = LocalizationManager.Translate(CurrentAbility.DisplayName);
                this.SelectedObjectNameText.ForceUpdateDependenciesDeep();
                this.DescriptionText.ForceUpdateDependenciesDeep();
            }
            else if (CurrentEnemy != null)
            {
                DescriptionDisplayText = LocalizationManager.Translate (CurrentEnemy.Description);
                SelectedObjectNameText.DisplayText = LocalizationManager.Translate(CurrentEnemy.DisplayName);
                this.SelectedObjectNameText.ForceUpdateDependenciesDeep();
                this.DescriptionText.ForceUpdateDependenciesDeep();
            }
            else
            {
                SelectionDisplayText = "";
                DescriptionDisplayText = LocalizationManager.Translate("T_BM_SelectItem");
            }
        }

		// Generated Event Code
		private void OnBuildButton1ClickNoSlide (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

		// Generated Event Code
		private void OnBuildButton2ClickNoSlide (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

		// Generated Event Code
		private void OnBuildButton3ClickNoSlide (FlatRedBall.Gui.IWindow callingWindow)
        {
        }

		// Generated Event Code
		private void OnBuilding0AnyFrameClick (FlatRedBall.Gui.IWindow window)
        {
            this.ReactToFrameClick(window as IconFrame, 0);
        }

		// Generated Event Code
		private void OnBuilding1AnyFrameClick (FlatRedBall.Gui.IWindow window)
        {
            this.ReactToFrameClick(window as IconFrame, 1);
        }

		// Generated Event Code
		private void OnBuilding2AnyFrameClick (FlatRedBall.Gui.IWindow window)
        {
            this.ReactToFrameClick(window as IconFrame, 2);
        }

        IconFrame mSelectedFrame;

        private void ReactToFrameClick(IconFrame iconFrame, int frameNumber)
        {
            IconFrame currentSelectedFrame = SetHightlightOffsetToMatchNumberOfRooms(frameNumber, iconFrame);
            if (currentSelectedFrame.EnemyInfo != null)
            {
                CurrentEnemy = currentSelectedFrame.EnemyInfo;
            }
            else if (currentSelectedFrame.AbilityInfo != null)
            {
                CurrentAbility = currentSelectedFrame.AbilityInfo;
            }
            if (mSelectedFrame != null)
            {
                switch (mSelectedFrame.CurrentState)
                {
                    case IconFrame.VariableState.SelectedTransparent:
                        mSelectedFrame.CurrentState = IconFrame.VariableState.Unavailable;
                        break;
                    case IconFrame.VariableState.SelectedOpaque:

                        mSelectedFrame.CurrentState = IconFrame.VariableState.Owned;
                        break;
                }
            }
            mSelectedFrame = currentSelectedFrame;

            switch (mSelectedFrame.CurrentState)
            {
                case IconFrame.VariableState.Unavailable:
                    mSelectedFrame.CurrentState = IconFrame.VariableState.SelectedTransparent;
                    break;

                case IconFrame.VariableState.Owned:
                    mSelectedFrame.CurrentState = IconFrame.VariableState.SelectedOpaque;
                    break;
            }
        }

        private IconFrame SetHightlightOffsetToMatchNumberOfRooms(int frameNumber, IconFrame clickedFrame)
        {
            BuildMenuSelectionFrame buildMenuSelectionFrame = mBuildFrameList[frameNumber];
            IconFrame currentIconFrame = clickedFrame;
            // if it's an enemy, and if it requires muiltple rooms, then find the appropriate 
            // frame for highlighting.
            if (clickedFrame.EnemyInfo != null)
            {
                if (clickedFrame.EnemyInfo.RoomsRequired > 1)
                {
                    for (int i = 0; i < buildMenuSelectionFrame.IconFrameList.Count; i++)
                    {
                        bool isEnemy = buildMenuSelectionFrame.IconFrameList[i].EnemyInfo != null;
                        if (isEnemy)
                        {
                            if (buildMenuSelectionFrame.IconFrameList[i].EnemyInfo.Name == currentIconFrame.EnemyInfo.Name)
                            {
                                int offset = clickedFrame.EnemyInfo.RoomsRequired - 1;
                                currentIconFrame = buildMenuSelectionFrame.IconFrameList[i + offset];
                                break;
                            }
                        }
                    }
                }
            }
            return currentIconFrame;
        }

        void OnAfterVisibleSet(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.RefreshAllFrames(deselect: true);
                this.CurrentState = VariableState.CostHidden;
                this.ForceUpdateDependenciesDeep();
            }
        }


        void OnAfterBuildMenuLayerRatioShownSet(object sender, EventArgs e)
        {
            float buildMenuLayerRatioShown = this.BuildMenuLayerRatioShown;
            buildMenuLayerRatioShown = System.Math.Max(0.0f, buildMenuLayerRatioShown);
            buildMenuLayerRatioShown = System.Math.Min(1.0f, buildMenuLayerRatioShown);
            LayerCameraSettings settings = this.LayerProvidedByContainer.LayerCameraSettings;
            if (settings.LeftDestination == -1)
            {
                settings.LeftDestination = 0;
                settings.RightDestination = FlatRedBall.Camera.Main.DestinationRectangle.Right;
                settings.TopDestination = 0;
                settings.BottomDestination = FlatRedBall.Camera.Main.DestinationRectangle.Bottom;
            }
            float top = 46f;
            float destinationBottom = FlatRedBall.Camera.Main.DestinationRectangle.Bottom;
            int bottomDestination = (int)(top + (destinationBottom - top) * buildMenuLayerRatioShown);
            bottomDestination = (bottomDestination / 2 * 2);
            settings.BottomDestination = bottomDestination;
            float bottomValue = ((float)bottomDestination) / (float)destinationBottom;
            settings.OrthogonalHeight = bottomValue * 480;
        }

        public static string ContentManagerName
        {
            get;
            set;
        }

        #region States

        public VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(VariableState), mCurrentState))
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
                switch(CurrentState)
                {
                    case VariableState.Uninitialized:
                        break;
                    case VariableState.Unknown:
                        break;
                    case VariableState.CostHidden:
                        break;
                    case VariableState.CostShown:
                        break;
                    case VariableState.CantAffordSelectedItem:
                        break;
                    case VariableState.LockedSelectedItem:
                        break;
                    case VariableState.UnderConstruction:
                        break;
                    case VariableState.FullyUpgraded:
                        break;
                }
            }
        }
        public LayerRatioShown CurrentLayerRatioShownState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(LayerRatioShown), mCurrentLayerRatioShownState))
                {
                    return (LayerRatioShown)mCurrentLayerRatioShownState;
                }
                else
                {
                    return LayerRatioShown.Unknown;
                }
            }
            set
            {
                mCurrentLayerRatioShownState = (int)value;
                switch(CurrentLayerRatioShownState)
                {
                    case LayerRatioShown.Hidden:
                        this.BuildMenuLayerRatioShown = 0.0f;
                        break;
                    case LayerRatioShown.Shown:
                        this.BuildMenuLayerRatioShown = 1.0f;
                        break;
                }
            }
        }
        #endregion

        #region Properties

        public FlatRedBall.Math.PositionedObjectList<BuildMenuSelectionFrame> BuildFrameList
        {
            get { return mBuildFrameList; }
            private set { mBuildFrameList = value; }
        }

        public int CurrentMoney
        {
            get
            {
                return int.Parse(CurrentMoneyText.DisplayText.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, ""));
            }
            set
            {
                CurrentMoneyText.DisplayText = value.ToString("n0");
            }
        }
        
        public string SelectionDisplayText
        {
            get
            {
                return SelectedObjectNameText.DisplayText;
            }
            set
            {
                SelectedObjectNameText.DisplayText = value;
            }
        }

        public string DescriptionDisplayText
        {
            get
            {
                return DescriptionText.DisplayText;
            }
            set
            {
                DescriptionText.DisplayText = value;
            }
        }


        #region EntityEvents
        public event EventHandler BeforeCurrentEnemySet;
        public event EventHandler AfterCurrentEnemySet;
        NewBaron.DataTypes.EnemyInfo mCurrentEnemy;
        public NewBaron.DataTypes.EnemyInfo CurrentEnemy
        {
            get{return mCurrentEnemy;}
            set
            {
                if(BeforeCurrentEnemySet != null)
                    this.BeforeCurrentEnemySet(this, null);
                mCurrentEnemy = value;
                if(AfterCurrentEnemySet != null)
                    this.AfterCurrentEnemySet(this, null);            }
        }
        public event EventHandler BeforeCurrentAbilitySet;
        public event EventHandler AfterCurrentAbilitySet;
        NewBaron.DataTypes.AbilityInfo mCurrentAbility;
        public NewBaron.DataTypes.AbilityInfo CurrentAbility
        {
            get{return mCurrentAbility;}
            set
            {
                if(BeforeCurrentAbilitySet != null)
                    this.BeforeCurrentAbilitySet(this, null);
                mCurrentAbility = value;
                if(AfterCurrentAbilitySet != null)
                    this.AfterCurrentAbilitySet(this, null);            }
        }
        public event EventHandler BeforeCurrentBuildingInfoSet;
        public event EventHandler AfterCurrentBuildingInfoSet;
        NewBaron.DataTypes.BuildingInfo mCurrentBuildingInfo;
        public NewBaron.DataTypes.BuildingInfo CurrentBuildingInfo
        {
            get{return mCurrentBuildingInfo;}
            set
            {
                if(BeforeCurrentBuildingInfoSet != null)
                    this.BeforeCurrentBuildingInfoSet(this, null);
                mCurrentBuildingInfo = value;
                if(AfterCurrentBuildingInfoSet != null)
                    this.AfterCurrentBuildingInfoSet(this, null);            }
        }
        public event EventHandler BeforeBuildMenuLayerRatioShownSet;
        public event EventHandler AfterBuildMenuLayerRatioShownSet;
        float mBuildMenuLayerRatioShown;
        public float BuildMenuLayerRatioShown
        {
            get{return mBuildMenuLayerRatioShown;}
            set
            {
                if(BeforeBuildMenuLayerRatioShownSet != null)
                    this.BeforeBuildMenuLayerRatioShownSet(this, null);
                mBuildMenuLayerRatioShown = value;
                if(AfterBuildMenuLayerRatioShownSet != null)
                    this.AfterBuildMenuLayerRatioShownSet(this, null);            }
        }
        public float BuildMenuLayerRatioShownVelocity;
        #endregion

        #region Event Handlers

        public event WindowEvent BuildButton1ClickNoSlide;
        public event WindowEvent BuildButton2ClickNoSlide;
        public event WindowEvent BuildButton3ClickNoSlide;
        public event WindowEvent Building0AnyFrameClick;
        public event WindowEvent Building1AnyFrameClick;
        public event WindowEvent Building2AnyFrameClick;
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
                if (BeforeVisibleSet != null)
                    this.BeforeVisibleSet(this, null);
                mVisible = value;
                if (AfterVisibleSet != null)
                    this.AfterVisibleSet(this, null);
            }
        }
        public bool IgnoresParentVisibility { get; set; } // No parent

        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is FlatRedBall.Graphics.IVisible) || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
            }
        }
        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is FlatRedBall.Graphics.IVisible)
                    return Parent as FlatRedBall.Graphics.IVisible;
                return null;
            }
        }
        #endregion
        #endregion

        #region Methods

        public BuildMenuEntity() : this (FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {

        }

        public BuildMenuEntity(string contentManagerName) : this (contentManagerName, true)
        {

        }

        public bool CanBuild = true;
        public float InterpolationTime = 0.1f;
        protected bool mVisible = true;
        public BuildMenuEntity (string contentManagerName, bool addToManagers) 
		{
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);

			
		}
	
		protected virtual void InitializeEntity (bool addToManagers)
		{
			// First load the file (if there is one):
			LoadStaticContent(ContentManagerName);
            
			EntireScene = SceneFile.Clone();
			for (int i = 0; i < EntireScene.Texts.Count; i++)
			{
				EntireScene.Texts[i].DisplayText = LocalizationManager.Translate(EntireScene.Texts[i].DisplayText);
				
				EntireScene.Texts[i].AdjustPositionForPixelPerfectDrawing = true;
			}
			
			CoinIconInstance = new CoinIcon(ContentManagerName, false);
			CoinIconInstance.Name = "CoinIconInstance";
			
			FrameInstance = new Frame(ContentManagerName, false);
			FrameInstance.Name = "FrameInstance";
			
			CurrentMoneyText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			CurrentMoneyText.Name = "CurrentMoneyText";
			
			SelectedObjectNameText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			SelectedObjectNameText.Name = "SelectedObjectNameText";
			
			mBuildFrameList = new FlatRedBall.Math.PositionedObjectList<BuildMenuSelectionFrame>();
			mBuildFrameList.Name = "mBuildFrameList";
			
			BuildMenuSelectionFrameInstance = new BuildMenuSelectionFrame(ContentManagerName, false);
			BuildMenuSelectionFrameInstance.Name = "BuildMenuSelectionFrameInstance";
			
			BuildMenuSelectionFrameInstance2 = new BuildMenuSelectionFrame(ContentManagerName, false);
			BuildMenuSelectionFrameInstance2.Name = "BuildMenuSelectionFrameInstance2";
			
			BuildMenuSelectionFrameInstance3 = new BuildMenuSelectionFrame(ContentManagerName, false);
			BuildMenuSelectionFrameInstance3.Name = "BuildMenuSelectionFrameInstance3";
			
			BuildButton1List = new FlatRedBall.Math.PositionedObjectList<BuildButton1>();
			BuildButton1List.Name = "BuildButton1List";
			
			BuildButton1 = new BuildButton1(ContentManagerName, false);
			BuildButton1.Name = "BuildButton1";
			
			BuildButton2 = new BuildButton1(ContentManagerName, false);
			BuildButton2.Name = "BuildButton2";
			
			BuildButton3 = new BuildButton1(ContentManagerName, false);
			BuildButton3.Name = "BuildButton3";
			
			BackgroundBuildFrames = new FlatRedBall.Math.PositionedObjectList<Sprite>();
			BackgroundBuildFrames.Name = "BackgroundBuildFrames";
			Frame0 = EntireScene.Sprites.FindByName("roomback011");
			Frame1 = EntireScene.Sprites.FindByName("roomback12");
			Frame2 = EntireScene.Sprites.FindByName("roomback13");
			
			DescriptionText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			DescriptionText.Name = "DescriptionText";
			
            mVariableStateTweener = new Tweener();
            mVariableStateTweener.PositionChanged = (value) => InterpolateBetween(mFromVariableStateTween, mToVariableStateTween, value);
            mVariableStateTweener.Ended += () => CurrentState = mToVariableStateTween;
			
            mLayerRatioShownTweener = new Tweener();
            mLayerRatioShownTweener.PositionChanged = (value) => InterpolateBetween(mFromLayerRatioShownTween, mToLayerRatioShownTween, value);
            mLayerRatioShownTweener.Ended += () => CurrentLayerRatioShownState = mToLayerRatioShownTween;

			
			
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
			
		}
		public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			CoinIconInstance.ReAddToManagers(LayerProvidedByContainer);
			FrameInstance.ReAddToManagers(LayerProvidedByContainer);
			CurrentMoneyText.ReAddToManagers(LayerProvidedByContainer);
			SelectedObjectNameText.ReAddToManagers(LayerProvidedByContainer);




			EntireScene.AddToManagers(LayerProvidedByContainer);

            DescriptionText.ReAddToManagers(LayerProvidedByContainer);
		}
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			CoinIconInstance.AddToManagers(LayerProvidedByContainer);
			FrameInstance.AddToManagers(LayerProvidedByContainer);
			CurrentMoneyText.AddToManagers(LayerProvidedByContainer);
			SelectedObjectNameText.AddToManagers(LayerProvidedByContainer);
			BuildMenuSelectionFrameInstance.AddToManagers(LayerProvidedByContainer);
			BuildMenuSelectionFrameInstance2.AddToManagers(LayerProvidedByContainer);
			BuildMenuSelectionFrameInstance3.AddToManagers(LayerProvidedByContainer);




			EntireScene.AddToManagers(LayerProvidedByContainer);
			BuildButton1.AddToManagers(LayerProvidedByContainer);
			BuildButton2.AddToManagers(LayerProvidedByContainer);
			BuildButton3.AddToManagers(LayerProvidedByContainer);

            DescriptionText.AddToManagers(LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
		}
		public virtual void Activity ()
		{
			// We do the extra if-check because events cost a lot more performance than a simple if-check
			// This may not be needed for all Entities so in the future if events are only minorly slower than
			// the if-check, then we'll remove the if-check.
			if (this.BuildMenuLayerRatioShownVelocity != 0.0f)
			{
				this.BuildMenuLayerRatioShown += this.BuildMenuLayerRatioShownVelocity * TimeManager.SecondDifference;
			}

			CoinIconInstance.Activity();
			FrameInstance.Activity();
			CurrentMoneyText.Activity();
			SelectedObjectNameText.Activity();
			for (int i = BuildFrameList.Count - 1; i > -1; i--)
			{
				if (i < BuildFrameList.Count)
				{
					BuildFrameList[i].Activity();
				}
			}
			for (int i = BuildButton1List.Count - 1; i > -1; i--)
			{
				if (i < BuildButton1List.Count)
				{
					BuildButton1List[i].Activity();
				}
			}
			DescriptionText.Activity();
			mVariableStateTweener.Update(TimeManager.SecondDifference);
			mLayerRatioShownTweener.Update(TimeManager.SecondDifference);


			CustomActivity();
			EntireScene.ManageAll();
		}
		
		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			BuildFrameList.MakeOneWay();
			BuildButton1List.MakeOneWay();
			BackgroundBuildFrames.MakeOneWay();
			if (CoinIconInstance != null)
			{
				CoinIconInstance.Destroy();
				CoinIconInstance.Detach();
			}
			if (FrameInstance != null)
			{
				FrameInstance.Destroy();
				FrameInstance.Detach();
			}
			if (CurrentMoneyText != null)
			{
				CurrentMoneyText.Destroy();
				CurrentMoneyText.Detach();
			}
			if (SelectedObjectNameText != null)
			{
				SelectedObjectNameText.Destroy();
				SelectedObjectNameText.Detach();
			}
			for (int i = BuildFrameList.Count - 1; i > -1; i--)
			{
				BuildFrameList[i].Destroy();
			}
			if (EntireScene != null)
			{
				EntireScene.RemoveFromManagers(ContentManagerName != "Global");
			}
			for (int i = BuildButton1List.Count - 1; i > -1; i--)
			{
				BuildButton1List[i].Destroy();
			}
			for (int i = BackgroundBuildFrames.Count - 1; i > -1; i--)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BackgroundBuildFrames[i]);
			}
			if (DescriptionText != null)
			{
				DescriptionText.Destroy();
				DescriptionText.Detach();
			}
			BuildFrameList.MakeTwoWay();
			BuildButton1List.MakeTwoWay();
			BackgroundBuildFrames.MakeTwoWay();

            CustomDestroy();
		}

        /// <summary>
        /// Determines how the entity behaves when paused.
        /// </summary>
        /// <param name="instructions">The list to add instructions to. This list
        /// is ultimately managed by the PositionedObject to which this entity is attached.</param>
        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);

            mIsPaused = true;
        }

		// Generated Code
		public virtual void PostInitialize ()
		{
            // After events
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			this.AfterCurrentAbilitySet += OnAfterCurrentAbilitySet;
			this.AfterCurrentEnemySet += OnAfterCurrentEnemySet;
			BuildButton1.ClickNoSlide += OnBuildButton1ClickNoSlide;
			BuildButton1.ClickNoSlide += OnBuildButton1ClickNoSlideTunnel;
			BuildButton2.ClickNoSlide += OnBuildButton2ClickNoSlide;
			BuildButton2.ClickNoSlide += OnBuildButton2ClickNoSlideTunnel;
			BuildButton3.ClickNoSlide += OnBuildButton3ClickNoSlide;
			BuildButton3.ClickNoSlide += OnBuildButton3ClickNoSlideTunnel;
			BuildMenuSelectionFrameInstance.AnyFrameClick += OnBuilding0AnyFrameClick;
			BuildMenuSelectionFrameInstance.AnyFrameClick += OnBuilding0AnyFrameClickTunnel;
			BuildMenuSelectionFrameInstance2.AnyFrameClick += OnBuilding1AnyFrameClick;
			BuildMenuSelectionFrameInstance2.AnyFrameClick += OnBuilding1AnyFrameClickTunnel;
			BuildMenuSelectionFrameInstance3.AnyFrameClick += OnBuilding2AnyFrameClick;
			BuildMenuSelectionFrameInstance3.AnyFrameClick += OnBuilding2AnyFrameClickTunnel;
			AfterVisibleSet += OnAfterVisibleSet;
			AfterBuildMenuLayerRatioShownSet += OnAfterBuildMenuLayerRatioShownSet;
			
			// From Object Entities
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.CopyAbsoluteToRelative();
				CoinIconInstance.AttachTo(this, false);
			}
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.X = -350f;
			}
			else
			{
				CoinIconInstance.RelativeX = -350f;
			}
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.Y = 172f;
			}
			else
			{
				CoinIconInstance.RelativeY = 172f;
			}
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.Z = -2.899f;
			}
			else
			{
				CoinIconInstance.RelativeZ = -2.899f;
			}
			if (FrameInstance.Parent == null)
			{
				FrameInstance.CopyAbsoluteToRelative();
				FrameInstance.AttachTo(this, false);
			}
			FrameInstance.ScaleX = 150f;
			FrameInstance.ScaleY = 180f;
			if (FrameInstance.Parent == null)
			{
				FrameInstance.X = -220f;
			}
			else
			{
				FrameInstance.RelativeX = -220f;
			}
			if (FrameInstance.Parent == null)
			{
				FrameInstance.Y = -25f;
			}
			else
			{
				FrameInstance.RelativeY = -25f;
			}
			if (FrameInstance.Parent == null)
			{
				FrameInstance.Z = 0f;
			}
			else
			{
				FrameInstance.RelativeZ = 0f;
			}
			FrameInstance.SpriteFrameInstanceBlue = 0f;
			if (CurrentMoneyText.Parent == null)
			{
				CurrentMoneyText.CopyAbsoluteToRelative();
				CurrentMoneyText.AttachTo(this, false);
			}
			if (CurrentMoneyText.Parent == null)
			{
				CurrentMoneyText.X = -335f;
			}
			else
			{
				CurrentMoneyText.RelativeX = -335f;
			}
			if (CurrentMoneyText.Parent == null)
			{
				CurrentMoneyText.Y = 170f;
			}
			else
			{
				CurrentMoneyText.RelativeY = 170f;
			}
			if (CurrentMoneyText.Parent == null)
			{
				CurrentMoneyText.Z = 2f;
			}
			else
			{
				CurrentMoneyText.RelativeZ = 2f;
			}
			if (SelectedObjectNameText.Parent == null)
			{
				SelectedObjectNameText.CopyAbsoluteToRelative();
				SelectedObjectNameText.AttachTo(this, false);
			}
			SelectedObjectNameText.DisplayText = LocalizationManager.Translate("Selected Object Name");
			if (SelectedObjectNameText.Parent == null)
			{
				SelectedObjectNameText.X = -350f;
			}
			else
			{
				SelectedObjectNameText.RelativeX = -350f;
			}
			if (SelectedObjectNameText.Parent == null)
			{
				SelectedObjectNameText.Y = 134f;
			}
			else
			{
				SelectedObjectNameText.RelativeY = 134f;
			}
			if (SelectedObjectNameText.Parent == null)
			{
				SelectedObjectNameText.Z = 2f;
			}
			else
			{
				SelectedObjectNameText.RelativeZ = 2f;
			}
			BuildFrameList.Add(BuildMenuSelectionFrameInstance);
			if (BuildMenuSelectionFrameInstance.Parent == null)
			{
				BuildMenuSelectionFrameInstance.CopyAbsoluteToRelative();
				BuildMenuSelectionFrameInstance.AttachTo(this, false);
			}
			if (BuildMenuSelectionFrameInstance.Parent == null)
			{
				BuildMenuSelectionFrameInstance.X = 124f;
			}
			else
			{
				BuildMenuSelectionFrameInstance.RelativeX = 124f;
			}
			if (BuildMenuSelectionFrameInstance.Parent == null)
			{
				BuildMenuSelectionFrameInstance.Y = 116f;
			}
			else
			{
				BuildMenuSelectionFrameInstance.RelativeY = 116f;
			}
			if (BuildMenuSelectionFrameInstance.Parent == null)
			{
				BuildMenuSelectionFrameInstance.Z = 0f;
			}
			else
			{
				BuildMenuSelectionFrameInstance.RelativeZ = 0f;
			}
			BuildMenuSelectionFrameInstance.CurrentBuildMenuCategoryState = BuildMenuSelectionFrame.BuildMenuCategory.Built;
			BuildMenuSelectionFrameInstance.BackgroundSpriteVisible = false;
			BuildMenuSelectionFrameInstance.BuildingNameTextX = -96f;
			
			BuildMenuSelectionFrameInstance.ShowEmptyRoomSprites = true;
			BuildFrameList.Add(BuildMenuSelectionFrameInstance2);
			if (BuildMenuSelectionFrameInstance2.Parent == null)
			{
				BuildMenuSelectionFrameInstance2.CopyAbsoluteToRelative();
				BuildMenuSelectionFrameInstance2.AttachTo(this, false);
			}
			if (BuildMenuSelectionFrameInstance2.Parent == null)
			{
				BuildMenuSelectionFrameInstance2.X = 124f;
			}
			else
			{
				BuildMenuSelectionFrameInstance2.RelativeX = 124f;
			}
			if (BuildMenuSelectionFrameInstance2.Parent == null)
			{
				BuildMenuSelectionFrameInstance2.Y = -22f;
			}
			else
			{
				BuildMenuSelectionFrameInstance2.RelativeY = -22f;
			}
			if (BuildMenuSelectionFrameInstance2.Parent == null)
			{
				BuildMenuSelectionFrameInstance2.Z = 0f;
			}
			else
			{
				BuildMenuSelectionFrameInstance2.RelativeZ = 0f;
			}
			BuildMenuSelectionFrameInstance2.CurrentBuildMenuCategoryState = BuildMenuSelectionFrame.BuildMenuCategory.Built;
			BuildMenuSelectionFrameInstance2.BackgroundSpriteVisible = false;
			BuildMenuSelectionFrameInstance2.BuildingNameTextX = -96f;
			
			BuildMenuSelectionFrameInstance2.ShowEmptyRoomSprites = true;
			BuildFrameList.Add(BuildMenuSelectionFrameInstance3);
			if (BuildMenuSelectionFrameInstance3.Parent == null)
			{
				BuildMenuSelectionFrameInstance3.CopyAbsoluteToRelative();
				BuildMenuSelectionFrameInstance3.AttachTo(this, false);
			}
			if (BuildMenuSelectionFrameInstance3.Parent == null)
			{
				BuildMenuSelectionFrameInstance3.X = 124f;
			}
			else
			{
				BuildMenuSelectionFrameInstance3.RelativeX = 124f;
			}
			if (BuildMenuSelectionFrameInstance3.Parent == null)
			{
				BuildMenuSelectionFrameInstance3.Y = -160f;
			}
			else
			{
				BuildMenuSelectionFrameInstance3.RelativeY = -160f;
			}
			if (BuildMenuSelectionFrameInstance3.Parent == null)
			{
				BuildMenuSelectionFrameInstance3.Z = 0f;
			}
			else
			{
				BuildMenuSelectionFrameInstance3.RelativeZ = 0f;
			}
			BuildMenuSelectionFrameInstance3.CurrentBuildMenuCategoryState = BuildMenuSelectionFrame.BuildMenuCategory.Built;
			BuildMenuSelectionFrameInstance3.BackgroundSpriteVisible = false;
			BuildMenuSelectionFrameInstance3.BuildingNameTextX = -96f;
			
			BuildMenuSelectionFrameInstance3.ShowEmptyRoomSprites = true;
			EntireScene.CopyAbsoluteToRelative(false);
			EntireScene.AttachAllDetachedTo(this, false);
			BuildButton1List.Add(BuildButton1);
			if (BuildButton1.Parent == null)
			{
				BuildButton1.CopyAbsoluteToRelative();
				BuildButton1.AttachTo(this, false);
			}
			BuildButton1.BuildIconVisible = true;
			BuildButton1.BattleIconVisible = false;
			if (BuildButton1.Parent == null)
			{
				BuildButton1.X = 304f;
			}
			else
			{
				BuildButton1.RelativeX = 304f;
			}
			if (BuildButton1.Parent == null)
			{
				BuildButton1.Y = 126f;
			}
			else
			{
				BuildButton1.RelativeY = 126f;
			}
			if (BuildButton1.Parent == null)
			{
				BuildButton1.Z = -2f;
			}
			else
			{
				BuildButton1.RelativeZ = -2f;
			}
			BuildButton1.BuildingInfo = GlobalContent.BuildingInfo["Barracks"];
			BuildButton1List.Add(BuildButton2);
			if (BuildButton2.Parent == null)
			{
				BuildButton2.CopyAbsoluteToRelative();
				BuildButton2.AttachTo(this, false);
			}
			BuildButton2.BuildIconVisible = true;
			BuildButton2.BattleIconVisible = false;
			if (BuildButton2.Parent == null)
			{
				BuildButton2.X = 304f;
			}
			else
			{
				BuildButton2.RelativeX = 304f;
			}
			if (BuildButton2.Parent == null)
			{
				BuildButton2.Y = -12f;
			}
			else
			{
				BuildButton2.RelativeY = -12f;
			}
			if (BuildButton2.Parent == null)
			{
				BuildButton2.Z = -2f;
			}
			else
			{
				BuildButton2.RelativeZ = -2f;
			}
			BuildButton2.BuildingInfo = GlobalContent.BuildingInfo["Armory"];
			BuildButton1List.Add(BuildButton3);
			if (BuildButton3.Parent == null)
			{
				BuildButton3.CopyAbsoluteToRelative();
				BuildButton3.AttachTo(this, false);
			}
			BuildButton3.BuildIconVisible = true;
			BuildButton3.BattleIconVisible = false;
			if (BuildButton3.Parent == null)
			{
				BuildButton3.X = 304f;
			}
			else
			{
				BuildButton3.RelativeX = 304f;
			}
			if (BuildButton3.Parent == null)
			{
				BuildButton3.Y = -150f;
			}
			else
			{
				BuildButton3.RelativeY = -150f;
			}
			if (BuildButton3.Parent == null)
			{
				BuildButton3.Z = -2f;
			}
			else
			{
				BuildButton3.RelativeZ = -2f;
			}
			BuildButton3.BuildingInfo = GlobalContent.BuildingInfo["MilitarySchool"];
			BackgroundBuildFrames.Add(Frame0);
			if (Frame0.Parent == null)
			{
				Frame0.AttachTo(this, false);
			}
			BackgroundBuildFrames.Add(Frame1);
			if (Frame1.Parent == null)
			{
				Frame1.AttachTo(this, false);
			}
			BackgroundBuildFrames.Add(Frame2);
			if (Frame2.Parent == null)
			{
				Frame2.AttachTo(this, false);
			}
			if (DescriptionText.Parent == null)
			{
				DescriptionText.CopyAbsoluteToRelative();
				DescriptionText.AttachTo(this, false);
			}
			DescriptionText.DisplayText = LocalizationManager.Translate("This description text.  I want to see where it get's wrapped!  Does this look like garbage?");
			if (DescriptionText.Parent == null)
			{
				DescriptionText.X = -350f;
			}
			else
			{
				DescriptionText.RelativeX = -350f;
			}
			if (DescriptionText.Parent == null)
			{
				DescriptionText.Y = 106f;
			}
			else
			{
				DescriptionText.RelativeY = 106f;
			}
			if (DescriptionText.Parent == null)
			{
				DescriptionText.Z = 2f;
			}
			else
			{
				DescriptionText.RelativeZ = 2f;
			}
			DescriptionText.TextInstanceNewLineDistance = 18f;
			DescriptionText.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Top;
			DescriptionText.TextInstanceMaxWidth = 270f;
			DescriptionText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Wrap;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;

		}
		
		// Generated Code
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}
		
		// Generated Code
		public virtual void RemoveFromManagers ()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			CoinIconInstance.RemoveFromManagers();
			FrameInstance.RemoveFromManagers();
			CurrentMoneyText.RemoveFromManagers();
			SelectedObjectNameText.RemoveFromManagers();
			for (int i = BuildFrameList.Count - 1; i > -1; i--)
			{
				BuildFrameList[i].Destroy();
			}
			if (EntireScene != null)
			{
				EntireScene.RemoveFromManagers(false);
			}
			for (int i = BuildButton1List.Count - 1; i > -1; i--)
			{
				BuildButton1List[i].Destroy();
			}
			for (int i = BackgroundBuildFrames.Count - 1; i > -1; i--)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BackgroundBuildFrames[i]);
			}
			DescriptionText.RemoveFromManagers();
		}
		
		// Generated Code
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				CoinIconInstance.AssignCustomVariables(true);
				FrameInstance.AssignCustomVariables(true);
				CurrentMoneyText.AssignCustomVariables(true);
				SelectedObjectNameText.AssignCustomVariables(true);
				BuildMenuSelectionFrameInstance.AssignCustomVariables(true);
				BuildMenuSelectionFrameInstance2.AssignCustomVariables(true);
				BuildMenuSelectionFrameInstance3.AssignCustomVariables(true);
				BuildButton1.AssignCustomVariables(true);
				BuildButton2.AssignCustomVariables(true);
				BuildButton3.AssignCustomVariables(true);
				DescriptionText.AssignCustomVariables(true);
			}
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.X = -350f;
			}
			else
			{
				CoinIconInstance.RelativeX = -350f;
			}
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.Y = 172f;
			}
			else
			{
				CoinIconInstance.RelativeY = 172f;
			}
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.Z = -2.899f;
			}
			else
			{
				CoinIconInstance.RelativeZ = -2.899f;
			}
			FrameInstance.ScaleX = 150f;
			FrameInstance.ScaleY = 180f;
			if (FrameInstance.Parent == null)
			{
				FrameInstance.X = -220f;
			}
			else
			{
				FrameInstance.RelativeX = -220f;
			}
			if (FrameInstance.Parent == null)
			{
				FrameInstance.Y = -25f;
			}
			else
			{
				FrameInstance.RelativeY = -25f;
			}
			if (FrameInstance.Parent == null)
			{
				FrameInstance.Z = 0f;
			}
			else
			{
				FrameInstance.RelativeZ = 0f;
			}
			FrameInstance.SpriteFrameInstanceBlue = 0f;
			if (CurrentMoneyText.Parent == null)
			{
				CurrentMoneyText.X = -335f;
			}
			else
			{
				CurrentMoneyText.RelativeX = -335f;
			}
			if (CurrentMoneyText.Parent == null)
			{
				CurrentMoneyText.Y = 170f;
			}
			else
			{
				CurrentMoneyText.RelativeY = 170f;
			}
			if (CurrentMoneyText.Parent == null)
			{
				CurrentMoneyText.Z = 2f;
			}
			else
			{
				CurrentMoneyText.RelativeZ = 2f;
			}
			SelectedObjectNameText.DisplayText = LocalizationManager.Translate("Selected Object Name");
			if (SelectedObjectNameText.Parent == null)
			{
				SelectedObjectNameText.X = -350f;
			}
			else
			{
				SelectedObjectNameText.RelativeX = -350f;
			}
			if (SelectedObjectNameText.Parent == null)
			{
				SelectedObjectNameText.Y = 134f;
			}
			else
			{
				SelectedObjectNameText.RelativeY = 134f;
			}
			if (SelectedObjectNameText.Parent == null)
			{
				SelectedObjectNameText.Z = 2f;
			}
			else
			{
				SelectedObjectNameText.RelativeZ = 2f;
			}
			BuildMenuSelectionFrameInstance.CurrentState = BuildMenuSelectionFrame.VariableState.AvailableSelected;
			if (BuildMenuSelectionFrameInstance.Parent == null)
			{
				BuildMenuSelectionFrameInstance.X = 124f;
			}
			else
			{
				BuildMenuSelectionFrameInstance.RelativeX = 124f;
			}
			if (BuildMenuSelectionFrameInstance.Parent == null)
			{
				BuildMenuSelectionFrameInstance.Y = 116f;
			}
			else
			{
				BuildMenuSelectionFrameInstance.RelativeY = 116f;
			}
			if (BuildMenuSelectionFrameInstance.Parent == null)
			{
				BuildMenuSelectionFrameInstance.Z = 0f;
			}
			else
			{
				BuildMenuSelectionFrameInstance.RelativeZ = 0f;
			}
			BuildMenuSelectionFrameInstance.CurrentBuildMenuCategoryState = BuildMenuSelectionFrame.BuildMenuCategory.Built;
			BuildMenuSelectionFrameInstance.BackgroundSpriteVisible = false;
			BuildMenuSelectionFrameInstance.BuildingNameTextX = -96f;
			BuildMenuSelectionFrameInstance.ShowEmptyRoomSprites = true;
			BuildMenuSelectionFrameInstance2.CurrentState = BuildMenuSelectionFrame.VariableState.AvailableSelected;
			if (BuildMenuSelectionFrameInstance2.Parent == null)
			{
				BuildMenuSelectionFrameInstance2.X = 124f;
			}
			else
			{
				BuildMenuSelectionFrameInstance2.RelativeX = 124f;
			}
			if (BuildMenuSelectionFrameInstance2.Parent == null)
			{
				BuildMenuSelectionFrameInstance2.Y = -22f;
			}
			else
			{
				BuildMenuSelectionFrameInstance2.RelativeY = -22f;
			}
			if (BuildMenuSelectionFrameInstance2.Parent == null)
			{
				BuildMenuSelectionFrameInstance2.Z = 0f;
			}
			else
			{
				BuildMenuSelectionFrameInstance2.RelativeZ = 0f;
			}
			BuildMenuSelectionFrameInstance2.CurrentBuildMenuCategoryState = BuildMenuSelectionFrame.BuildMenuCategory.Built;
			BuildMenuSelectionFrameInstance2.BackgroundSpriteVisible = false;
			BuildMenuSelectionFrameInstance2.BuildingNameTextX = -96f;
			BuildMenuSelectionFrameInstance2.ShowEmptyRoomSprites = true;
			BuildMenuSelectionFrameInstance3.CurrentState = BuildMenuSelectionFrame.VariableState.AvailableSelected;
			if (BuildMenuSelectionFrameInstance3.Parent == null)
			{
				BuildMenuSelectionFrameInstance3.X = 124f;
			}
			else
			{
				BuildMenuSelectionFrameInstance3.RelativeX = 124f;
			}
			if (BuildMenuSelectionFrameInstance3.Parent == null)
			{
				BuildMenuSelectionFrameInstance3.Y = -160f;
			}
			else
			{
				BuildMenuSelectionFrameInstance3.RelativeY = -160f;
			}
			if (BuildMenuSelectionFrameInstance3.Parent == null)
			{
				BuildMenuSelectionFrameInstance3.Z = 0f;
			}
			else
			{
				BuildMenuSelectionFrameInstance3.RelativeZ = 0f;
			}
			BuildMenuSelectionFrameInstance3.CurrentBuildMenuCategoryState = BuildMenuSelectionFrame.BuildMenuCategory.Built;
			BuildMenuSelectionFrameInstance3.BackgroundSpriteVisible = false;
			BuildMenuSelectionFrameInstance3.BuildingNameTextX = -96f;
			BuildMenuSelectionFrameInstance3.ShowEmptyRoomSprites = true;
			BuildButton1.BuildIconVisible = true;
			BuildButton1.BattleIconVisible = false;
			if (BuildButton1.Parent == null)
			{
				BuildButton1.X = 304f;
			}
			else
			{
				BuildButton1.RelativeX = 304f;
			}
			if (BuildButton1.Parent == null)
			{
				BuildButton1.Y = 126f;
			}
			else
			{
				BuildButton1.RelativeY = 126f;
			}
			if (BuildButton1.Parent == null)
			{
				BuildButton1.Z = -2f;
			}
			else
			{
				BuildButton1.RelativeZ = -2f;
			}
			BuildButton1.BuildingInfo = GlobalContent.BuildingInfo["Barracks"];
			BuildButton2.BuildIconVisible = true;
			BuildButton2.BattleIconVisible = false;
			if (BuildButton2.Parent == null)
			{
				BuildButton2.X = 304f;
			}
			else
			{
				BuildButton2.RelativeX = 304f;
			}
			if (BuildButton2.Parent == null)
			{
				BuildButton2.Y = -12f;
			}
			else
			{
				BuildButton2.RelativeY = -12f;
			}
			if (BuildButton2.Parent == null)
			{
				BuildButton2.Z = -2f;
			}
			else
			{
				BuildButton2.RelativeZ = -2f;
			}
			BuildButton2.BuildingInfo = GlobalContent.BuildingInfo["Armory"];
			BuildButton3.BuildIconVisible = true;
			BuildButton3.BattleIconVisible = false;
			if (BuildButton3.Parent == null)
			{
				BuildButton3.X = 304f;
			}
			else
			{
				BuildButton3.RelativeX = 304f;
			}
			if (BuildButton3.Parent == null)
			{
				BuildButton3.Y = -150f;
			}
			else
			{
				BuildButton3.RelativeY = -150f;
			}
			if (BuildButton3.Parent == null)
			{
				BuildButton3.Z = -2f;
			}
			else
			{
				BuildButton3.RelativeZ = -2f;
			}
			BuildButton3.BuildingInfo = GlobalContent.BuildingInfo["MilitarySchool"];
			DescriptionText.DisplayText = LocalizationManager.Translate("This description text.  I want to see where it get's wrapped!  Does this look like garbage?");
			if (DescriptionText.Parent == null)
			{
				DescriptionText.X = -350f;
			}
			else
			{
				DescriptionText.RelativeX = -350f;
			}
			if (DescriptionText.Parent == null)
			{
				DescriptionText.Y = 106f;
			}
			else
			{
				DescriptionText.RelativeY = 106f;
			}
			if (DescriptionText.Parent == null)
			{
				DescriptionText.Z = 2f;
			}
			else
			{
				DescriptionText.RelativeZ = 2f;
			}
			DescriptionText.TextInstanceNewLineDistance = 18f;
			DescriptionText.VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Top;
			DescriptionText.TextInstanceMaxWidth = 270f;
			DescriptionText.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Wrap;
			Visible = true;
			CurrentMoney = 55555551;
			SelectionDisplayText = LocalizationManager.Translate("Selected Object Name");
			DescriptionDisplayText = LocalizationManager.Translate("This description text.  I want to see where it get's wrapped!  Does this look like garbage?");
			CurrentEnemy = null;
			CurrentAbility = null;
            CanBuild = true;
            InterpolationTime = 0.1f;
		}
		
		// Generated Code
		public virtual void ConvertToManuallyUpdated ()
		{
            // Any objects that were previously attached may now be detached.
            ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			CoinIconInstance.ConvertToManuallyUpdated();
			FrameInstance.ConvertToManuallyUpdated();
			CurrentMoneyText.ConvertToManuallyUpdated();
			SelectedObjectNameText.ConvertToManuallyUpdated();
			for (int i = 0; i < BuildFrameList.Count; i++)
			{
				BuildFrameList[i].ConvertToManuallyUpdated();
			}
			EntireScene.ConvertToManuallyUpdated();
			for (int i = 0; i < BuildButton1List.Count; i++)
			{
				BuildButton1List[i].ConvertToManuallyUpdated();
			}
			for (int i = 0; i < BackgroundBuildFrames.Count; i++)
			{
				FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BackgroundBuildFrames[i]);
			}
			DescriptionText.ConvertToManuallyUpdated();
		}
		public static void LoadStaticContent (string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			ContentManagerName = contentManagerName;
			
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);				
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuildMenuEntityStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/buildmenuentity/scenefile.scnx", ContentManagerName);
			}
			
			CoinIcon.LoadStaticContent(contentManagerName);
			Frame.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();

        static List<string> LoadedContentManagers = new List<string>();		
        static VariableState mLoadingState = VariableState.Uninitialized;
		public static void UnloadStaticContent ()
		{
		}
		
		public static VariableState LoadingState
		{
			get
			{
				return mLoadingState;
			}
			set
			{
				mLoadingState = value;
			}
		}
		public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake) 
		{
			switch(stateToInterpolateTo)
			{
				case VariableState.CostHidden:
					break;
				case VariableState.CostShown:
					break;
				case VariableState.CantAffordSelectedItem:
					break;
				case VariableState.LockedSelectedItem:
					break;
				case VariableState.UnderConstruction:
					break;
				case VariableState.FullyUpgraded:
					break;
			}
			var m0 = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			m0.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(m0);
			return m0;
		}
		public void StopStateInterpolation (VariableState stateToStop) 
		{
			switch(stateToStop)
			{
				case VariableState.CostHidden:
					break;
				case VariableState.CostShown:
					break;
				case VariableState.CantAffordSelectedItem:
					break;
				case VariableState.LockedSelectedItem:
					break;
				case VariableState.UnderConstruction:
					break;
				case VariableState.FullyUpgraded:
					break;
			}
			CurrentState = stateToStop;
		}
		public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
		{
			switch(firstState)
			{
				case VariableState.CostHidden:
					break;
				case VariableState.CostShown:
					break;
				case VariableState.CantAffordSelectedItem:
					break;
				case VariableState.LockedSelectedItem:
					break;
				case VariableState.UnderConstruction:
					break;
				case VariableState.FullyUpgraded:
					break;
			}
			switch(secondState)
			{
				case VariableState.CostHidden:
					break;
				case VariableState.CostShown:
					break;
				case VariableState.CantAffordSelectedItem:
					break;
				case VariableState.LockedSelectedItem:
					break;
				case VariableState.UnderConstruction:
					break;
				case VariableState.FullyUpgraded:
					break;
			}
			if (interpolationValue < 1)
			{
				mCurrentState = (int)firstState;
			}
			else
			{
				mCurrentState = (int)secondState;
			}
		}
		
		public FlatRedBall.Instructions.Instruction InterpolateToState(LayerRatioShown stateToInterpolateTo, double secondsToTake) 
		{
			// Set velocities property
			switch(stateToInterpolateTo)
			{
				case LayerRatioShown.Hidden:
					this.BuildMenuLayerRatioShownVelocity = (0.0f - this.BuildMenuLayerRatioShown) / (float)secondsToTake;
					break;
				case LayerRatioShown.Shown:
					this.BuildMenuLayerRatioShownVelocity = (1.0f - this.BuildMenuLayerRatioShown) / (float)secondsToTake;
					break;
			}
			var m0 = new FlatRedBall.Instructions.DelegateInstruction<LayerRatioShown>(StopStateInterpolation, stateToInterpolateTo);
			m0.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(m0);
			return m0;
		}
		public void StopStateInterpolation (LayerRatioShown stateToStop) 
		{
			switch(stateToStop)
			{
				case LayerRatioShown.Hidden:
					BuildMenuLayerRatioShownVelocity = 0.0f;
					break;
				case LayerRatioShown.Shown:
					BuildMenuLayerRatioShownVelocity = 0.0f;
					break;
			}
			CurrentLayerRatioShownState = stateToStop;
		}
		public void InterpolateBetween (LayerRatioShown firstState, LayerRatioShown secondState, float interpolationValue)
		{
			bool setter = true;
			float firstBuildMenuLayerRatioShown = 0;
			float secondBuildMenuLayerRatioShown = 0;

			switch (firstState)
			{
				case LayerRatioShown.Hidden:
					firstBuildMenuLayerRatioShown = 0.0f;
					break;
				case LayerRatioShown.Shown:
					firstBuildMenuLayerRatioShown = 1.0f;
					break;

			}

			switch (secondState)
			{
				case LayerRatioShown.Hidden:
					secondBuildMenuLayerRatioShown = 0.0f;
					break;
				case LayerRatioShown.Shown:
					secondBuildMenuLayerRatioShown = 1.0f;
					break;

			}

			if (setter)
			{
                BuildMenuLayerRatioShown = firstBuildMenuLayerRatioShown * (1 - interpolationValue) + secondBuildMenuLayerRatioShown * interpolationValue;
			}

			if (interpolationValue < 1)
			{
				mCurrentLayerRatioShownState = (int)firstState;
			}
			else
			{
				mCurrentLayerRatioShownState = (int)secondState;
			}
		}
		
		public static void PreloadStateContent (VariableState state, string contentManagerName)
		{
             ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				case VariableState.CostHidden:
					break;
				case VariableState.CostShown:
					break;
				case VariableState.CantAffordSelectedItem:
					break;
				case VariableState.LockedSelectedItem:
					break;
				case VariableState.UnderConstruction:
					break;
				case VariableState.FullyUpgraded:
					break;
			}
		}
		
		public static void PreloadStateContent (LayerRatioShown state, string contentManagerName)
		{
             ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				case LayerRatioShown.Hidden:
					break;
				case LayerRatioShown.Shown:
					break;
			}
		}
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
        public static object GetFile(string memberName)
        {
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
			}
            return null;
        }
		private object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
			}
			return null;
		}




	
		// Generated Code
		public virtual void SetToIgnorePausing ()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			CoinIconInstance.SetToIgnorePausing();
			FrameInstance.SetToIgnorePausing();
			CurrentMoneyText.SetToIgnorePausing();
			SelectedObjectNameText.SetToIgnorePausing();
			BuildMenuSelectionFrameInstance.SetToIgnorePausing();
			BuildMenuSelectionFrameInstance2.SetToIgnorePausing();
			BuildMenuSelectionFrameInstance3.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(EntireScene);
			BuildButton1.SetToIgnorePausing();
			BuildButton2.SetToIgnorePausing();
			BuildButton3.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Frame0);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Frame1);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Frame2);
			DescriptionText.SetToIgnorePausing();
		}
        public void InterpolateToState(VariableState fromState, VariableState toState, double secondsToTake, InterpolationType interpolationType, Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentState = toState;
            }
            else
            {
                CurrentState = fromState;
                mFromVariableStateTween = fromState;
                mToVariableStateTween = toState;
                mVariableStateTweener.Start(0, 1, (float)secondsToTake, Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }
        public void InterpolateToState(LayerRatioShown fromState, LayerRatioShown toState, double secondsToTake, InterpolationType interpolationType, Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentLayerRatioShownState = toState;
            }
            else
            {
                CurrentLayerRatioShownState = fromState;
                mFromLayerRatioShownTween = fromState;
                mToLayerRatioShownTween = toState;
                mLayerRatioShownTweener.Start(0, 1, (float)secondsToTake, Tweener.GetInterpolationFunction(interpolationType, easing));
            }
		}
        private VariableState mFromVariableStateTween;
        private VariableState mToVariableStateTween;
        private Tweener mVariableStateTweener;
        private LayerRatioShown mFromLayerRatioShownTween;
        private LayerRatioShown mToLayerRatioShownTween;
        private Tweener mLayerRatioShownTweener;

        protected Layer LayerProvidedByContainer;
        
        /// <summary>MoveToLayer(Layer layerToMoveTo)
        /// Moves the PositionedObject from its old Layer to the Layer provided.</summary>
        /// <param name="layerToMoveTo">The Layer object to move the PositionedObject to.
        /// If this is null then the PositionedObject does not get added to any Layer.</param>
        public virtual void MoveToLayer (Layer layerToMoveTo)
        {
            this.CoinIconInstance.MoveToLayer(layerToMoveTo);
            this.FrameInstance.MoveToLayer(layerToMoveTo);
            this.CurrentMoneyText.MoveToLayer(layerToMoveTo);
            this.SelectedObjectNameText.MoveToLayer(layerToMoveTo);





            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(this.EntireScene);
            }
            this.EntireScene.AddToManagers(layerToMoveTo);
            this.DescriptionText.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
        private void OnBuildButton1ClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (BuildButton1ClickNoSlide != null)
            {
                BuildButton1ClickNoSlide(callingWindow);
            }
        }
        private void OnBuildButton2ClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (BuildButton2ClickNoSlide != null)
            {
                BuildButton2ClickNoSlide(callingWindow);
            }
        }
        private void OnBuildButton3ClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (BuildButton3ClickNoSlide != null)
            {
                BuildButton3ClickNoSlide(callingWindow);
            }
        }
        private void OnBuilding0AnyFrameClickTunnel (FlatRedBall.Gui.IWindow window)
        {
            if (Building0AnyFrameClick != null)
            {
                Building0AnyFrameClick(window);
            }
        }
        private void OnBuilding1AnyFrameClickTunnel (FlatRedBall.Gui.IWindow window)
        {
            if (Building1AnyFrameClick != null)
            {
                Building1AnyFrameClick(window);
            }
        }
        private void OnBuilding2AnyFrameClickTunnel (FlatRedBall.Gui.IWindow window)
        {
            if (Building2AnyFrameClick != null)
            {
                Building2AnyFrameClick(window);
            }
        }

        #endregion

        public enum LayerRatioShown
        {
            Uninitialized = 0,
            Unknown = 1,
            Hidden = 2,
            Shown = 3,
        }
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            CostHidden = 2,
            CostShown = 3,
            CantAffordSelectedItem = 4,
            LockedSelectedItem = 5,
            UnderConstruction = 6,
            FullyUpgraded = 7,
        }
	}
}
