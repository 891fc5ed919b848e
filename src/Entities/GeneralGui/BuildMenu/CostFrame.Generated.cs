#if ANDROID || IOS || DESKTOP_GL
// Generated Code
using System;
using System.Collections.Generic;
using System.Reflection;
// Entities can either use Games.Components or FlatRedBall.AI.Pathfinding.AStarNode
// so we have to explicitly define the one to use
using Layer = FlatRedBall.Graphics.Layer;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
using BlendState = Microsoft.Xna.Framework.Graphics.BlendState;
using Blend = Microsoft.Xna.Framework.Graphics.Blend;
using SpriteList = FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>;
using AnimationChainList = FlatRedBall.Graphics.Animation.AnimationChainList;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.GeneralGui.BuildMenu
{
	public class CostFrame : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
        #region State Enums

        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Selected = 2,
            Unavailable = 3,
            Available = 4,
            UnderConstruction = 5,
            Completed = 6,
            CantAfford = 7,
        }

        #endregion

        #region State Fields

        protected int mCurrentState = (int)VariableState.Uninitialized; 

        #endregion

        #region State Properties

        public VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(VariableState), mCurrentState))
                    return (VariableState)mCurrentState;
                else
                    return VariableState.Unknown;
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case VariableState.Selected:
                        CoinIconInstanceVisible = true;
                        InfoTextVisible = false;
                        CostTextVisible = true;
                        FrameInstanceVisible = false;
                        InfoTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Tap to build");
                        break;
                    case VariableState.Unavailable:
                        CoinIconInstanceVisible = false;
                        InfoTextVisible = false;
                        CostTextVisible = false;
                        FrameInstanceVisible = false;
                        break;
                    case VariableState.Available:
                        CoinIconInstanceVisible = true;
                        InfoTextVisible = false;
                        CostTextVisible = true;
                        FrameInstanceVisible = false;
                        CostTextTextInstanceRed = 1f;
                        CostTextTextInstanceGreen = 1f;
                        CostTextTextInstanceBlue = 1f;
                        break;
                    case VariableState.UnderConstruction:
                        CoinIconInstanceVisible = false;
                        InfoTextVisible = false;
                        CostTextVisible = false;
                        FrameInstanceVisible = false;
                        InfoTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Under Construction");
                        break;
                    case VariableState.Completed:
                        CoinIconInstanceVisible = false;
                        InfoTextVisible = false;
                        CostTextVisible = false;
                        FrameInstanceVisible = false;
                        break;
                    case VariableState.CantAfford:
                        CoinIconInstanceVisible = true;
                        InfoTextVisible = false;
                        CostTextVisible = true;
                        FrameInstanceVisible = false;
                        CostTextTextInstanceRed = 1f;
                        CostTextTextInstanceGreen = 0f;
                        CostTextTextInstanceBlue = 0f;
                        break;
                }
            }
        }

        #endregion

        #region Associated Objects
        public bool CoinIconInstanceVisible
        {
            get
            {
                return CoinIconInstance.Visible;
            }
            set
            {
                CoinIconInstance.Visible = value;
            }
        }
        public bool InfoTextVisible
        {
            get
            {
                return InfoText.Visible;
            }
            set
            {
                InfoText.Visible = value;
            }
        }
        public bool CostTextVisible
        {
            get
            {
                return CostText.Visible;
            }
            set
            {
                CostText.Visible = value;
            }
        }
        public bool FrameInstanceVisible
        {
            get
            {
                return FrameInstance.Visible;
            }
            set
            {
                FrameInstance.Visible = value;
            }
        }
        public int CostTextDisplayText
        {
            get
            {
                return int.Parse(CostText.DisplayText.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, ""));
            }
            set
            {
                CostText.DisplayText = value.ToString("n0");
            }
        }
        public string InfoTextDisplayText
        {
            get
            {
                return InfoText.DisplayText;
            }
            set
            {
                InfoText.DisplayText = value;
            }
        }
        public float CostTextTextInstanceRed
        {
            get
            {
                return CostText.TextInstanceRed;
            }
            set
            {
                CostText.TextInstanceRed = value;
            }
        }
        public float CostTextTextInstanceGreen
        {
            get
            {
                return CostText.TextInstanceGreen;
            }
            set
            {
                CostText.TextInstanceGreen = value;
            }
        }
        public float CostTextTextInstanceBlue
        {
            get
            {
                return CostText.TextInstanceBlue;
            }
            set
            {
                CostText.TextInstanceBlue = value;
            }
        }
        #endregion

        public event EventHandler BeforeVisibleSet;

        public event EventHandler AfterVisibleSet;

        public virtual bool Visible
        {
            get { return mVisible; }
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
                return Visible &&
                    (((this.Parent == null) || this.IgnoresParentVisibility) ||
                    (!(this.Parent is FlatRedBall.Graphics.IVisible)) ||
                    (this.Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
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


		private Frame FrameInstance;
		private CoinIcon CoinIconInstance;
		private TextAlphaBeta InfoText;
		private TextAlphaBeta CostText;
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
		protected bool mIsPaused;

		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		private static List<string> LoadedContentManagers = new List<string>();
		private static VariableState mLoadingState = VariableState.Uninitialized;


		public CostFrame () : 
		this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}
		public CostFrame(string contentManagerName) : 
			this(contentManagerName, true)
		{
		}
        protected bool mVisible = true;

		public CostFrame(string contentManagerName, bool addToManagers): 
			base()
		{
			ContentManagerName = contentManagerName;
			InitializeEntity(addToManagers);
		}
		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            
			FrameInstance = new Frame(ContentManagerName, false);
			FrameInstance.Name = "FrameInstance";
			CoinIconInstance = new CoinIcon(ContentManagerName, false);
			CoinIconInstance.Name = "CoinIconInstance";
			InfoText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			InfoText.Name = "InfoText";
			CostText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			CostText.Name = "CostText";
			
			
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
			FrameInstance.ReAddToManagers(LayerProvidedByContainer);
			CoinIconInstance.ReAddToManagers(LayerProvidedByContainer);
			InfoText.ReAddToManagers(LayerProvidedByContainer);
			CostText.ReAddToManagers(LayerProvidedByContainer);
		}
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FrameInstance.AddToManagers(LayerProvidedByContainer);
			CoinIconInstance.AddToManagers(LayerProvidedByContainer);
			InfoText.AddToManagers(LayerProvidedByContainer);
			CostText.AddToManagers(LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
		}
        public virtual void Activity()
        {
			FrameInstance.Activity();
			CoinIconInstance.Activity();
			InfoText.Activity();
			CostText.Activity();
            CustomActivity();
        }
		
		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			
			if (FrameInstance != null)
			{
				FrameInstance.Destroy();
				FrameInstance.Detach();
			}
			if (CoinIconInstance != null)
			{
				CoinIconInstance.Destroy();
				CoinIconInstance.Detach();
			}
			if (InfoText != null)
			{
				InfoText.Destroy();
				InfoText.Detach();
			}
			if (CostText != null)
			{
				CostText.Destroy();
				CostText.Detach();
			}

		    CustomDestroy();
            
			
		}

		public virtual void PostInitialize ()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (FrameInstance.Parent == null)
            {
                 
                FrameInstance.CopyAbsoluteToRelative();
                FrameInstance.AttachTo(this, false);
            }
            FrameInstance.ScaleX = 40f;
            FrameInstance.ScaleY = 20f;
            if (CoinIconInstance.Parent == null)
            {
                 
                CoinIconInstance.CopyAbsoluteToRelative();
                CoinIconInstance.AttachTo(this, false);
            }
            if (CoinIconInstance.Parent == null)
            {
                CoinIconInstance.X = -20f;
            }
            else
            {
                CoinIconInstance.RelativeX = -20f;
            }
            if (CoinIconInstance.Parent == null)
            {
                CoinIconInstance.Z = 0.1f;
            }
            else
            {
                CoinIconInstance.RelativeZ = 0.1f;
            }
            if (InfoText.Parent == null)
            {
                 
                InfoText.CopyAbsoluteToRelative();
                InfoText.AttachTo(this, false);
            }
            InfoText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("InfoText");
            if (InfoText.Parent == null)
            {
                InfoText.X = -80f;
            }
            else
            {
                InfoText.RelativeX = -80f;
            }
            InfoText.Visible = false;
            if (CostText.Parent == null)
            {
                 
                CostText.CopyAbsoluteToRelative();
                CostText.AttachTo(this, false);
            }
            if (CostText.Parent == null)
            {
                CostText.X = -8f;
            }
            else
            {
                CostText.RelativeX = -8f;
            }
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}
        public virtual void RemoveFromManagers ()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FrameInstance.RemoveFromManagers();
			CoinIconInstance.RemoveFromManagers();
			InfoText.RemoveFromManagers();
			CostText.RemoveFromManagers();
		}
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				FrameInstance.AssignCustomVariables(true);
				CoinIconInstance.AssignCustomVariables(true);
				InfoText.AssignCustomVariables(true);
				CostText.AssignCustomVariables(true);
			}
			FrameInstance.ScaleX = 40f;
			FrameInstance.ScaleY = 20f;
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.X = -20f;
			}
			else
			{
				CoinIconInstance.RelativeX = -20f;
			}
			if (CoinIconInstance.Parent == null)
			{
				CoinIconInstance.Z = 0.1f;
			}
			else
			{
				CoinIconInstance.RelativeZ = 0.1f;
			}
			InfoText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("InfoText");
			if (InfoText.Parent == null)
			{
				InfoText.X = -80f;
			}
			else
			{
				InfoText.RelativeX = -80f;
			}
			InfoText.Visible = false;
			if (CostText.Parent == null)
			{
				CostText.X = -8f;
			}
			else
			{
				CostText.RelativeX = -8f;
			}
			CoinIconInstanceVisible = true;
			InfoTextVisible = false;
			CostTextVisible = true;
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
			if (Parent == null)
			{
				Z = 0f;
			}
			else if (Parent is FlatRedBall.Camera)
			{
				RelativeZ = -40f;
			}
			else
			{
				RelativeZ = 0f;
			}
			FrameInstanceVisible = false;
			CostTextDisplayText = 100;
			InfoTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Text");
			CostTextTextInstanceRed = 255f;
			CostTextTextInstanceGreen = 255f;
			CostTextTextInstanceBlue = 255f;
			}
		public virtual void ConvertToManuallyUpdated ()
		{
			this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FrameInstance.ConvertToManuallyUpdated();
			CoinIconInstance.ConvertToManuallyUpdated();
			InfoText.ConvertToManuallyUpdated();
			CostText.ConvertToManuallyUpdated();
		}
		
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
			ContentManagerName = contentManagerName;
            #region Early LoadStaticContent
            bool registerUnload = false;

            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CostFrameStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            #endregion

            Frame.LoadStaticContent(contentManagerName);
            CoinIcon.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);

            LateLoadStaticContent(registerUnload);
			
            CustomLoadStaticContent(contentManagerName);


        }

        static void LateLoadStaticContent(bool register)
        {
            if (register && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CostFrameStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
        }
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return CostFrame.GetFile(memberName);
        }
        public static object GetFile(string memberName)
        {
            return null;
        }
		object GetMember(string memberName)
		{
			return null;
		}

		public static void UnloadStaticContent()
		{
			if (LoadedContentManagers.Count != 0)
	        {
	            LoadedContentManagers.RemoveAt(0);
	            mRegisteredUnloads.RemoveAt(0);
	        }
		}
        public static CostFrame.VariableState LoadingState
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
			var instruction = new FlatRedBall.Instructions.DelegateInstruction<CostFrame.VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		public void StopStateInterpolation (VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case VariableState.Selected:
					break;
				case VariableState.Unavailable:
					break;
				case VariableState.Available:
					break;
				case VariableState.UnderConstruction:
					break;
				case VariableState.Completed:
					break;
				case VariableState.CantAfford:
					break;
			}
			CurrentState = stateToStop;
		}


		public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
		{
			#if DEBUG
			if (float.IsNaN(interpolationValue))
			{
				throw new System.Exception("interpolationValue cannot be NaN");
			}
			#endif

			bool CostTextTextInstanceRedLerp = true;
			float CostTextTextInstanceRedFirstValue= 0;
			float CostTextTextInstanceRedSecondValue=0;
			bool CostTextTextInstanceGreenLerp = true;
			float CostTextTextInstanceGreenFirstValue= 0;
			float CostTextTextInstanceGreenSecondValue=0;
			bool CostTextTextInstanceBlueLerp = true;
			float CostTextTextInstanceBlueFirstValue= 0;
			float CostTextTextInstanceBlueSecondValue=0;
			switch(firstState)
			{
				case VariableState.Selected:
					if (interpolationValue < 1) this.CoinIconInstanceVisible = true;
					if (interpolationValue < 1) this.InfoTextVisible = false;
					if (interpolationValue < 1) this.CostTextVisible = true;
					if (interpolationValue < 1) this.FrameInstanceVisible = false;
					if (interpolationValue < 1) this.InfoTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Tap to build");
					break;
				case VariableState.Unavailable:
					if (interpolationValue < 1) this.CoinIconInstanceVisible = false;
					if (interpolationValue < 1) this.InfoTextVisible = false;
					if (interpolationValue < 1) this.CostTextVisible = false;
					if (interpolationValue < 1) this.FrameInstanceVisible = false;
					break;
				case VariableState.Available:
					if (interpolationValue < 1) this.CoinIconInstanceVisible = true;
					if (interpolationValue < 1) this.InfoTextVisible = false;
					if (interpolationValue < 1) this.CostTextVisible = true;
					if (interpolationValue < 1) this.FrameInstanceVisible = false;
						CostTextTextInstanceRedFirstValue = 1f;
						CostTextTextInstanceGreenFirstValue = 1f;
						CostTextTextInstanceBlueFirstValue = 1f;
					break;
				case VariableState.UnderConstruction:
					if (interpolationValue < 1) this.CoinIconInstanceVisible = false;
					if (interpolationValue < 1) this.InfoTextVisible = false;
					if (interpolationValue < 1) this.CostTextVisible = false;
					if (interpolationValue < 1) this.FrameInstanceVisible = false;
					if (interpolationValue < 1) this.InfoTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Under Construction");
					break;
				case VariableState.Completed:
					if (interpolationValue < 1) this.CoinIconInstanceVisible = false;
					if (interpolationValue < 1) this.InfoTextVisible = false;
					if (interpolationValue < 1) this.CostTextVisible = false;
					if (interpolationValue < 1) this.FrameInstanceVisible = false;
					break;
				case VariableState.CantAfford:
					if (interpolationValue < 1) this.CoinIconInstanceVisible = true;
					if (interpolationValue < 1) this.InfoTextVisible = false;
					if (interpolationValue < 1) this.CostTextVisible = true;
					if (interpolationValue < 1) this.FrameInstanceVisible = false;
						CostTextTextInstanceRedFirstValue = 1f;
						CostTextTextInstanceGreenFirstValue = 0f;
						CostTextTextInstanceBlueFirstValue = 0f;
					break;
			}
			switch(secondState)
			{
				case VariableState.Selected:
					if (interpolationValue >= 1) this.CoinIconInstanceVisible = true;
					if (interpolationValue >= 1) this.InfoTextVisible = false;
					if (interpolationValue >= 1) this.CostTextVisible = true;
					if (interpolationValue >= 1) this.FrameInstanceVisible = false;
					if (interpolationValue >= 1) this.InfoTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Tap to build");
					break;
				case VariableState.Unavailable:
					if (interpolationValue >= 1) this.CoinIconInstanceVisible = false;
					if (interpolationValue >= 1) this.InfoTextVisible = false;
					if (interpolationValue >= 1) this.CostTextVisible = false;
					if (interpolationValue >= 1) this.FrameInstanceVisible = false;
					break;
				case VariableState.Available:
					if (interpolationValue >= 1) this.CoinIconInstanceVisible = true;
					if (interpolationValue >= 1) this.InfoTextVisible = false;
					if (interpolationValue >= 1) this.CostTextVisible = true;
					if (interpolationValue >= 1) this.FrameInstanceVisible = false;
						CostTextTextInstanceRedSecondValue = 1f;
						CostTextTextInstanceGreenSecondValue = 1f;
						CostTextTextInstanceBlueSecondValue = 1f;
					break;
				case VariableState.UnderConstruction:
					if (interpolationValue >= 1) this.CoinIconInstanceVisible = false;
					if (interpolationValue >= 1) this.InfoTextVisible = false;
					if (interpolationValue >= 1) this.CostTextVisible = false;
					if (interpolationValue >= 1) this.FrameInstanceVisible = false;
					if (interpolationValue >= 1) this.InfoTextDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Under Construction");
					break;
				case VariableState.Completed:
					if (interpolationValue >= 1) this.CoinIconInstanceVisible = false;
					if (interpolationValue >= 1) this.InfoTextVisible = false;
					if (interpolationValue >= 1) this.CostTextVisible = false;
					if (interpolationValue >= 1) this.FrameInstanceVisible = false;
					break;
				case VariableState.CantAfford:
					if (interpolationValue >= 1) this.CoinIconInstanceVisible = true;
					if (interpolationValue >= 1) this.InfoTextVisible = false;
					if (interpolationValue >= 1) this.CostTextVisible = true;
					if (interpolationValue >= 1) this.FrameInstanceVisible = false;
						CostTextTextInstanceRedSecondValue = 1f;
						CostTextTextInstanceGreenSecondValue = 0f;
						CostTextTextInstanceBlueSecondValue = 0f;
					break;
			}
			


			if (CostTextTextInstanceRedLerp)
			{
			    this.CostTextTextInstanceRed = (float)(CostTextTextInstanceRedFirstValue * (1 - interpolationValue) + CostTextTextInstanceRedSecondValue * interpolationValue);
			}

			if (CostTextTextInstanceGreenLerp)
			{
			    this.CostTextTextInstanceGreen = (float)(CostTextTextInstanceGreenFirstValue * (1 - interpolationValue) + CostTextTextInstanceGreenSecondValue * interpolationValue);
			}

			if (CostTextTextInstanceBlueLerp)
			{
			    this.CostTextTextInstanceBlue = (float)(CostTextTextInstanceBlueFirstValue * (1 - interpolationValue) + CostTextTextInstanceBlueSecondValue * interpolationValue);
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
		public static void PreloadStateContent (VariableState state, string contentManagerName)
		{
			ContentManagerName = contentManagerName;
			switch(state)
			{
				case VariableState.Selected:
					FlatRedBall.Localization.LocalizationManager.Translate("Tap to build");
					break;
				case VariableState.UnderConstruction:
					FlatRedBall.Localization.LocalizationManager.Translate("Under Construction");
					break;
			}
		}
		public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			this.mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FrameInstance.SetToIgnorePausing();
			CoinIconInstance.SetToIgnorePausing();
			InfoText.SetToIgnorePausing();
			CostText.SetToIgnorePausing();
		}
		public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			FrameInstance.MoveToLayer(layerToMoveTo);
			CoinIconInstance.MoveToLayer(layerToMoveTo);
			InfoText.MoveToLayer(layerToMoveTo);
			CostText.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}

		private void CustomInitialize()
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


	}
}
#endif
