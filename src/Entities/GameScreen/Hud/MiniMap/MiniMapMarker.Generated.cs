#if FRB_MDX
#define HACK_TO_FORCE_FRB_TO_DEFINE_STUFF
#define REQUIRES_PRIMARY_THREAD_LOADING
#endif
using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Input;
using FlatRedBall.IO;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Gui;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Matrix = Microsoft.Xna.Framework.Matrix;

namespace NewBaron.Entities.GameScreen.Hud.MiniMap
{
	public partial class MiniMapMarker : Sprite, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
		// This is made global so that static lazy-loaded content can access it.
		public static string ContentManagerName { get; set; }
		public enum VariableState
		{
			Uninitialized = 0, 
			Unknown = 1, 
			Enemy, 
			Friendly, 
			EnemyBuilding, 
			FriendlyBuilding
		}
		protected int mCurrentState;
		public VariableState CurrentState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(VariableState), mCurrentState))
				{
					return (VariableState) mCurrentState;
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
					case  VariableState.Enemy:
						SpriteObjectCurrentChainName = "Red";
						break;
					case  VariableState.Friendly:
						SpriteObjectCurrentChainName = "Green";
						break;
					case  VariableState.EnemyBuilding:
						SpriteObjectCurrentChainName = "Red";
						break;
					case  VariableState.FriendlyBuilding:
						SpriteObjectCurrentChainName = "Green";
						break;
				}
			}
		}
		public string SpriteObjectCurrentChainName
		{
			get
			{
				return SpriteObject.CurrentChainName;
			}
			set
			{
				SpriteObject.CurrentChainName = value;
			}
		}
		#region Events

        public event EventHandler BeforeVisibleSet;

        public event EventHandler AfterVisibleSet;
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                    BeforeVisibleSet(this, null);
                base.Visible = value;
                if (AfterVisibleSet != null)
                    AfterVisibleSet(this, null);
            }
        }
		#endregion

        #region Fields
        public float PositionMultiplier = 2f;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();

        static List<string> LoadedContentManagers = new List<string>();
        protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        protected bool mIsPaused = false;
		
		Sprite SpriteObject;

        #endregion

		public MiniMapMarker()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

        public MiniMapMarker (string contentManagerName) :
            this(contentManagerName, true)
        {
        }

		public MiniMapMarker(string contentManagerName, bool addToManagers)
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);

		}

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);

			SpriteObject = this;
            PostInitialize();
			
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        #region Factory Methods

        public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddToLayer(this, layerToAddTo);
        }
		
		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddToLayer(this, layerToAddTo);

			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

        public virtual void Activity()
		{
			CustomActivity();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemoveSprite(this);


			CustomDestroy();
		}

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			SpriteObject.AnimationChains = AnimationChainListFile;
			SpriteObject.PixelSize = 1;
			SpriteObject.CurrentChainName = @"Red";
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

		public virtual void RemoveFromManagers()
		{
			SpriteManager.RemoveSprite(this);
		}
		
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
		    SpriteObject.AnimationChains = AnimationChainListFile;
		    SpriteObject.PixelSize = 1;
		    SpriteObject.CurrentChainName = @"Red";
		    PositionMultiplier = 2F;
			SpriteObjectCurrentChainName = @"Red";
		}
		
		public virtual void ConvertToManuallyUpdated()
		{
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
			

		}
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
            // Access and set the value of the static member _only if the member is null_. Accessing the static member is what creates the content manager, so it should not be accesssed if it won't be assigned.
		    if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MiniMapMarkerStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
				AnimationChainListFile = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/hud/minimap/minimapmarker/animationchainlistfile.achx", ContentManagerName);
				
			}

            CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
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

		private static VariableState mLoadingState = VariableState.Uninitialized;
		#endregion
		#region State Interpolation


		public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case  VariableState.Enemy:
					break;
				case  VariableState.Friendly:
					break;
				case  VariableState.EnemyBuilding:
					break;
				case  VariableState.FriendlyBuilding:
					break;
			}
			var instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		public void StopStateInterpolation (VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case  VariableState.Enemy:
					break;
				case  VariableState.Friendly:
					break;
				case  VariableState.EnemyBuilding:
					break;
				case  VariableState.FriendlyBuilding:
					break;
			}
			CurrentState = stateToStop;
		}

		public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
		{
			switch(firstState)
			{
				case  VariableState.Enemy:
					if (interpolationValue < 1)
					{
						this.SpriteObjectCurrentChainName = "Red";
					}
					break;
				case  VariableState.Friendly:
					if (interpolationValue < 1)
					{
						this.SpriteObjectCurrentChainName = "Green";
					}
					break;
				case  VariableState.EnemyBuilding:
					if (interpolationValue < 1)
					{
						this.SpriteObjectCurrentChainName = "Red";
					}
					break;
				case  VariableState.FriendlyBuilding:
					if (interpolationValue < 1)
					{
						this.SpriteObjectCurrentChainName = "Green";
					}
					break;
			}


			switch(secondState)
			{
				case  VariableState.Enemy:
					if (interpolationValue >= 1)
					{
						this.SpriteObjectCurrentChainName = "Red";
					}
					break;
				case  VariableState.Friendly:
					if (interpolationValue >= 1)
					{
						this.SpriteObjectCurrentChainName = "Green";
					}
					break;
				case  VariableState.EnemyBuilding:
					if (interpolationValue >= 1)
					{
						this.SpriteObjectCurrentChainName = "Red";
					}
					break;
				case  VariableState.FriendlyBuilding:
					if (interpolationValue >= 1)
					{
						this.SpriteObjectCurrentChainName = "Green";
					}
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


		public static void PreloadStateContent (VariableState state, string contentManagerName)
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				case  VariableState.Enemy:
					break;
				case  VariableState.Friendly:
					break;
				case  VariableState.EnemyBuilding:
					break;
				case  VariableState.FriendlyBuilding:
					break;
			}
		}

		#endregion
		#region Methods

		#endregion
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "AnimationChainListFile":
					return AnimationChainListFile;
			}
			return null;
		}
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "AnimationChainListFile":
					return AnimationChainListFile;
			}
			return null;
		}
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "AnimationChainListFile":
					return AnimationChainListFile;
			}
			return null;
		}
		#region Extra Classes
		#endregion
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
        }
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(this);
            }
            SpriteManager.AddToLayer(this, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
	}
}
