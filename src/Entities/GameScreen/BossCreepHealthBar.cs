using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics;
using FlatRedBall.Screens;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FlatRedBall.Content.Scene;
using FlatRedBall.Input;
using NewBaron;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities;

namespace NewBaron.Entities.GameScreen
{
    public partial class BossCreepHealthBar : PositionedObject, IDestroyable, IVisible
	{
        #region Enums

        // An enum to specify the different states that this entity can exist in.
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Full = 2,
            Empty = 3
        }

        #endregion

		// This is made global so that static lazy-loaded content can access it.
		public static string ContentManagerName { get; set; }

        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();

        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        protected bool mIsPaused;

        protected int mCurrentState = (int)VariableState.Uninitialized;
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
                    case VariableState.Full:
                        if (HealthBar.Parent == null)
                        {
                            HealthBarX = 0f;
                        }
                        else
                        {
                            HealthBar.RelativeX = 0f;
                        }
                        HealthBarScaleX = 230;
                        break;
                    case VariableState.Empty:
                        if (HealthBar.Parent == null)
                        {
                            HealthBarX = -230f;
                        }
                        else
                        {
                            HealthBar.RelativeX = -230f;
                        }
                        HealthBarScaleX = 0f;
                        break;
                }
            }
        }

		protected static FlatRedBall.Graphics.Animation.AnimationChainList BackgroundAnimationChains;
        public float HealthBarX
        {
            get
            {
                if(HealthBar.Parent == null)
                {
                    return HealthBar.X;
                }
                else
                {
                    return HealthBar.RelativeX;
                }
            }
            set
            {
                if(HealthBar.Parent == null)
                {
                    HealthBar.X = value;
                }
                else
                {
                    HealthBar.RelativeX = value;
                }
            }
        }
        public float HealthBarScaleX
        {
            get
            {
                return HealthBar.ScaleX;
            }
            set
            {
                HealthBar.ScaleX = value;
            }
        }

        public string HealthBarCurrentChainName
        {
            get
            {
                return HealthBar.CurrentChainName;
            }
            set
            {
                HealthBar.CurrentChainName = value;
            }
        }

        private FlatRedBall.Sprite LeftCap;
        private FlatRedBall.Sprite RightCap;
        private FlatRedBall.Sprite MiddleBar;
        private FlatRedBall.Sprite HealthBar;
        private FlatRedBall.Sprite NoraMiniPortrait;
        public event System.EventHandler BeforeVisibleSet;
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
                    BeforeVisibleSet(this, null);
                mVisible = value;
                if (AfterVisibleSet != null)
                    AfterVisibleSet(this, null);
            }
        }
        
        public bool IgnoresParentVisibility
        {
            get;
            set;
        }

        public bool AbsoluteVisible
        {
            get
            {
                return Visible && 
                    (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (this.Parent as IVisible).AbsoluteVisible);
            }
        }

        IVisible IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                    return Parent as IVisible;
                else
                    return null;
            }
        }
        protected bool mVisible = true;

        public BossCreepHealthBar()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{

		}
        public BossCreepHealthBar(string contentManagerName) : 
			this(contentManagerName, true)
		{

		}

        public BossCreepHealthBar(string contentManagerName, bool addToManagers) :
            base()
		{
			ContentManagerName = contentManagerName;
			InitializeEntity(addToManagers);
		}


		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);

            LeftCap = new FlatRedBall.Sprite();
            LeftCap.Name = "LeftCap";
            RightCap = new FlatRedBall.Sprite();
            RightCap.Name = "RightCap";
            MiddleBar = new FlatRedBall.Sprite();
            MiddleBar.Name = "MiddleBar";
            HealthBar = new FlatRedBall.Sprite();
            HealthBar.Name = "HealthBar";
            NoraMiniPortrait = new FlatRedBall.Sprite();
            NoraMiniPortrait.Name = "NoraMiniPortrait";
            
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
            FlatRedBall.SpriteManager.AddToLayer(LeftCap, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(RightCap, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(MiddleBar, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(HealthBar, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(NoraMiniPortrait, LayerProvidedByContainer);
        }

		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(LeftCap, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(RightCap, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(MiddleBar, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(HealthBar, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(NoraMiniPortrait, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
		}


        public virtual void Activity()
        {
            CustomActivity();
		}

		public virtual void Destroy()
		{

            FlatRedBall.SpriteManager.RemovePositionedObject(this);
            

            if (LeftCap != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(LeftCap);
            }
            if (RightCap != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(RightCap);
            }
            if (MiddleBar != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(MiddleBar);
            }
            if (HealthBar != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(HealthBar);
            }
            if (NoraMiniPortrait != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(NoraMiniPortrait);
            }


			CustomDestroy();
		}


        public virtual void PostInitialize ()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (LeftCap.Parent == null)
            {
                LeftCap.CopyAbsoluteToRelative();
                LeftCap.AttachTo(this, false);
            }
            LeftCap.AnimationChains = BackgroundAnimationChains;
            if (LeftCap.Parent == null)
            {
                LeftCap.X = -55f;
            }
            else
            {
                LeftCap.RelativeX = -55f;
            }
            if (LeftCap.Parent == null)
            {
                LeftCap.Z = 0.1f;
            }
            else
            {
                LeftCap.RelativeZ = 0.1f;
            }
            LeftCap.CurrentChainName = "LeftCap";
            LeftCap.ScaleX = 5f;
            LeftCap.ScaleY = 18f;
            if (RightCap.Parent == null)
            {
                RightCap.CopyAbsoluteToRelative();
                RightCap.AttachTo(this, false);
            }
            RightCap.AnimationChains = BackgroundAnimationChains;
            if (RightCap.Parent == null)
            {
                RightCap.X = 55f;
            }
            else
            {
                RightCap.RelativeX = 55f;
            }
            if (RightCap.Parent == null)
            {
                RightCap.Z = 0.1f;
            }
            else
            {
                RightCap.RelativeZ = 0.1f;
            }
            RightCap.CurrentChainName = "RightCap";
            RightCap.ScaleX = 5f;
            RightCap.ScaleY = 18f;
            if (MiddleBar.Parent == null)
            {
                MiddleBar.CopyAbsoluteToRelative();
                MiddleBar.AttachTo(this, false);
            }
            MiddleBar.AnimationChains = BackgroundAnimationChains;
            if (MiddleBar.Parent == null)
            {
                MiddleBar.Z = 0.1f;
            }
            else
            {
                MiddleBar.RelativeZ = 0.1f;
            }
            MiddleBar.CurrentChainName = "CenterBackgroundBoss";
            MiddleBar.ScaleX = 50f;
            MiddleBar.ScaleY = 18f;
            if (HealthBar.Parent == null)
            {
                HealthBar.CopyAbsoluteToRelative();
                HealthBar.AttachTo(this, false);
            }
            HealthBar.AnimationChains = BackgroundAnimationChains;
            if (HealthBar.Parent == null)
            {
                HealthBar.X = 0f;
            }
            else
            {
                HealthBar.RelativeX = 0f;
            }
            if (HealthBar.Parent == null)
            {
                HealthBar.Z = 0.2f;
            }
            else
            {
                HealthBar.RelativeZ = 0.2f;
            }
            HealthBar.CurrentChainName = "HealthBarWhite";
            HealthBar.ScaleX = 50f;
            HealthBar.ScaleY = 10f;
            if (NoraMiniPortrait.Parent == null)
            {
                NoraMiniPortrait.CopyAbsoluteToRelative();
                NoraMiniPortrait.AttachTo(this, false);
            }
            NoraMiniPortrait.AnimationChains = BackgroundAnimationChains;
            if (NoraMiniPortrait.Parent == null)
            {
                NoraMiniPortrait.X = -75f;
            }
            else
            {
                NoraMiniPortrait.RelativeX = -75f;
            }
            if (NoraMiniPortrait.Parent == null)
            {
                NoraMiniPortrait.Y = 1f;
            }
            else
            {
                NoraMiniPortrait.RelativeY = 1f;
            }
            if (NoraMiniPortrait.Parent == null)
            {
                NoraMiniPortrait.Z = 0.2f;
            }
            else
            {
                NoraMiniPortrait.RelativeZ = 0.2f;
            }
            NoraMiniPortrait.CurrentChainName = "NoraMiniPortrait";
            NoraMiniPortrait.ScaleX = 28f;
            NoraMiniPortrait.ScaleY = 38f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers ()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (LeftCap != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(LeftCap);
            }
            if (RightCap != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(RightCap);
            }
            if (MiddleBar != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(MiddleBar);
            }
            if (HealthBar != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(HealthBar);
            }
            if (NoraMiniPortrait != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(NoraMiniPortrait);
            }
        }
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            LeftCap.AnimationChains = BackgroundAnimationChains;
            if (LeftCap.Parent == null)
            {
                LeftCap.X = -55f;
            }
            else
            {
                LeftCap.RelativeX = -55f;
            }
            if (LeftCap.Parent == null)
            {
                LeftCap.Z = 0.1f;
            }
            else
            {
                LeftCap.RelativeZ = 0.1f;
            }
            LeftCap.CurrentChainName = "LeftCap";
            LeftCap.ScaleX = 5f;
            LeftCap.ScaleY = 18f;
            RightCap.AnimationChains = BackgroundAnimationChains;
            if (RightCap.Parent == null)
            {
                RightCap.X = 55f;
            }
            else
            {
                RightCap.RelativeX = 55f;
            }
            if (RightCap.Parent == null)
            {
                RightCap.Z = 0.1f;
            }
            else
            {
                RightCap.RelativeZ = 0.1f;
            }
            RightCap.CurrentChainName = "RightCap";
            RightCap.ScaleX = 5f;
            RightCap.ScaleY = 18f;
            MiddleBar.AnimationChains = BackgroundAnimationChains;
            if (MiddleBar.Parent == null)
            {
                MiddleBar.Z = 0.1f;
            }
            else
            {
                MiddleBar.RelativeZ = 0.1f;
            }
            MiddleBar.CurrentChainName = "CenterBackgroundBoss";
            MiddleBar.ScaleX = 50f;
            MiddleBar.ScaleY = 18f;
            HealthBar.AnimationChains = BackgroundAnimationChains;
            if (HealthBar.Parent == null)
            {
                HealthBar.X = 0f;
            }
            else
            {
                HealthBar.RelativeX = 0f;
            }
            if (HealthBar.Parent == null)
            {
                HealthBar.Z = 0.2f;
            }
            else
            {
                HealthBar.RelativeZ = 0.2f;
            }
            HealthBar.CurrentChainName = "HealthBarWhite";
            HealthBar.ScaleX = 50f;
            HealthBar.ScaleY = 10f;
            NoraMiniPortrait.AnimationChains = BackgroundAnimationChains;
            if (NoraMiniPortrait.Parent == null)
            {
                NoraMiniPortrait.X = -75f;
            }
            else
            {
                NoraMiniPortrait.RelativeX = -75f;
            }
            if (NoraMiniPortrait.Parent == null)
            {
                NoraMiniPortrait.Y = 1f;
            }
            else
            {
                NoraMiniPortrait.RelativeY = 1f;
            }
            if (NoraMiniPortrait.Parent == null)
            {
                NoraMiniPortrait.Z = 0.2f;
            }
            else
            {
                NoraMiniPortrait.RelativeZ = 0.2f;
            }
            NoraMiniPortrait.CurrentChainName = "NoraMiniPortrait";
            NoraMiniPortrait.ScaleX = 28f;
            NoraMiniPortrait.ScaleY = 38f;

            HealthBarX = 0;
            HealthBarScaleX = 50;
            HealthBarCurrentChainName = "HealthBarWhite";
        }

        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.LeftCap);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.RightCap);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.MiddleBar);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.HealthBar);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.NoraMiniPortrait);
        }
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
			ContentManagerName = contentManagerName;
            
            #region Load Loaded Screen Content if it's the right one (and global is not loading)
            bool contentManagerIsUnloaded = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                //We add this before actually loading it so that good-practice
                //recursive loading doesn't stack overflow.
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BossCreepHealthBarStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
			
                if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creephealthandbuffs/backgroundanimationchains.achx", ContentManagerName))
                {
                    contentManagerIsUnloaded = true;
                }
                BackgroundAnimationChains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/creephealthandbuffs/backgroundanimationchains.achx", ContentManagerName);
            }
			
            if (contentManagerIsUnloaded && contentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BossCreepHealthBarStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
            #endregion

            
			CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent ()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                if (BackgroundAnimationChains != null) BackgroundAnimationChains = null;
            }

            
        }
        private static VariableState mLoadingState = VariableState.Uninitialized;
        public static VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }

		public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case VariableState.Full:
                    if (HealthBar.Parent != null)
                    {
                        HealthBar.RelativeXVelocity = (0 - HealthBar.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        HealthBar.XVelocity = (0 - HealthBar.X) / (float)secondsToTake;
                    }
                    HealthBar.ScaleXVelocity = (230 - HealthBar.ScaleX) / (float)secondsToTake;
					break;
				case VariableState.Empty:
                    if (HealthBar.Parent != null)
                    {
                        HealthBar.RelativeXVelocity = (-230 - HealthBar.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        HealthBar.XVelocity = (-230 - HealthBar.X) / (float)secondsToTake;
                    }
                    HealthBar.ScaleXVelocity = (0 - HealthBar.ScaleX) / (float)secondsToTake;
					break;
			}

			DelegateInstruction<VariableState> instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}

		/// <summary>
		/// Sets all velocities for all variables participating in state interpolation to 0.
		/// </summary>
		/// <param name="stateToStop">The state which is being interpolated toward.</param>
		public void StopStateInterpolation(VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case VariableState.Full:
                    if (HealthBar.Parent != null)
                    {
                        HealthBar.RelativeXVelocity = 0;
                    }
                    else
                    {
                        HealthBar.XVelocity = 0;
                    }
                    HealthBar.ScaleXVelocity = 0;
					break;
				case VariableState.Empty:
                    if (HealthBar.Parent != null)
                    {
                        HealthBar.RelativeXVelocity = 0;
                    }
                    else
                    {
                        HealthBar.XVelocity = 0;
                    }
                    HealthBar.ScaleXVelocity = 0;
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

			bool setHealthBarRelativeX = true;
			float HealthBarRelativeXFirstValue = 0;
			float HealthBarRelativeXSecondValue = 0;

			bool setHealthBarScaleX = true;
			float HealthBarScaleXFirstValue = 0;
			float HealthBarScaleXSecondValue = 0;

			switch(firstState)
			{
				case VariableState.Full:
					HealthBarRelativeXFirstValue = 0;
					HealthBarScaleXFirstValue = 230;
					break;
				case VariableState.Empty:
					HealthBarRelativeXFirstValue = -230;
					HealthBarScaleXFirstValue = 0;
					break;
			}
			switch(secondState)
			{
				case VariableState.Full:
					HealthBarRelativeXSecondValue = 0;
					HealthBarScaleXSecondValue = 230;
					break;
				case VariableState.Empty:
					HealthBarRelativeXSecondValue = -230;
					HealthBarScaleXSecondValue = 0;
					break;
			}

			if (setHealthBarRelativeX)
			{
                if (HealthBar.Parent != null)
                {
                    HealthBar.RelativeX = HealthBarRelativeXFirstValue * (1 - interpolationValue) + HealthBarRelativeXSecondValue * interpolationValue;
                }
                else
                {
                    HealthBarX = HealthBarRelativeXFirstValue * (1 - interpolationValue) + HealthBarRelativeXSecondValue * interpolationValue;
                }
            }
			if (setHealthBarScaleX)
			{
				HealthBarScaleX = HealthBarScaleXFirstValue * (1 - interpolationValue) + HealthBarScaleXSecondValue * interpolationValue;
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
				case VariableState.Full:
					break;
				case VariableState.Empty:
					break;
			}

		}

        [System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case "BackgroundAnimationChains":
					return BackgroundAnimationChains;
			}
			return null;
		}
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case "BackgroundAnimationChains":
					return BackgroundAnimationChains;
			}
			return null;
		}
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case "BackgroundAnimationChains":
					return BackgroundAnimationChains;
			}
			return null;
		}
		public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(LeftCap);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(RightCap);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(MiddleBar);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(HealthBar);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(NoraMiniPortrait);
		}

        public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(LeftCap);
			}
			FlatRedBall.SpriteManager.AddToLayer(LeftCap, layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(RightCap);
			}
			FlatRedBall.SpriteManager.AddToLayer(RightCap, layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(MiddleBar);
			}
			FlatRedBall.SpriteManager.AddToLayer(MiddleBar, layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(HealthBar);
			}
			FlatRedBall.SpriteManager.AddToLayer(HealthBar, layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(NoraMiniPortrait);
			}
			FlatRedBall.SpriteManager.AddToLayer(NoraMiniPortrait, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
        }
	}
}
