#region Using

using System;
using System.Collections.Generic;
using System.Linq;

#if XNA4 || WINDOWS_PHONE || SILVERLIGHT || DESKTOP_GL
using Vector2 = Microsoft.Xna.Framework.Vector2;
#else
using Vector2 = Microsoft.Xna.Framework.Vector2;
#endif


using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;

using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D; 
using Color = Microsoft.Xna.Framework.Color;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using NewBaron.Entities.GeneralGui;
#endregion

namespace NewBaron.Entities.LevelSelection
{
	public partial class ChallengeModeSelectionEntity : MultiButtonMenu
	{
		// This is made global so that static lazy-loaded content can access it.
		public static new string ContentManagerName
		{
			get
			{
				return MultiButtonMenu.ContentManagerName;
			}
			set
			{
				MultiButtonMenu.ContentManagerName = value;
			}
		}
		
        #region Fields

		private FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Overworld.OverworldLevel> OverworldLevelList;
		private NewBaron.Entities.Overworld.OverworldLevel RegularStar;
		private NewBaron.Entities.Overworld.OverworldLevel Challenge1Star;
		private NewBaron.Entities.Overworld.OverworldLevel Challenge2Star;

		static object mLockObject = new object();
		static List<string> mRegisteredUnloads = new List<string>();
		static List<string> LoadedContentManagers = new List<string>();

		protected int mCurrentProgressState;

		public Progress CurrentProgressState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(Progress), mCurrentProgressState))
				{
					return (Progress)mCurrentProgressState;
				}
				else
				{
					return Progress.Unknown;
				}
			}
			set
			{
				mCurrentProgressState = (int)value;
				switch(CurrentProgressState)
				{
					case  Progress.RegularComplete:
						Challenge2StarVisible = false;
						TopButtonVisible = false;
						Challenge1StarVisible = true;
						MiddleButtonVisible = true;
						RegularStarVisible = true;
						BottomButtonVisible = true;
						Challenge1StarCurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Outline;
						RegularStarCurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
						break;
					case  Progress.Challenge1Complete:
						Challenge2StarVisible = true;
						TopButtonVisible = true;
						Challenge1StarVisible = true;
						MiddleButtonVisible = true;
						RegularStarVisible = true;
						BottomButtonVisible = true;
						Challenge2StarCurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Outline;
						Challenge1StarCurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
						RegularStarCurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
						break;
					case  Progress.Challenge2Complete:
						Challenge2StarVisible = true;
						TopButtonVisible = true;
						Challenge1StarVisible = true;
						MiddleButtonVisible = true;
						RegularStarVisible = true;
						BottomButtonVisible = true;
						Challenge2StarCurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
						Challenge1StarCurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
						RegularStarCurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
						break;
				}
			}
		}
		
		#region PlayerIndexCurrentState
		public bool Challenge2StarVisible
		{
			get
			{
				return Challenge2Star.Visible;
			}
			set
			{
				Challenge2Star.Visible = value;
			}
		}
		public bool TopButtonVisible
		{
			get
			{
				return TopButton.Visible;
			}
			set
			{
				TopButton.Visible = value;
			}
		}
		public bool Challenge1StarVisible
		{
			get
			{
				return Challenge1Star.Visible;
			}
			set
			{
				Challenge1Star.Visible = value;
			}
		}
		public bool MiddleButtonVisible
		{
			get
			{
				return MiddleButton.Visible;
			}
			set
			{
				MiddleButton.Visible = value;
			}
		}
		public bool RegularStarVisible
		{
			get
			{
				return RegularStar.Visible;
			}
			set
			{
				RegularStar.Visible = value;
			}
		}
		public bool BottomButtonVisible
		{
			get
			{
				return BottomButton.Visible;
			}
			set
			{
				BottomButton.Visible = value;
			}
		}
		public NewBaron.Entities.Overworld.OverworldLevel.VariableState Challenge2StarCurrentState
		{
			get
			{
				return Challenge2Star.CurrentState;
			}
			set
			{
				Challenge2Star.CurrentState = value;
			}
		}
		public NewBaron.Entities.Overworld.OverworldLevel.VariableState Challenge1StarCurrentState
		{
			get
			{
				return Challenge1Star.CurrentState;
			}
			set
			{
				Challenge1Star.CurrentState = value;
			}
		}
		public NewBaron.Entities.Overworld.OverworldLevel.VariableState RegularStarCurrentState
		{
			get
			{
				return RegularStar.CurrentState;
			}
			set
			{
				RegularStar.CurrentState = value;
			}
		}
		#endregion
        #endregion

        #region Events

        private FlatRedBall.Gui.WindowEvent mBottomButtonClick;
        private FlatRedBall.Gui.WindowEvent mMiddleButtonClick;
        private FlatRedBall.Gui.WindowEvent mTopButtonClick;

        public event FlatRedBall.Gui.WindowEvent BottomButtonClick 
        { 
            add
            { 
                mBottomButtonClick += value; 
            } 
            remove
            { 
                mBottomButtonClick -= value; 
            } 
        }
        
        public event FlatRedBall.Gui.WindowEvent MiddleButtonClick 
        { 
            add
            { 
                mMiddleButtonClick += value; 
            } 
            remove
            { 
                mMiddleButtonClick -= value; 
            } 
        }
        
        public event FlatRedBall.Gui.WindowEvent TopButtonClick 
        { 
            add
            { 
                mTopButtonClick += value; 
            } 
            remove
            { 
                mTopButtonClick -= value; 
            } 
        }
        

        #endregion
        
        #region Methods

        public ChallengeModeSelectionEntity() 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName)
        {

        }
        
        public ChallengeModeSelectionEntity(string contentManagerName) :
			this(contentManagerName, addToManagers: true)
        {
		}
			
		public ChallengeModeSelectionEntity(string contentManagerName, bool addToManagers) :
			base(contentManagerName, addToManagers)
        {
			ContentManagerName = contentManagerName;
		}
		
		protected override void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			OverworldLevelList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Overworld.OverworldLevel>();
			OverworldLevelList.Name = "OverworldLevelList";
			RegularStar = new NewBaron.Entities.Overworld.OverworldLevel(ContentManagerName, false);
			RegularStar.Name = "RegularStar";
			Challenge1Star = new NewBaron.Entities.Overworld.OverworldLevel(ContentManagerName, false);
			Challenge1Star.Name = "Challenge1Star";
			Challenge2Star = new NewBaron.Entities.Overworld.OverworldLevel(ContentManagerName, false);
			Challenge2Star.Name = "Challenge2Star";
			
			
			base.InitializeEntity(addToManagers);
		}
		
		public override void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.ReAddToManagers (layerToAddTo);
		}

		public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			RegularStar.AddToManagers(LayerProvidedByContainer);
			Challenge1Star.AddToManagers(LayerProvidedByContainer);
			Challenge2Star.AddToManagers(LayerProvidedByContainer);
			base.AddToManagers (layerToAddTo);
			CustomInitialize();
		}

		public override void Activity ()
		{
			base.Activity ();
			for (int i = OverworldLevelList.Count - 1; i > -1; i--)
			{
				// We do the extra if-check because activity could destroy any number of entities
				if (i < OverworldLevelList.Count)
				{
					OverworldLevelList[i].Activity();
				}
			}
			
			CustomActivity();
		}

		public override void Destroy ()
		{
			base.Destroy ();
			// Make sure we do the OverworldLevelList specially because it's a two-way list
			OverworldLevelList.MakeOneWay();
			for (int i = OverworldLevelList.Count - 1; i > -1; i--)
			{
				OverworldLevelList[i].Destroy();
			}
			OverworldLevelList.MakeTwoWay();
			CustomDestroy();
		}
		public override void PostInitialize ()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            BottomButton.ClickNoSlide += OnBottomButtonClick;
            BottomButton.ClickNoSlide += OnBottomButtonClickTunnel;
            MiddleButton.ClickNoSlide += OnMiddleButtonClick;
            MiddleButton.ClickNoSlide += OnMiddleButtonClickTunnel;
            TopButton.ClickNoSlide += OnTopButtonClick;
            TopButton.ClickNoSlide += OnTopButtonClickTunnel;
            this.AfterVisibleSet += this.OnAfterVisibleSet;
            base.PostInitialize();
			OverworldLevelList.Add(RegularStar);
			if (RegularStar.Parent == null)
			{
				RegularStar.CopyAbsoluteToRelative();
				RegularStar.AttachTo(this, false);
			}
			if (RegularStar.Parent == null)
			{
				RegularStar.X = -190;
			}
			else
			{
				RegularStar.RelativeX = -190;
			}
			
			if (RegularStar.Parent == null)
			{
				RegularStar.Y = -120;
			}
			else
			{
				RegularStar.RelativeY = -120;
			}
			
			OverworldLevelList.Add(Challenge1Star);
			if (Challenge1Star.Parent == null)
			{
				Challenge1Star.CopyAbsoluteToRelative();
				Challenge1Star.AttachTo(this, false);
			}
			if (Challenge1Star.Parent == null)
			{
				Challenge1Star.X = -190;
			}
			else
			{
				Challenge1Star.RelativeX = -190;
			}
			
			if (Challenge1Star.Parent == null)
			{
				Challenge1Star.Y = 0;
			}
			else
			{
				Challenge1Star.RelativeY = 0;
			}
			
			OverworldLevelList.Add(Challenge2Star);
			if (Challenge2Star.Parent == null)
			{
				Challenge2Star.CopyAbsoluteToRelative();
				Challenge2Star.AttachTo(this, false);
			}
			if (Challenge2Star.Parent == null)
			{
				Challenge2Star.X = -190;
			}
			else
			{
				Challenge2Star.RelativeX = -190;
			}
			
			if (Challenge2Star.Parent == null)
			{
				Challenge2Star.Y = 120;
			}
			else
			{
				Challenge2Star.RelativeY = 120;
			}
			
			if (TopButton.Parent == null)
			{
				TopButton.CopyAbsoluteToRelative();
				TopButton.AttachTo(this, false);
			}
			TopButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Challenge2");
			
			if (TopButton.Parent == null)
			{
				TopButton.Y = 125;
			}
			else
			{
				TopButton.RelativeY = 125;
			}
			
			if (MiddleButton.Parent == null)
			{
				MiddleButton.CopyAbsoluteToRelative();
				MiddleButton.AttachTo(this, false);
			}
			MiddleButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Challenge1");
			
			if (MiddleButton.Parent == null)
			{
				MiddleButton.Y = 0;
			}
			else
			{
				MiddleButton.RelativeY = 0;
			}
			
			if (BottomButton.Parent == null)
			{
				BottomButton.CopyAbsoluteToRelative();
				BottomButton.AttachTo(this, false);
			}
			BottomButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Regular");
			
			if (BottomButton.Parent == null)
			{
				BottomButton.Y = -125;
			}
			else
			{
				BottomButton.RelativeY = -125;
			}
			
			if (DimmingSprite.Parent == null)
			{
				DimmingSprite.CopyAbsoluteToRelative();
				DimmingSprite.AttachTo(this, false);
			}
			if (DimmingSprite.Parent == null)
			{
				DimmingSprite.Z = -1F;
			}
			else
			{
				DimmingSprite.RelativeZ = -1F;
			}
			
			DimmingSprite.ScaleX = 2000;
			DimmingSprite.ScaleY = 2000;
FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue =
                oldShapeManagerSuppressAdd;

		}

		public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp (layerToAddTo);
		}

		public override void RemoveFromManagers ()
		{
			base.RemoveFromManagers();
			base.RemoveFromManagers();
			// Generated Base class object destroys...
			for (int i = OverworldLevelList.Count - 1; i > -1; i--)
			{
				OverworldLevelList[i].Destroy();
			}
		}
		
		public override void AssignCustomVariables(bool callOnContainedElements)
		{
			base.AssignCustomVariables(callOnContainedElements);
			if (callOnContainedElements)
			{
				RegularStar.AssignCustomVariables(true);
				Challenge1Star.AssignCustomVariables(true);
				Challenge2Star.AssignCustomVariables(true);
			}
			RegularStar.CurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
			if (RegularStar.Parent == null)
			{
				RegularStar.X = -190;
			}
			else
			{
				RegularStar.RelativeX = -190;
			}
			if (RegularStar.Parent == null)
			{
				RegularStar.Y = -120;
			}
			else
			{
				RegularStar.RelativeY = -120;
			}
			Challenge1Star.CurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
			if (Challenge1Star.Parent == null)
			{
				Challenge1Star.X = -190;
			}
			else
			{
				Challenge1Star.RelativeX = -190;
			}
			if (Challenge1Star.Parent == null)
			{
				Challenge1Star.Y = 0;
			}
			else
			{
				Challenge1Star.RelativeY = 0;
			}
			Challenge2Star.CurrentState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
			if (Challenge2Star.Parent == null)
			{
				Challenge2Star.X = -190;
			}
			else
			{
				Challenge2Star.RelativeX = -190;
			}
			if (Challenge2Star.Parent == null)
			{
				Challenge2Star.Y = 120;
			}
			else
			{
				Challenge2Star.RelativeY = 120;
			}
			TopButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Challenge2");
			if (TopButton.Parent == null)
			{
				TopButton.Y = 125;
			}
			else
			{
				TopButton.RelativeY = 125;
			}
			
			MiddleButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Challenge1");
			if (MiddleButton.Parent == null)
			{
				MiddleButton.Y = 0;
			}
			else
			{
				MiddleButton.RelativeY = 0;
			}
			
			BottomButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Regular");
			if (BottomButton.Parent == null)
			{
				BottomButton.Y = -125;
			}
			else
			{
				BottomButton.RelativeY = -125;
			}
			
			if (DimmingSprite.Parent == null)
			{
				DimmingSprite.Z = -1F;
			}
			else
			{
				DimmingSprite.RelativeZ = -1F;
			}
			
			DimmingSprite.ScaleX = 2000;
			DimmingSprite.ScaleY = 2000;
			
			Visible = true;
			DimmingSpriteColorOperation = FlatRedBall.Graphics.ColorOperation.Color;
			DimmingSpriteAlpha = .7F;
			Challenge2StarVisible = true;
			TopButtonVisible = true;
			Challenge1StarVisible = true;
			MiddleButtonVisible = true;
			RegularStarVisible = true;
			BottomButtonVisible = true;
		}
		public override void ConvertToManuallyUpdated ()
		{
            base.ConvertToManuallyUpdated();
            ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = 0; i < this.OverworldLevelList.Count; i++)
            {
                this.OverworldLevelList[i].ConvertToManuallyUpdated();
            }
			
		}
        
		public static new void LoadStaticContent (string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = contentManagerName;
			MultiButtonMenu.LoadStaticContent(contentManagerName);
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ChallengeModeSelectionEntityStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			
			ScrollButton.LoadStaticContent(contentManagerName);
			
            CustomLoadStaticContent(contentManagerName);
		}

        public static new void UnloadStaticContent()
        {
			if (LoadedContentManagers.Count != 0)
			{
				LoadedContentManagers.RemoveAt(0);
				mRegisteredUnloads.RemoveAt(0);
			}
		}
		public FlatRedBall.Instructions.Instruction InterpolateToState (Progress stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case  Progress.RegularComplete:
					Challenge1Star.InterpolateToState(NewBaron.Entities.Overworld.OverworldLevel.VariableState.Outline, secondsToTake);
					RegularStar.InterpolateToState(NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold, secondsToTake);
					break;
				case  Progress.Challenge1Complete:
					Challenge2Star.InterpolateToState(NewBaron.Entities.Overworld.OverworldLevel.VariableState.Outline, secondsToTake);
					Challenge1Star.InterpolateToState(NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold, secondsToTake);
					RegularStar.InterpolateToState(NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold, secondsToTake);
					break;
				case  Progress.Challenge2Complete:
					Challenge2Star.InterpolateToState(NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold, secondsToTake);
					Challenge1Star.InterpolateToState(NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold, secondsToTake);
					RegularStar.InterpolateToState(NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold, secondsToTake);
					break;
			}
			
			DelegateInstruction<Progress> instruction = new DelegateInstruction<Progress>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			
			return instruction;
		}
		
		public void StopStateInterpolation (Progress stateToStop)
		{
			switch(stateToStop)
			{
				case Progress.RegularComplete:
					break;
				case Progress.Challenge1Complete:
					break;
				case Progress.Challenge2Complete:
					break;
			}
			CurrentProgressState = stateToStop;
		}
		
		public void InterpolateBetween (Progress firstState, Progress secondState, float interpolationValue)
		{
			bool Challenge1StarShouldUpdate = true;
			NewBaron.Entities.Overworld.OverworldLevel.VariableState Challenge1StarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Locked;
			NewBaron.Entities.Overworld.OverworldLevel.VariableState Challenge1StarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Locked;
			bool RegularStarShouldUpdate = true;
			NewBaron.Entities.Overworld.OverworldLevel.VariableState RegularStarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Locked;
			NewBaron.Entities.Overworld.OverworldLevel.VariableState RegularStarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Locked;
			bool Challenge2StarShouldUpdate = true;
			NewBaron.Entities.Overworld.OverworldLevel.VariableState Challenge2StarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Locked;
			NewBaron.Entities.Overworld.OverworldLevel.VariableState Challenge2StarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Locked;
			
			switch(firstState)
			{
				case  Progress.RegularComplete:
					if (interpolationValue < 1)
					{
						Challenge2StarVisible = false;
					}
					if (interpolationValue < 1)
					{
						TopButtonVisible = false;
					}
					if (interpolationValue < 1)
					{
						Challenge1StarVisible = true;
					}
					if (interpolationValue < 1)
					{
						MiddleButtonVisible = true;
					}
					if (interpolationValue < 1)
					{
						RegularStarVisible = true;
					}
					if (interpolationValue < 1)
					{
						BottomButtonVisible = true;
					}
					Challenge1StarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Outline;
					RegularStarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					break;
				case  Progress.Challenge1Complete:
					if (interpolationValue < 1)
					{
						Challenge2StarVisible = true;
					}
					if (interpolationValue < 1)
					{
						TopButtonVisible = true;
					}
					if (interpolationValue < 1)
					{
						Challenge1StarVisible = true;
					}
					if (interpolationValue < 1)
					{
						MiddleButtonVisible = true;
					}
					if (interpolationValue < 1)
					{
						RegularStarVisible = true;
					}
					if (interpolationValue < 1)
					{
						BottomButtonVisible = true;
					}
					Challenge2StarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Outline;
					Challenge1StarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					RegularStarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					break;
				case  Progress.Challenge2Complete:
					if (interpolationValue < 1)
					{
						Challenge2StarVisible = true;
					}
					if (interpolationValue < 1)
					{
						TopButtonVisible = true;
					}
					if (interpolationValue < 1)
					{
						Challenge1StarVisible = true;
					}
					if (interpolationValue < 1)
					{
						MiddleButtonVisible = true;
					}
					if (interpolationValue < 1)
					{
						RegularStarVisible = true;
					}
					if (interpolationValue < 1)
					{
						BottomButtonVisible = true;
					}
					Challenge2StarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					Challenge1StarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					RegularStarLastState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					break;
			}
			
			switch(secondState)
			{
				case  Progress.RegularComplete:
					if (interpolationValue >= 1)
					{
						Challenge2StarVisible = false;
					}
					if (interpolationValue >= 1)
					{
						TopButtonVisible = false;
					}
					if (interpolationValue >= 1)
					{
						Challenge1StarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						MiddleButtonVisible = true;
					}
					if (interpolationValue >= 1)
					{
						RegularStarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						BottomButtonVisible = true;
					}
					Challenge1StarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Outline;
					RegularStarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					break;
				case  Progress.Challenge1Complete:
					if (interpolationValue >= 1)
					{
						Challenge2StarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						TopButtonVisible = true;
					}
					if (interpolationValue >= 1)
					{
						Challenge1StarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						MiddleButtonVisible = true;
					}
					if (interpolationValue >= 1)
					{
						RegularStarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						BottomButtonVisible = true;
					}
					Challenge2StarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Outline;
					Challenge1StarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					RegularStarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					break;
				case  Progress.Challenge2Complete:
					if (interpolationValue >= 1)
					{
						Challenge2StarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						TopButtonVisible = true;
					}
					if (interpolationValue >= 1)
					{
						Challenge1StarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						MiddleButtonVisible = true;
					}
					if (interpolationValue >= 1)
					{
						RegularStarVisible = true;
					}
					if (interpolationValue >= 1)
					{
						BottomButtonVisible = true;
					}
					Challenge2StarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					Challenge1StarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					RegularStarNextState = NewBaron.Entities.Overworld.OverworldLevel.VariableState.Gold;
					break;
			}
			
			if (Challenge1StarShouldUpdate)
			{
				Challenge1Star.InterpolateBetween(Challenge1StarLastState, Challenge1StarNextState, interpolationValue);
			}
			if (RegularStarShouldUpdate)
			{
				RegularStar.InterpolateBetween(RegularStarLastState, RegularStarNextState, interpolationValue);
			}
			if (Challenge2StarShouldUpdate)
			{
				Challenge2Star.InterpolateBetween(Challenge2StarLastState, Challenge2StarNextState, interpolationValue);
			}
			
			if (interpolationValue < 1)
			{
				mCurrentProgressState = (int)firstState;
			}
			else
			{
				mCurrentProgressState = (int)secondState;
			}
		}
		
		public static void PreloadStateContent (Progress state, string contentManagerName)
		{
			ContentManagerName = contentManagerName;
			switch(state)
			{
				case  Progress.RegularComplete:
					break;
				case  Progress.Challenge1Complete:
					break;
				case  Progress.Challenge2Complete:
					break;
			}
		}

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }

		public static new object GetFile(string memberName)
		{
			return null;
		}
		
		private object GetMember(string memberName)
		{
			return null;
		}

        #endregion
		
		
		
		public override bool HasCursorOver (FlatRedBall.Gui.Cursor cursor)
		{
			if (base.HasCursorOver(cursor))
			{
				return true;
			}
			

			if (mIsPaused)
			{
				return false;
			}
			
			if (!this.AbsoluteVisible)
			{
				return false;
			}
			
			if (this.LayerProvidedByContainer != null && !this.LayerProvidedByContainer.Visible)
			{
				return false;
			}
			
			if (!cursor.IsOn(this.LayerProvidedByContainer))
			{
				return false;
			}
			
			if (TopButton.HasCursorOver(cursor))
			{
				return true;
			}
			if (MiddleButton.HasCursorOver(cursor))
			{
				return true;
			}
			if (BottomButton.HasCursorOver(cursor))
			{
				return true;
			}
			if (DimmingSprite.Alpha != 0 && DimmingSprite.AbsoluteVisible && cursor.IsOn3D(DimmingSprite, LayerProvidedByContainer))
			{
				return true;
			}
			return false;
		}
		
		public override bool WasClickedThisFrame (FlatRedBall.Gui.Cursor cursor)
		{
			return cursor.PrimaryClick && this.HasCursorOver(cursor);
		}
		
		public override void SetToIgnorePausing ()
		{
            base.SetToIgnorePausing();
			RegularStar.SetToIgnorePausing();
			Challenge1Star.SetToIgnorePausing();
			Challenge2Star.SetToIgnorePausing();
			
			TopButton.SetToIgnorePausing();
			MiddleButton.SetToIgnorePausing();
			BottomButton.SetToIgnorePausing();
			
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(DimmingSprite);
		}
		
		public override void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			base.MoveToLayer (layerToMoveTo);
			TopButton.MoveToLayer(layerToMoveTo);
			MiddleButton.MoveToLayer(layerToMoveTo);
			BottomButton.MoveToLayer(layerToMoveTo);
			
			// if the DimmingSprite is already in a layer, just remove it manually because Sprites can only be in
			// one Layer at a time.
			if (this.LayerProvidedByContainer != null)
			{
				this.LayerProvidedByContainer.Remove(DimmingSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(DimmingSprite, layerToMoveTo);
			this.LayerProvidedByContainer = layerToMoveTo;
		}

         
        private void OnBottomButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow) 
        { 
            if (mBottomButtonClick != null)
            {
                mBottomButtonClick(callingWindow);
            }
        }
        private void OnMiddleButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow) 
        { 
            if (mMiddleButtonClick != null)
            {
                mMiddleButtonClick(callingWindow);
            }
        }
        private void OnTopButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow) 
        { 
            if (mTopButtonClick != null)
            {
                mTopButtonClick(callingWindow);
            }
        }
        
        public new event EventHandler BeforeVisibleSet;
        public new event EventHandler AfterVisibleSet;
        
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (this.BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                base.Visible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }
    }
}
