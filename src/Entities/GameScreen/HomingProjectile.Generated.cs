#if ANDROID || IOS || DESKTOP_GL
#define REQUIRED_ONLY
#else
#define SUPPORTS_XFG
#endif
#region Using Statements
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace NewBaron.Entities.GameScreen
{
	public partial class HomingProjectile : PositionedObject, FlatRedBall.Graphics.IDestroyable
	{
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        #region Entity States
        
        public enum VariableState
        {
            Uninitialized = 0, //This should only be set when the object is first being initialized - should not be set manually.
            Unknown = 1, 
            ContinuouslyRotating = 2
        }
        public VariableState CurrentState
        {
            get
            {
                if (Enum.IsDefined(typeof(VariableState), mCurrentState))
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
                if(BeforeCurrentStateSet != null)
                {
                    BeforeCurrentStateSet(this, null);
                }
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case VariableState.Uninitialized:
                        break;
                    case VariableState.Unknown:
                        break;
                    case VariableState.ContinuouslyRotating:
                        break;
                }
                if(AfterCurrentStateSet != null)
                {
                    AfterCurrentStateSet(this, null);
                }
            }
        }
        #endregion

        #region Events

        // Generated Events:
        public event EventHandler BeforeSpriteObjectAnimationChainsSet;
        public event EventHandler AfterSpriteObjectAnimationChainsSet;
        public AnimationChainList SpriteObjectAnimationChains
        {
            get
            {
                return SpriteObject.AnimationChains;
            }
            set
            {
                if(BeforeSpriteObjectAnimationChainsSet != null)
                {
                    BeforeSpriteObjectAnimationChainsSet(this, null);
                }
                SpriteObject.AnimationChains = value;
                if(AfterSpriteObjectAnimationChainsSet != null)
                {
                    AfterSpriteObjectAnimationChainsSet(this, null);
                }
            }
        }
        public event EventHandler BeforeCurrentStateSet;
        public event EventHandler AfterCurrentStateSet;
        // Generated Event Properties:
        public float SpriteObjectPixelSize
        {
            get
            {
                return SpriteObject.PixelSize;
            }
            set
            {
                SpriteObject.PixelSize = value;
            }
        }
        public event EventHandler ProjectileHitEvent;

        #endregion


		protected int mCurrentState;
        protected static Microsoft.Xna.Framework.Audio.SoundEffect wet_attack;


        private FlatRedBall.Sprite SpriteObject;

        public bool SplattersOnGround;


        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;


        protected bool mIsPaused;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #region Methods

        public HomingProjectile()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{

		}

        public HomingProjectile(string contentManagerName) :
            this(contentManagerName, true)
        {
        }

        public HomingProjectile(string contentManagerName, bool addToManagers)
		{
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            

			InitializeEntity(addToManagers);
		}



		protected virtual void InitializeEntity (bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);

			SpriteObject = new FlatRedBall.Sprite();
			SpriteObject.Name = "SpriteObject";
			

			PostInitialize();
			if (addToManagers)
			{
                AddToManagers(null);
			}
		}

        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
        }


		public virtual void AddToManagers (Layer layerToAddTo)
		{

            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);



            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
		}


        public virtual void Activity()
        {

            // Generated Activity
            CustomActivity();
        }

		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			
			if (SpriteObject != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(SpriteObject);
			}


            CustomDestroy();
		}

        public virtual void PostInitialize ()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Generated AddToManagers
            AfterSpriteObjectAnimationChainsSet += OnAfterSpriteObjectAnimationChainsSet;
            AfterCurrentStateSet += OnAfterCurrentStateSet;
            ProjectileHitEvent += OnProjectileHitEvent;
            if (SpriteObject.Parent == null)
            {
                SpriteObject.CopyAbsoluteToRelative();
                SpriteObject.AttachTo(this, false);
            }
            SpriteObject.PixelSize = 0.0625f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

        public virtual void AddToManagersBottomUp (Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (SpriteObject != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(SpriteObject);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            SpriteObject.PixelSize = 0.0625f;
            if (Parent == null)
            {
                this.X = 0f;
            }
            else
            {
                RelativeX = 0f;
            }

            if (Parent == null)
            {
                this.Y = 0f;
            }
            else
            {
                RelativeY = 0f;
            }
            SpriteObjectPixelSize = 0.0625f;
            SplattersOnGround = false;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(SpriteObject);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }


            contentManagerName = FlatRedBallServices.GlobalContentManager; ContentManagerName = FlatRedBallServices.GlobalContentManager;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("HomingProjectileStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                wet_attack = FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/creepbase/sfx/wet_attack", ContentManagerName);
            }


            CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent () { }
 

		private static VariableState mLoadingState = VariableState.Uninitialized;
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
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (VariableState stateToStop)
        {
            this.CurrentState = stateToStop;
        }

        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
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
        }

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case  "wet_attack":
                    return wet_attack;
            }
            return null;
        }
        public static object GetFile (string memberName)
        {
            switch(memberName)
            {
                case  "wet_attack":
                    return wet_attack;
            }
            return null;
        }
        object GetMember (string memberName)
        {
            switch(memberName)
            {
                case  "wet_attack":
                    return wet_attack;
            }
            return null;
        }
		
        public override void Pause (InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        public virtual void SetToIgnorePausing ()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.SpriteObject);

        }

        public virtual void MoveToLayer (Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SpriteObject);
            }
            FlatRedBall.SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion

        #region IDestroyable Implementation
        #endregion
	}
}
