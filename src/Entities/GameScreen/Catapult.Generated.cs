#if ANDROID || IOS || DESKTOP_GL || STANDARD
#define REQUIRES_PRIMARY_THREAD_LOADING
#endif
using FlatRedBall;
using FlatRedBall.Glue;
using FlatRedBall.IO;
using FlatRedBall.Instructions;
using FlatRedBall.Instructions.Reflection;
using FlatRedBall.Math;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Screens;
using System;
using System.Collections.Generic;

using BlendState = Microsoft.Xna.Framework.Graphics.BlendState;
using Keys = Microsoft.Xna.Framework.Input.Keys;



namespace NewBaron.Entities.GameScreen
{
	public partial class Catapult : PersistentAbilityEntity, IDestroyable
	{
		// This is made global so that static lazy-loaded content can access it.
		public static new string ContentManagerName
		{
			get
			{
				return PersistentAbilityEntity.ContentManagerName;
			}
			set
			{
				PersistentAbilityEntity.ContentManagerName = value;
			}
		}

        #region Enums

        public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Activating = 2,
			Dead = 3,
			Idle = 4,
			PerformingLaunch = 5
		}
		
		#endregion

        #region Fields

		public float ExtraLaunchDistance;
		private static Data.SoundEffectPool springInstance;
		protected int mCurrentState;
        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();
        public static float LaunchVelocity = 12f;


		protected static Microsoft.Xna.Framework.Audio.SoundEffect spring_boing;
		protected static Scene SceneFile;

        #endregion

        #region Properties

        protected static AnimationChainList CatapultAnimations;

        static VariableState mLoadingState = Catapult.VariableState.Uninitialized;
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
					case VariableState.Activating:
						this.SpriteObjectCurrentChainName = "Activating";
						break;
					case VariableState.Dead:
						this.SpriteObjectCurrentChainName = "Dead";
						break;
					case VariableState.Idle:
						this.SpriteObjectCurrentChainName = "Idle";
						break;
					case VariableState.PerformingLaunch:
						this.SpriteObjectCurrentChainName = "PerformingLaunch";
						break;
				}
				
			}
		}

        private FlatRedBall.Sprite SpriteObject;
        public bool SpriteObjectUseAnimationRelativePosition
        {
            get
            {
                return this.SpriteObject.UseAnimationRelativePosition;
            }
            set
            {
                this.SpriteObject.UseAnimationRelativePosition = value;
            }
        }
        public string SpriteObjectCurrentChainName
		{
			get
			{
				return this.SpriteObject.CurrentChainName;
			}
			set
			{
                this.SpriteObject.CurrentChainName = value;
			}
		}

        #endregion
        
        #region Events

        public event System.EventHandler SpringExpandEvent;
        public float LaunchDistance = 15f;
        public float InterpolateToDeadTime = 1f;
        #endregion
        

		public Catapult() 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}
		public Catapult(string contentManagerName) 
			: this(contentManagerName, true)
		{
		}

		public Catapult(string contentManagerName, bool addToManagers) 
			: base(contentManagerName, addToManagers)
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
		}

		protected override void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);

			SpriteObject = SceneFile.Sprites.FindByName("Untextured1").Clone();
			
			
			this.Circle = new FlatRedBall.Math.Geometry.Circle();
			this.Circle.Name = "Circle";


			base.InitializeEntity(addToManagers);
		}
		
		public override void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.ReAddToManagers (layerToAddTo);

			SpriteManager.AddToLayer(this.SpriteObject, LayerProvidedByContainer);
			ShapeManager.AddToLayer(Circle, LayerProvidedByContainer);
		}

		public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;

			SpriteManager.AddToLayer(this.SpriteObject, LayerProvidedByContainer);
			ShapeManager.AddToLayer(Circle, LayerProvidedByContainer);

			base.AddToManagers(layerToAddTo);
			CustomInitialize();
		}
		public override void Activity()
		{
			base.Activity();
				
			CustomActivity();
		}
		public override void Destroy()
		{
			base.Destroy();

            if (SpriteObject != null)
            {
                SpriteManager.RemoveSprite(SpriteObject);
            }

            if (Circle != null)
            {
                ShapeManager.Remove(Circle);
            }

			CustomDestroy();
		}
		public override void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
			ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.SpringExpandEvent += this.OnSpringExpandEvent;
            base.PostInitialize();
			if (SpriteObject.Parent == null)
			{
				SpriteObject.CopyAbsoluteToRelative();
				SpriteObject.AttachTo(this, false);
			}
			if (Circle.Parent == null)
			{
				Circle.CopyAbsoluteToRelative();
				Circle.AttachTo(this, false);
			}
			Circle.Visible = false;
			ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public override void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp(layerToAddTo);
		}
		public override void RemoveFromManagers()
		{
			base.RemoveFromManagers();
			base.RemoveFromManagers();

            if (SpriteObject != null)
            {
                SpriteManager.RemoveSpriteOneWay(SpriteObject);
            }

            if (Circle != null)
            {
                ShapeManager.RemoveOneWay(Circle);
            }
		}
		public override void AssignCustomVariables(bool callOnContainedElements)
		{
			base.AssignCustomVariables(callOnContainedElements);
			Circle.Visible = false;
			this.SpriteObjectUseAnimationRelativePosition = false;
			this.LaunchDistance = 15f;
			this.InterpolateToDeadTime = 1f;
			this.SpriteObjectCurrentChainName = "Activating";
		}
		public override void ConvertToManuallyUpdated()
		{
			base.ConvertToManuallyUpdated();
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.SpriteObject);
		}
		public static new void LoadStaticContent (string contentManagerName)
		{
            
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;

            PersistentAbilityEntity.LoadStaticContent(contentManagerName);

            bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
            
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CatapultStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }

                CatapultAnimations = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/gamescreen/catapult/catapultanimations.achx", ContentManagerName);

                SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/gamescreen/catapult/scenefile.scnx", ContentManagerName);

                spring_boing = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/catapult/spring_boing", ContentManagerName);

            }
			CustomLoadStaticContent(contentManagerName);
		}
		public static void UnloadStaticContent ()
		{
		}
		public Instruction InterpolateToState (Catapult.VariableState stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case VariableState.Activating:
				break;
				case VariableState.Dead:
				break;
				case VariableState.Idle:
				break;
				case VariableState.PerformingLaunch:
				break;
			}
			var instruction = new DelegateInstruction<Catapult.VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		public void StopStateInterpolation (Catapult.VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case VariableState.Activating:
				break;
				case VariableState.Dead:
				break;
				case VariableState.Idle:
				break;
				case VariableState.PerformingLaunch:
				break;
			}
			CurrentState = stateToStop;
		}
		public void InterpolateBetween (Catapult.VariableState firstState, Catapult.VariableState secondState, float interpolationValue)
		{
			#if DEBUG
			if (float.IsNaN(interpolationValue))
			{
				throw new System.Exception("interpolationValue cannot be NaN");
			}
			#endif
			switch(firstState)
			{
				case VariableState.Activating:
				if (interpolationValue < 1) this.SpriteObjectCurrentChainName = "Activating";
				break;
				case VariableState.Dead:
				if (interpolationValue < 1) this.SpriteObjectCurrentChainName = "Dead";
				break;
				case VariableState.Idle:
				if (interpolationValue < 1) this.SpriteObjectCurrentChainName = "Idle";
				break;
				case VariableState.PerformingLaunch:
				if (interpolationValue < 1) this.SpriteObjectCurrentChainName = "PerformingLaunch";
				break;
			}
			switch(secondState)
			{
				case VariableState.Activating:
				if (interpolationValue >= 1) this.SpriteObjectCurrentChainName = "Activating";
				break;
				case VariableState.Dead:
				if (interpolationValue >= 1) this.SpriteObjectCurrentChainName = "Dead";
				break;
				case VariableState.Idle:
				if (interpolationValue >= 1) this.SpriteObjectCurrentChainName = "Idle";
				break;
				case VariableState.PerformingLaunch:
				if (interpolationValue >= 1) this.SpriteObjectCurrentChainName = "PerformingLaunch";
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
		public static void PreloadStateContent (Catapult.VariableState state, string contentManagerName)
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				case VariableState.Activating:
				break;
				case VariableState.Dead:
				break;
				case VariableState.Idle:
				break;
				case VariableState.PerformingLaunch:
				break;
			}
		}
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "CatapultAnimations":
					return CatapultAnimations;
				case  "SceneFile":
					return SceneFile;
				case  "spring_boing":
					return spring_boing;
			}
			return null;
		}
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "CatapultAnimations":
					return CatapultAnimations;
				case  "SceneFile":
					return SceneFile;
				case  "spring_boing":
					return spring_boing;
			}
			return null;
		}
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "CatapultAnimations":
					return CatapultAnimations;
				case  "SceneFile":
					return SceneFile;
				case  "spring_boing":
					return spring_boing;
			}
			return null;
		}
		public override void SetToIgnorePausing ()
		{
			base.SetToIgnorePausing();
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.SpriteObject);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Circle);
		}
		public override void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			base.MoveToLayer(layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(SpriteObject);
			}
			SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
	}
}
