#if ANDROID || IOS || DESKTOP_GL
#define REQUIRES_PRIMARY_THREAD_LOADING
#endif
using System;


namespace NewBaron.Screens
{
	public partial class SplashScreen : FlatRedBall.Screens.Screen
	{
		#region Protected Fields

		protected int mCurrentState = (int)VariableState.Uninitialized;
		protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;
		protected static Microsoft.Xna.Framework.Graphics.Texture2D beachtiles01;
		#endregion
		Microsoft.Xna.Framework.Color mOldBackgroundColor;
		FlatRedBall.Content.Scene.CameraSave mOldCameraSetup;
		TimeSpan mOldTimeSpan;
		private FlatRedBall.Sprite SpriteObject;
		static VariableState mLoadingState = VariableState.Uninitialized;

        #region Properties

        public VariableState CurrentState
        {
            set
            {
                this.mCurrentState = (int)value;

                switch (this.CurrentState)
                {
                    case VariableState.Opaque:
                        {
                        
                            this.SpriteObjectAlpha = 1f;
                        
                        }
                        break;
                    case VariableState.Transparent:
                        {
                        
                            this.SpriteObjectAlpha = 0f;
                        
                        }
                        break;
                }
            }
            get
            {
                if (Enum.IsDefined(typeof(VariableState), mCurrentState) == false)
                {
                    return VariableState.Unknown;
                }
                else
                {
                    return (VariableState)mCurrentState;
                }
            }
        }
        public float SpriteObjectAlpha
        {
            get
            {
                return this.SpriteObject.Alpha;
            }
            set
            {
                this.SpriteObject.Alpha = value;
            }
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
        #endregion

        public SplashScreen() : base ("Global")
		{
		}

        public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            SpriteObject = new FlatRedBall.Sprite();
            SpriteObject.Name = "SpriteObject";

			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
			    AddToManagers();
			}
		}

		public override void AddToManagers()
		{
			FlatRedBall.SpriteManager.AddSprite(SpriteObject);
			base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
		}

        
        
        public override void Activity(bool firstTimeCalled)
		{
			base.Activity(firstTimeCalled);
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}

		}

        public override void Destroy()
		{
			AnimationChainListFile = null;
            beachtiles01 = null;
   			if (SpriteObject != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(SpriteObject);
			}

			base.Destroy();
			CustomDestroy();
		}

        public virtual void PostInitialize()
		{
			var oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			SpriteObject.Texture = beachtiles01;
			SpriteObject.AnimationChains = AnimationChainListFile;
			SpriteObject.TextureScale = 1f;
			SpriteObject.CurrentChainName = "LogoAnim";
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public virtual void AddToManagersBottomUp()
		{
			CameraSetup.ResetCamera(FlatRedBall.SpriteManager.Camera);
			AssignCustomVariables(false);
		}
		public virtual void RemoveFromManagers()
		{
			if (SpriteObject != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(SpriteObject);
			}
		}
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			SpriteObject.Texture = beachtiles01;
			SpriteObject.AnimationChains = AnimationChainListFile;
			SpriteObject.TextureScale = 1f;
			SpriteObject.CurrentChainName = "LogoAnim";
			SpriteObjectAlpha = 0f;
		}
		public virtual void ConvertToManuallyUpdated()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.SpriteObject);
		}
		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			AnimationChainListFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/screens/splashscreen/animationchainlistfile.achx", contentManagerName);
			beachtiles01 = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(@"content/screens/gamescreen/beachtiles01.png", contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

        #region StateInterpolation

        
        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {

                case VariableState.Opaque:
                    SpriteObject.AlphaRate = (1f - SpriteObject.Alpha) / (float)secondsToTake;
                    break;

                case VariableState.Transparent:
                    SpriteObject.AlphaRate = (0f - SpriteObject.Alpha) / (float)secondsToTake;
                    break;

            }

            FlatRedBall.Instructions.DelegateInstruction<VariableState> instruction = 
                new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            
            FlatRedBall.Instructions.InstructionManager.Add(instruction);
            return instruction;
		}
		public void StopStateInterpolation(VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case VariableState.Opaque:
					SpriteObject.AlphaRate = 0;
					break;
				case VariableState.Transparent:
					SpriteObject.AlphaRate = 0;
					break;
			}
			CurrentState = stateToStop;
		}
		public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
		{
			#if DEBUG
			if (float.IsNaN(interpolationValue))
				throw new System.Exception("interpolationValue cannot be NaN");
			#endif

			bool setSpriteObjectAlpha = true;
			float SpriteObjectAlphaFirstValue= 0;
			float SpriteObjectAlphaSecondValue= 0;
			switch(firstState)
			{
				case VariableState.Opaque:
					SpriteObjectAlphaFirstValue = 1f;
				    break;
				case VariableState.Transparent:
					SpriteObjectAlphaFirstValue = 0f;
				    break;
			}

			switch(secondState)
			{
				case VariableState.Opaque:
					SpriteObjectAlphaSecondValue = 1f;
				    break;
				case VariableState.Transparent:
					SpriteObjectAlphaSecondValue = 0f;
				    break;
			}

			if (setSpriteObjectAlpha)
			{
				SpriteObjectAlpha = SpriteObjectAlphaFirstValue * (1 - interpolationValue) + SpriteObjectAlphaSecondValue * interpolationValue;
			}
			if (interpolationValue < 1)
			{
				this.mCurrentState = (int)firstState;
			}
			else
			{
				this.mCurrentState = (int)secondState;
			}
		}
		#endregion



        #region Extra Methods
        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
		{
			switch(memberName)
			{
				case  "AnimationChainListFile":
					return AnimationChainListFile;
				case  "beachtiles01":
					return beachtiles01;
			}
			return null;
		}
		public static object GetFile(string memberName)
		{
			switch(memberName)
			{
				case  "AnimationChainListFile":
					return AnimationChainListFile;
				case  "beachtiles01":
					return beachtiles01;
			}
			return null;
		}
		object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "AnimationChainListFile":
					return AnimationChainListFile;
				case  "beachtiles01":
					return beachtiles01;
			}
			return null;
		}
        #endregion
	}
}
