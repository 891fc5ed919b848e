#region Using Statements
using System;
using System.Collections.Generic;
using System.Reflection;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FlatRedBall.Graphics.Animation;

using MathHelper = Microsoft.Xna.Framework.MathHelper;

using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Audio;
using FlatRedBall.IO;
using Cursor = FlatRedBall.Gui.Cursor;
using FlatRedBall.IO.Csv;
using FlatRedBall.Debugging;
#endregion

#if FRB_MDX
using System.Drawing;
using Microsoft.DirectX.Direct3D;
#endif


namespace NewBaron.Entities.RoomFilling
{
	public class ColorPreviewBar : PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        public enum ColorCategory
        {
            Uninitialized = 0,
            Unknown = 1,
            Black = 2,
            Blue = 3,
            White = 4,
            Green = 5,
            Red = 6
        }

        public enum UsageCategory
        {
            Uninitialized = 0,
            Unknown = 1,
            ColorPreview = 2,
            ResearchBar = 3
        }

        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Empty = 2,
            Full = 3
        }

		#region Fields
        protected int mCurrentState;
        protected int mCurrentColorCategoryState;
        protected int mCurrentUsageCategoryState;
        protected static FlatRedBall.Scene SceneFile;

        private FlatRedBall.Sprite BarBGSprite;
        private NewBaron.Entities.GeneralGui.ColorIcon ColorIconInstance;
        private FlatRedBall.Sprite mFillSprite;

        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
        protected bool mIsPaused;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();
        private static VariableState mLoadingState = VariableState.Uninitialized;
		#endregion

		#region Properties
        public float Ratio
        {
            set
            {
                InterpolateBetween(VariableState.Empty, VariableState.Full, value);
            }
        }

        public VariableState CurrentState
        {
            get
            {
                if (Enum.IsDefined(typeof(VariableState), mCurrentState))
                    return (VariableState)mCurrentState;
                else
                    return VariableState.Unknown;
            }
            set
            {
                mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case VariableState.Empty:
                        if (FillSprite.Parent == null)
                        {
                            FillSpriteX = -62f;
                        }
                        else
                        {
                            FillSprite.RelativeX = -62f;
                        }
                        FillSpriteRightTexturePixel = 916f;
                        break;
                    case VariableState.Full:
                        if (FillSprite.Parent == null)
                        {
                            FillSpriteX = -22f;
                        }
                        else
                        {
                            FillSprite.RelativeX = -22f;
                        }
                        FillSpriteRightTexturePixel = 956f;
                        break;
                }
            }
        }
        
        public ColorCategory CurrentColorCategoryState
        {
            get
            {
                if (Enum.IsDefined(typeof(ColorCategory), mCurrentColorCategoryState))
                    return (ColorCategory)mCurrentColorCategoryState;
                else
                    return ColorCategory.Unknown;
            }
            set
            {
                mCurrentColorCategoryState = (int)value;
                switch(CurrentColorCategoryState)
                {
                    case ColorCategory.Black:
                        this.ColorIconInstanceCurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                        this.FillSpriteTopTexturePixel = 1819f;
                        this.FillSpriteBottomTexturePixel = 1831f;
                        break;
                    case ColorCategory.Blue:
                        this.ColorIconInstanceCurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                        this.FillSpriteTopTexturePixel = 1831f;
                        this.FillSpriteBottomTexturePixel = 1843f;
                        break;
                    case ColorCategory.White:
                        this.ColorIconInstanceCurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                        this.FillSpriteTopTexturePixel = 1807f;
                        this.FillSpriteBottomTexturePixel = 1819f;
                        break;
                    case ColorCategory.Green:
                        this.ColorIconInstanceCurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                        this.FillSpriteTopTexturePixel = 1843f;
                        this.FillSpriteBottomTexturePixel = 1855f;
                        break;
                    case ColorCategory.Red:
                        this.ColorIconInstanceCurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                        this.FillSpriteTopTexturePixel = 1855f;
                        this.FillSpriteBottomTexturePixel = 1867f;
                        break;
                }
            }
        }
        
        public UsageCategory CurrentUsageCategoryState
        {
            get
            {
                if (Enum.IsDefined(typeof(UsageCategory), mCurrentUsageCategoryState))
                    return (UsageCategory)mCurrentUsageCategoryState;
                else
                    return UsageCategory.Unknown;
            }
            set
            {
                mCurrentUsageCategoryState = (int)value;
                switch(CurrentUsageCategoryState)
                {
                    case UsageCategory.ColorPreview:
                        this.ColorIconVisible = true;
                        break;
                    case UsageCategory.ResearchBar:
                        this.CurrentColorCategoryState = ColorCategory.White;
                        this.ColorIconVisible = false;
                        break;
                }
            }
        }

        public Sprite FillSprite
        {
            get
            {
                return mFillSprite;
            }
            private set
            {
                mFillSprite = value;
            }
        }
        
        public float FillSpriteX
        {
            get
            {
                if (FillSprite.Parent == null)
                {
                    return FillSprite.X;
                }
                else
                {
                    return FillSprite.RelativeX;
                }
            }
            set
            {
                if (FillSprite.Parent == null)
                {
                    FillSprite.X = value;
                }
                else
                {
                    FillSprite.RelativeX = value;
                }
            }
        }
        
        public NewBaron.Entities.GeneralGui.ColorIcon.VariableState ColorIconInstanceCurrentState
        {
            get
            {
                return ColorIconInstance.CurrentState;
            }
            set
            {
                ColorIconInstance.CurrentState = value;
            }
        }
        
        public bool ColorIconVisible
        {
            get
            {
                return ColorIconInstance.Visible;
            }
            set
            {
                ColorIconInstance.Visible = value;
            }
        }
        
        public float FillSpriteRightTexturePixel
        {
            get
            {
                return FillSprite.RightTexturePixel;
            }
            set
            {
                FillSprite.RightTexturePixel = value;
            }
        }
        
        public float FillSpriteTopTexturePixel
        {
            get
            {
                return FillSprite.TopTexturePixel;
            }
            set
            {
                FillSprite.TopTexturePixel = value;
            }
        }
        
        public float FillSpriteBottomTexturePixel
        {
            get
            {
                return FillSprite.BottomTexturePixel;
            }
            set
            {
                FillSprite.BottomTexturePixel = value;
            }
        }

        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;
        public virtual bool Visible
        {
            get { return mVisible; }
            set
            {
                if (BeforeVisibleSet != null) BeforeVisibleSet(this, null);
                mVisible = value;
                if (AfterVisibleSet != null) AfterVisibleSet(this, null);
            }
        }
        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }
        #endregion
        
        #region Methods
        public float GetBarRightSide()
        {
            FillSprite.ForceUpdateDependencies();
            return FillSprite.X + FillSprite.ScaleX; 
        }
        
        #region CustomInitialize Method
        private void CustomInitialize()
		{
		}
        #endregion
        
        #region CustomActivity Method
        private void CustomActivity()
		{
		}
        #endregion
        
        #region CustomDestroy Method
        private void CustomDestroy()
		{
		}
        #endregion
        
        #region CustomLoadStaticContent Method
        private static void CustomLoadStaticContent(string contentManagerName)
		{
		}
        #endregion
        
        protected bool mVisible = true;

        /// <summary>
        /// Constructor for ColorPreviewBar. This must call InitializeEntity.
        /// </summary>
        public ColorPreviewBar() : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public ColorPreviewBar(string contentManagerName) : this(contentManagerName, true)
        {
        }

        public ColorPreviewBar(string contentManagerName, bool addToManagers)
		{
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            this.InitializeEntity(addToManagers);
		}

        /// <summary>
        /// Virtual function that loads all non-static objects in the entity.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {

            LoadStaticContent(ContentManagerName);

            BarBGSprite = SceneFile.Sprites.FindByName("barbg1").Clone();
            ColorIconInstance = new NewBaron.Entities.GeneralGui.ColorIcon(ContentManagerName, false);
            ColorIconInstance.Name = "ColorIconInstance";
            mFillSprite = SceneFile.Sprites.FindByName("bar021").Clone();


        
        
            this.PostInitialize();
            if (addToManagers)
            {
                this.AddToManagers(null);
            }
        }

        /// <summary>
        /// Used when the object is being reused (generally for pooling). This method may, for example, set up
        /// AI, attach the object to the Camera, and so on - any logic that needs to be done to "restart" the
        /// object should be in ReAddToManagers.
        /// </summary>
        /// <param name="layerToAddTo">The layer to add managed objects to. If this is attached to a Camera,
        /// then setting this to the Camera's layer will cause it to move along with the Camera and be
        /// only visible by that camera.</param>
        public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);

            FlatRedBall.SpriteManager.AddToLayer(BarBGSprite, LayerProvidedByContainer);
            ColorIconInstance.ReAddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(mFillSprite, LayerProvidedByContainer);

        }

        /// <summary>
        /// Adds the current object to the SpriteManager for management, allowing it to become 
        /// visible and have collision performed on it (if it has collision).
        /// The layerToAddTo determines how the object is rendered - objects on higher layers are
        /// displayed above those on lower layers. Passing a null layerToAddTo value will add it to no
        /// layer - this effectively hides the object, although it can still have collision and be
        /// updated.
        /// This method should not be called manually (unless when managing this within another entity);
        /// it is called automatically when creating the object.
        /// </summary>
        /// <param name="layerToAddTo">The layer to add managed objects to. If this is attached to a Camera,
        /// then setting this to the Camera's layer will cause it to move along with the Camera and be
        /// only visible by that camera.</param>
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(BarBGSprite, LayerProvidedByContainer);
            ColorIconInstance.AddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(mFillSprite, LayerProvidedByContainer);




            this.AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
		}

        /// <summary>
        /// Performs per-frame activity for the object and its contained objects (packaged entities)
        /// that are created both in code and in the FlatRedBall Entity Editor. This includes
        /// Activity calls on FlatRedBall.Math.Entity types, which will perform that type's
        /// internal logic (such as controlling movement in its MovementEntity types).
        /// </summary>
        public virtual void Activity ()
		{
            ColorIconInstance.Activity();

            this.CustomActivity();
            
		}

        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);




            if (BarBGSprite != null)
                FlatRedBall.SpriteManager.RemoveSprite(BarBGSprite);
            if (ColorIconInstance != null)
            {
                ColorIconInstance.Destroy();
                ColorIconInstance.Detach();
            }

            if (FillSprite != null)
                FlatRedBall.SpriteManager.RemoveSprite(FillSprite);



            this.CustomDestroy();
        }
        
        public virtual void PostInitialize ()
		{
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (BarBGSprite.Parent == null)
			{
			    BarBGSprite.CopyAbsoluteToRelative();
			    BarBGSprite.AttachTo(this, false);
			}
            if (BarBGSprite.Parent == null)
            {
                BarBGSprite.Z = 0.1f;
            }
            else
            {
                BarBGSprite.RelativeZ = 0.1f;
            }
			if (ColorIconInstance.Parent == null)
			{
			    ColorIconInstance.CopyAbsoluteToRelative();
			    ColorIconInstance.AttachTo(this, false);
			}
            if (ColorIconInstance.Parent == null)
            {
                ColorIconInstance.X = -79f;
            }
            else
            {
                ColorIconInstance.RelativeX = -79f;
            }
            if (ColorIconInstance.Parent == null)
            {
                ColorIconInstance.Y = 0f;
            }
            else
            {
                ColorIconInstance.RelativeY = 0f;
            }
            if (ColorIconInstance.Parent == null)
            {
                ColorIconInstance.Z = 0.1f;
            }
            else
            {
                ColorIconInstance.RelativeZ = 0.1f;
            }
			if (mFillSprite.Parent == null)
			{
			    mFillSprite.CopyAbsoluteToRelative();
			    mFillSprite.AttachTo(this, false);
			}
            if (FillSprite.Parent == null)
            {
                FillSprite.X = -22f;
            }
            else
            {
                FillSprite.RelativeX = -22f;
            }
            if (FillSprite.Parent == null)
            {
                FillSprite.Y = 0f;
            }
            else
            {
                FillSprite.RelativeY = 0f;
            }
            if (FillSprite.Parent == null)
            {
                FillSprite.Z = 1f;
            }
            else
            {
                FillSprite.RelativeZ = 1f;
            }
            FillSprite.ScaleY = 16f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            AssignCustomVariables(false);
		}

        public virtual void RemoveFromManagers ()
		{
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (BarBGSprite != null)
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(BarBGSprite);
            ColorIconInstance.RemoveFromManagers();
            if (FillSprite != null)
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(FillSprite);
		}
        
        public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
            if (callOnContainedElements)
            {
                ColorIconInstance.AssignCustomVariables(true);
            }
			if (BarBGSprite.Parent == null)
			{
			    BarBGSprite.Z = 0.1f;
			}
			else
			{
			    BarBGSprite.RelativeZ = 0.1f;
			}
			if (ColorIconInstance.Parent == null)
			{
			    ColorIconInstance.X = -79f;
			}
			else
			{
			    ColorIconInstance.RelativeX = -79f;
			}
			if (ColorIconInstance.Parent == null)
			{
			    ColorIconInstance.Y = 0f;
			}
			else
			{
			    ColorIconInstance.RelativeY = 0f;
			}
			if (ColorIconInstance.Parent == null)
			{
			    ColorIconInstance.Z = 0.1f;
			}
			else
			{
			    ColorIconInstance.RelativeZ = 0.1f;
			}
			if (mFillSprite.Parent == null)
			{
			    mFillSprite.X = -22f;
			}
			else
			{
			    mFillSprite.RelativeX = -22f;
			}
			if (mFillSprite.Parent == null)
			{
			    mFillSprite.Y = 0f;
			}
			else
			{
			    mFillSprite.RelativeY = 0f;
			}
			if (mFillSprite.Parent == null)
			{
			    mFillSprite.Z = 1f;
			}
			else
			{
			    mFillSprite.RelativeZ = 1f;
			}
			mFillSprite.ScaleY = 16f;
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
                RelativeZ = -40;
            }
            else
            {
                RelativeZ = 0f;
            }
			FillSpriteX = -22f;
            CurrentColorCategoryState = ColorCategory.Blue;
			ColorIconInstanceCurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
			ColorIconVisible = false;
		}

        public virtual void ConvertToManuallyUpdated ()
		{
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BarBGSprite);
            ColorIconInstance.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(FillSprite);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
               throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ColorPreviewBarStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }

			    SceneFile = FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/roomfilling/colorpreviewbar/scenefile.scnx", ContentManagerName);

            }



            NewBaron.Entities.GeneralGui.ColorIcon.LoadStaticContent(contentManagerName);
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

        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case VariableState.Empty:
                {
                    if (FillSprite.Parent != null)
                    {
                        FillSprite.RelativeXVelocity = (-62f - FillSprite.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        FillSprite.XVelocity = (-62f - FillSprite.X) / (float)secondsToTake;
                    }
                    break;
                }
                case VariableState.Full:
                {
                    if (FillSprite.Parent != null)
                    {
                        FillSprite.RelativeXVelocity = (-22f - FillSprite.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        FillSprite.XVelocity = (-22f - FillSprite.X) / (float)secondsToTake;
                    }
                    break;
                }
            }


            FlatRedBall.Instructions.DelegateInstruction<VariableState> instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        
        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case VariableState.Empty:
                {
                    if (FillSprite.Parent != null)
                    {
                        FillSprite.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        FillSprite.XVelocity = 0f;
                    }
                    break;
                }
                case VariableState.Full:
                {
                    if (FillSprite.Parent != null)
                    {
                        FillSprite.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        FillSprite.XVelocity = 0f;
                    }
                    break;
                }
            }


            CurrentState = stateToStop;
        }
        
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            #region State Interpolate To
                    bool setFillSpriteXFirstValue = true;
            float fillSpriteXFirstValue= 0;
            float fillSpriteXSecondValue= 0;
            bool setFillSpriteRightTexturePixelFirstValue = true;
            float fillSpriteRightTexturePixelFirstValue= 0;
            float fillSpriteRightTexturePixelSecondValue= 0;
            switch(firstState)
            {
                case VariableState.Empty:
                {
                    fillSpriteXFirstValue = -62f;
                    fillSpriteRightTexturePixelFirstValue = 916f;
                    break;
                }
                case VariableState.Full:
                {
                    fillSpriteXFirstValue = -22f;
                    fillSpriteRightTexturePixelFirstValue = 956f;
                    break;
                }
            }

            switch(secondState)
            {
                case VariableState.Empty:
                {
                    fillSpriteXSecondValue = -62f;
                    fillSpriteRightTexturePixelSecondValue = 916f;
                    break;
                }
                case VariableState.Full:
                {
                    fillSpriteXSecondValue = -22f;
                    fillSpriteRightTexturePixelSecondValue = 956f;
                    break;
                }
            }


            if (setFillSpriteXFirstValue)
            {
                if (FillSprite.Parent != null)
                {
                    FillSprite.RelativeX = fillSpriteXFirstValue * (1 - interpolationValue) + fillSpriteXSecondValue * interpolationValue;
                }
                else
                {
                    FillSpriteX = fillSpriteXFirstValue * (1 - interpolationValue) + fillSpriteXSecondValue * interpolationValue;
                }
            }
            if (setFillSpriteRightTexturePixelFirstValue)
            {
                FillSpriteRightTexturePixel = fillSpriteRightTexturePixelFirstValue * (1 - interpolationValue) + fillSpriteRightTexturePixelSecondValue * interpolationValue;
            }
            #endregion

            if (interpolationValue < 1)
                mCurrentState = (int)firstState;
            else
                mCurrentState = (int)secondState;
        }
        
        public FlatRedBall.Instructions.Instruction InterpolateToState (ColorCategory stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case ColorCategory.Black:
                {
                    ColorIconInstance.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black, secondsToTake);
                    break;
                }
                case ColorCategory.Blue:
                {
                    ColorIconInstance.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue, secondsToTake);
                    break;
                }
                case ColorCategory.White:
                {
                    ColorIconInstance.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White, secondsToTake);
                    break;
                }
                case ColorCategory.Green:
                {
                    ColorIconInstance.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green, secondsToTake);
                    break;
                }
                case ColorCategory.Red:
                {
                    ColorIconInstance.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red, secondsToTake);
                    break;
                }
            }


            FlatRedBall.Instructions.DelegateInstruction<ColorCategory> instruction = new FlatRedBall.Instructions.DelegateInstruction<ColorCategory>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        
        public void StopStateInterpolation (ColorCategory stateToStop)
        {
            switch(stateToStop)
            {
                case ColorCategory.Black:
                {
                    break;
                }
                case ColorCategory.Blue:
                {
                    break;
                }
                case ColorCategory.White:
                {
                    break;
                }
                case ColorCategory.Green:
                {
                    break;
                }
                case ColorCategory.Red:
                {
                    break;
                }
            }


            CurrentColorCategoryState = stateToStop;
        }
        
        public void InterpolateBetween (ColorCategory firstState, ColorCategory secondState, float interpolationValue)
        {
            #region State Interpolate To
                    bool setColorIconInstanceEnumValue = true;
NewBaron.Entities.GeneralGui.ColorIcon.VariableState ColorIconInstanceEnumFirstValue= NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
NewBaron.Entities.GeneralGui.ColorIcon.VariableState ColorIconInstanceEnumSecondValue= NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
bool FillSpriteTopTexturePixelFirstValueSet = true;
float FillSpriteTopTexturePixelFirstValue= 0;
float FillSpriteTopTexturePixelSecondValue= 0;
bool FillSpriteBottomTexturePixelFirstValueSet = true;
float FillSpriteBottomTexturePixelFirstValue= 0;
float FillSpriteBottomTexturePixelSecondValue= 0;
            switch(firstState)
            {
                case ColorCategory.Black:
                {
                    ColorIconInstanceEnumFirstValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    FillSpriteTopTexturePixelFirstValue = 1819f;
                    FillSpriteBottomTexturePixelFirstValue = 1831f;
                    break;
                }
                case ColorCategory.Blue:
                {
                    ColorIconInstanceEnumFirstValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    FillSpriteTopTexturePixelFirstValue = 1831f;
                    FillSpriteBottomTexturePixelFirstValue = 1843f;
                    break;
                }
                case ColorCategory.White:
                {
                    ColorIconInstanceEnumFirstValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    FillSpriteTopTexturePixelFirstValue = 1807f;
                    FillSpriteBottomTexturePixelFirstValue = 1819f;
                    break;
                }
                case ColorCategory.Green:
                {
                    ColorIconInstanceEnumFirstValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    FillSpriteTopTexturePixelFirstValue = 1843f;
                    FillSpriteBottomTexturePixelFirstValue = 1855f;
                    break;
                }
                case ColorCategory.Red:
                {
                    ColorIconInstanceEnumFirstValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    FillSpriteTopTexturePixelFirstValue = 1855f;
                    FillSpriteBottomTexturePixelFirstValue = 1867f;
                    break;
                }
            }

            switch(secondState)
            {
                case ColorCategory.Black:
                {
                    ColorIconInstanceEnumSecondValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    FillSpriteTopTexturePixelSecondValue = 1819f;
                    FillSpriteBottomTexturePixelSecondValue = 1831f;
                    break;
                }
                case ColorCategory.Blue:
                {
                    ColorIconInstanceEnumSecondValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    FillSpriteTopTexturePixelSecondValue = 1831f;
                    FillSpriteBottomTexturePixelSecondValue = 1843f;
                    break;
                }
                case ColorCategory.White:
                {
                    ColorIconInstanceEnumSecondValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    FillSpriteTopTexturePixelSecondValue = 1807f;
                    FillSpriteBottomTexturePixelSecondValue = 1819f;
                    break;
                }
                case ColorCategory.Green:
                {
                    ColorIconInstanceEnumSecondValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    FillSpriteTopTexturePixelSecondValue = 1843f;
                    FillSpriteBottomTexturePixelSecondValue = 1855f;
                    break;
                }
                case ColorCategory.Red:
                {
                    ColorIconInstanceEnumSecondValue = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    FillSpriteTopTexturePixelSecondValue = 1855f;
                    FillSpriteBottomTexturePixelSecondValue = 1867f;
                    break;
                }
            }


            if (setColorIconInstanceEnumValue)
            {
                ColorIconInstance.InterpolateBetween(ColorIconInstanceEnumFirstValue, ColorIconInstanceEnumSecondValue, interpolationValue);
            }
            if (FillSpriteTopTexturePixelFirstValueSet)
            {
                FillSpriteTopTexturePixel = FillSpriteTopTexturePixelFirstValue * (1 - interpolationValue) + FillSpriteTopTexturePixelSecondValue * interpolationValue;
            }
            if (FillSpriteBottomTexturePixelFirstValueSet)
            {
                FillSpriteBottomTexturePixel = FillSpriteBottomTexturePixelFirstValue * (1 - interpolationValue) + FillSpriteBottomTexturePixelSecondValue * interpolationValue;
            }
            #endregion

            if (interpolationValue < 1)
                mCurrentColorCategoryState = (int)firstState;
            else
                mCurrentColorCategoryState = (int)secondState;
        }
        
        public FlatRedBall.Instructions.Instruction InterpolateToState (UsageCategory stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case UsageCategory.ColorPreview:
                {
                    break;
                }
                case UsageCategory.ResearchBar:
                {
                    break;
                }
            }


            FlatRedBall.Instructions.DelegateInstruction<UsageCategory> instruction = new FlatRedBall.Instructions.DelegateInstruction<UsageCategory>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        
        public void StopStateInterpolation (UsageCategory stateToStop)
        {
            switch(stateToStop)
            {
                case UsageCategory.ColorPreview:
                {
                    break;
                }
                case UsageCategory.ResearchBar:
                {
                    break;
                }
            }


            CurrentUsageCategoryState = stateToStop;
        }
        
        public void InterpolateBetween (UsageCategory firstState, UsageCategory secondState, float interpolationValue)
        {
            #region State Interpolate To
switch(firstState)
            {
                case UsageCategory.ColorPreview:
                {
                    if (interpolationValue < 1)
                    {
                        ColorIconVisible = true;
                    }
                    break;
                }
                case UsageCategory.ResearchBar:
                {
                    if (interpolationValue < 1)
                    {
                        ColorIconVisible = false;
                    }
                    break;
                }
            }

            switch(secondState)
            {
                case UsageCategory.ColorPreview:
                {
                    if (interpolationValue >= 1)
                    {
                        ColorIconVisible = true;
                    }
                    break;
                }
                case UsageCategory.ResearchBar:
                {
                    if (interpolationValue >= 1)
                    {
                        ColorIconVisible = false;
                    }
                    break;
                }
            }
            #endregion

            if (interpolationValue < 1)
                mCurrentUsageCategoryState = (int)firstState;
            else
                mCurrentUsageCategoryState = (int)secondState;
        }
        
        public static void PreloadStateContent (VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case VariableState.Empty:
                {
                    break;
                }
                case VariableState.Full:
                {
                    break;
                }
            }
        }

        public static void PreloadStateContent (ColorCategory state, string contentManagerName)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case ColorCategory.Black:
                {
                    break;
                }
                case ColorCategory.Blue:
                {
                    break;
                }
                case ColorCategory.White:
                {
                    break;
                }
                case ColorCategory.Green:
                {
                    break;
                }
                case ColorCategory.Red:
                {
                    break;
                }
            }
        }

        public static void PreloadStateContent (UsageCategory state, string contentManagerName)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case UsageCategory.ColorPreview:
                {
                    break;
                }
                case UsageCategory.ResearchBar:
                {
                    break;
                }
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

        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }
        
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BarBGSprite);
            ColorIconInstance.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(FillSprite);
        }

        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
 		         LayerProvidedByContainer.Remove(BarBGSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(BarBGSprite, layerToMoveTo);
            ColorIconInstance.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
 		         LayerProvidedByContainer.Remove(FillSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(FillSprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
        #endregion
    }
}
