#if !FRB_MDX && !ANDROID && !IOS && !WINDOWS_PHONE
#define XNA4
#define IOS
#define ANDROID
#endif
#define XNA4
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Audio;

namespace NewBaron.Entities.RoomFilling
{
	public partial class SmoothScrollingContainer : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IClickable
	{
		public static string ContentManagerName { get; set; }

		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Vertical3D = 2,
			Horizontal3D = 3,
			Vertical2D = 4,
			AllDirections2D = 5,
			Horizontal2D = 6
		}

		protected int mCurrentState = 0;
		protected static SoundEffect tick;

		private Circle DebugCircle;
		private AxisAlignedRectangle DraggableArea;
		private SoundEffectInstance TickInstance;
		private bool mScrollsHorizontally;
		public bool InvertX;
		public bool InvertY;
		public bool IsEncyclopediaUnitContainer;
		public int PlayClickSoundPosition;

		public event EventHandler BeforeVisibleSet;
		public event EventHandler AfterVisibleSet;

		protected Layer LayerProvidedByContainer = null;
		protected bool mIsPaused;

		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		private static List<string> LoadedContentManagers = new List<string>();
		private static VariableState mLoadingState = VariableState.Uninitialized;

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
				mCurrentState = (int)value;
				switch (CurrentState)
				{
					case VariableState.Uninitialized:
						break;
					case VariableState.Unknown:
						break;
					case VariableState.Vertical3D:
						HighEndFriction = 1.5f;
						LowEndFriction = 5f;
						ScaleX = 12f;
						ScaleY = 12f;
						ScrollsHorizontally = true;
						ScrollsVertically = true;
						SmoothingFrames = 3;
						MinX = -13f;
						MaxX = 13f;
						MinY = -13f;
						MaxY = 13f;
						SoftEdgeAmount = 3f;
						SpringCoefficient = 35f;
						break;
					case VariableState.Horizontal3D:
						HighEndFriction = 1.5f;
						LowEndFriction = 5f;
						ScaleX = 12f;
						ScaleY = 12f;
						ScrollsHorizontally = true;
						ScrollsVertically = false;
						SmoothingFrames = 3;
						MinX = -13f;
						MaxX = 13f;
						MinY = -13f;
						MaxY = 13f;
						SoftEdgeAmount = 3f;
						SpringCoefficient = 35f;
						break;
					case VariableState.Vertical2D:
						HighEndFriction = 1.5f;
						LowEndFriction = 75f;
						ScaleX = 200f;
						ScaleY = 200f;
						ScrollsHorizontally = false;
						ScrollsVertically = true;
						SmoothingFrames = 3;
						MinX = -250f;
						MaxX = 250f;
						MinY = -250f;
						MaxY = 250f;
						SoftEdgeAmount = 50f;
						SpringCoefficient = 35f;
						break;
					case VariableState.AllDirections2D:
						HighEndFriction = 1.5f;
						LowEndFriction = 75f;
						ScaleX = 200f;
						ScaleY = 200f;
						ScrollsHorizontally = true;
						ScrollsVertically = true;
						SmoothingFrames = 3;
						MinX = -250f;
						MaxX = 250f;
						MinY = -250f;
						MaxY = 250f;
						SoftEdgeAmount = 50f;
						SpringCoefficient = 35f;
						break;
					case VariableState.Horizontal2D:
						HighEndFriction = 1.5f;
						LowEndFriction = 75f;
						ScaleX = 200f;
						ScaleY = 200f;
						ScrollsHorizontally = true;
						ScrollsVertically = false;
						SmoothingFrames = 3;
						MinX = -250f;
						MaxX = 250f;
						MinY = -250f;
						MaxY = 250f;
						SoftEdgeAmount = 50f;
						SpringCoefficient = 35f;
						break;
				}
			}
		}

		public bool DraggableAreaVisible
		{
			get { return DraggableArea.Visible; }
			set { DraggableArea.Visible = value; }
		}

		public bool DebugCircleVisible
		{
			get { return DebugCircle.Visible; }
			set { DebugCircle.Visible = value; }
		}

		public virtual float ScaleX
		{
			get { return DraggableArea.ScaleX; }
			set { DraggableArea.ScaleX = value; }
		}

		public virtual float ScaleY
		{
			get { return DraggableArea.ScaleY; }
			set { DraggableArea.ScaleY = value; }
		}

		public virtual bool ScrollsHorizontally
		{
			get { return mScrollsHorizontally; }
			set { mScrollsHorizontally = value; }
		}

		public virtual bool ScrollsVertically
		{
			get { return mScrollsVertically; }
			set { mScrollsVertically = value; }
		}

		public float DraggableX
		{
			get
			{
				if (DraggableArea.Parent == null)
				{
					return DraggableArea.X;
				}
				else
				{
					return DraggableArea.RelativeX;
				}
			}
			set
			{
				if (DraggableArea.Parent == null)
				{
					DraggableArea.X = value;
				}
				else
				{
					DraggableArea.RelativeX = value;
				}
			}
		}

		public float DraggableY
		{
			get
			{
				if (DraggableArea.Parent == null)
				{
					return DraggableArea.Y;
				}
				else
				{
					return DraggableArea.RelativeY;
				}
			}
			set
			{
				if (DraggableArea.Parent == null)
				{
					DraggableArea.Y = value;
				}
				else
				{
					DraggableArea.RelativeY = value;
				}
			}
		}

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
				return Visible && (Parent == null || IgnoresParentVisibility || Parent is IVisible == false || (Parent as IVisible).AbsoluteVisible);
			}
		}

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

		public static VariableState LoadingState
		{
			get { return mLoadingState; }
			set { mLoadingState = value; }
		}

		public SmoothScrollingContainer()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

		public SmoothScrollingContainer(string contentManagerName)
			: this(contentManagerName, true)
		{
		}

		public SmoothScrollingContainer(string contentManagerName, bool addToManagers)
			: base()
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			TickInstance = tick.CreateInstance();
			DebugCircle = new Circle();
			DebugCircle.Name = "DebugCircle";
			DraggableArea = new AxisAlignedRectangle();
			DraggableArea.Name = "DraggableArea";

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void ReAddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			ShapeManager.AddToLayer(DebugCircle, LayerProvidedByContainer);
			ShapeManager.AddToLayer(DraggableArea, LayerProvidedByContainer);
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			ShapeManager.AddToLayer(DebugCircle, LayerProvidedByContainer);
			ShapeManager.AddToLayer(DraggableArea, LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

		public virtual void Activity()
		{
			mIsPaused = false;
			CustomActivity();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);

			if (DebugCircle != null)
			{
				ShapeManager.Remove(DebugCircle);
			}
			if (DraggableArea != null)
			{
				ShapeManager.Remove(DraggableArea);
			}

			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
			ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (DebugCircle.Parent == null)
			{
				DebugCircle.CopyAbsoluteToRelative();
				DebugCircle.AttachTo(this, false);
			}
			DebugCircle.Visible = false;
			if (DraggableArea.Parent == null)
			{
				DraggableArea.CopyAbsoluteToRelative();
				DraggableArea.AttachTo(this, false);
			}
			DraggableArea.Visible = false;
			if (DraggableArea.Parent == null)
			{
				DraggableArea.X = 0f;
			}
			else
			{
				DraggableArea.RelativeX = 0f;
			}
			if (DraggableArea.Parent == null)
			{
				DraggableArea.Y = 0f;
			}
			else
			{
				DraggableArea.RelativeY = 0f;
			}
			DraggableArea.ScaleX = 12f;
			DraggableArea.ScaleY = 15f;
			ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
			if (DebugCircle != null)
			{
				ShapeManager.RemoveOneWay(DebugCircle);
			}
			if (DraggableArea != null)
			{
				ShapeManager.RemoveOneWay(DraggableArea);
			}
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			DebugCircle.Visible = false;
			DraggableArea.Visible = false;
			if (DraggableArea.Parent == null)
			{
				DraggableArea.X = 0f;
			}
			else
			{
				DraggableArea.RelativeX = 0f;
			}
			if (DraggableArea.Parent == null)
			{
				DraggableArea.Y = 0f;
			}
			else
			{
				DraggableArea.RelativeY = 0f;
			}
			DraggableArea.ScaleX = 12f;
			DraggableArea.ScaleY = 15f;
			DraggableAreaVisible = false;
			DebugCircleVisible = false;
			HighEndFriction = 1.5f;
			LowEndFriction = 5f;
			ScaleX = 12f;
			ScaleY = 15f;
			ScrollsHorizontally = false;
			ScrollsVertically = true;
			SmoothingFrames = 3;
			MinX = -13f;
			MaxX = 13f;
			MinY = -13f;
			MaxY = 13f;
			SoftEdgeAmount = 3f;
			SpringCoefficient = 35f;
			DraggableX = 0f;
			DraggableY = 0f;
			IgnoreParentPosition = true;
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
			InvertX = false;
			InvertY = false;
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
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SmoothScrollingContainerStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				tick = FlatRedBallServices.Load<SoundEffect>("content/entities/roomfilling/smoothscrollingcontainer/tick", ContentManagerName);
			}
			CustomLoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
		}

		public Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
		{
			switch (stateToInterpolateTo)
			{
				case VariableState.Vertical3D:
				case VariableState.Horizontal3D:
					DraggableArea.ScaleXVelocity = (12f - DraggableArea.ScaleX) / (float)secondsToTake;
					DraggableArea.ScaleYVelocity = (12f - DraggableArea.ScaleY) / (float)secondsToTake;
					break;
				case VariableState.Vertical2D:
				case VariableState.AllDirections2D:
				case VariableState.Horizontal2D:
					DraggableArea.ScaleXVelocity = (200f - DraggableArea.ScaleX) / (float)secondsToTake;
					DraggableArea.ScaleYVelocity = (200f - DraggableArea.ScaleY) / (float)secondsToTake;
					break;
			}
			var instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}

		public void StopStateInterpolation(VariableState stateToStop)
		{
			switch (stateToStop)
			{
				case VariableState.Vertical3D:
				case VariableState.Horizontal3D:
				case VariableState.Vertical2D:
				case VariableState.AllDirections2D:
				case VariableState.Horizontal2D:
					DraggableArea.ScaleXVelocity = 0f;
					DraggableArea.ScaleYVelocity = 0f;
					break;
			}
			CurrentState = stateToStop;
		}

		public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
		{
			float highEndFrictionFirst = 0f;
			float highEndFrictionSecond = 0f;
			float lowEndFrictionFirst = 0f;
			float lowEndFrictionSecond = 0f;
			float scaleXFirst = 0f;
			float scaleXSecond = 0f;
			float scaleYFirst = 0f;
			float scaleYSecond = 0f;
			int smoothingFramesFirst = 0;
			int smoothingFramesSecond = 0;
			float minXFirst = 0f;
			float minXSecond = 0f;
			float maxXFirst = 0f;
			float maxXSecond = 0f;
			float minYFirst = 0f;
			float minYSecond = 0f;
			float maxYFirst = 0f;
			float maxYSecond = 0f;
			float softEdgeAmountFirst = 0f;
			float softEdgeAmountSecond = 0f;
			float springCoefficientFirst = 0f;
			float springCoefficientSecond = 0f;

			switch (firstState)
			{
				case VariableState.Vertical3D:
					highEndFrictionFirst = 1.5f;
					lowEndFrictionFirst = 5f;
					scaleXFirst = 12f;
					scaleYFirst = 12f;
					if (interpolationValue < 1f)
					{
						ScrollsHorizontally = true;
					}
					if (interpolationValue < 1f)
					{
						ScrollsVertically = true;
					}
					smoothingFramesFirst = 3;
					minXFirst = -13f;
					maxXFirst = 13f;
					minYFirst = -13f;
					maxYFirst = 13f;
					softEdgeAmountFirst = 3f;
					springCoefficientFirst = 35f;
					break;
				case VariableState.Horizontal3D:
					highEndFrictionFirst = 1.5f;
					lowEndFrictionFirst = 5f;
					scaleXFirst = 12f;
					scaleYFirst = 12f;
					if (interpolationValue < 1f)
					{
						ScrollsHorizontally = true;
					}
					if (interpolationValue < 1f)
					{
						ScrollsVertically = false;
					}
					smoothingFramesFirst = 3;
					minXFirst = -13f;
					maxXFirst = 13f;
					minYFirst = -13f;
					maxYFirst = 13f;
					softEdgeAmountFirst = 3f;
					springCoefficientFirst = 35f;
					break;
				case VariableState.Vertical2D:
					highEndFrictionFirst = 1.5f;
					lowEndFrictionFirst = 75f;
					scaleXFirst = 200f;
					scaleYFirst = 200f;
					if (interpolationValue < 1f)
					{
						ScrollsHorizontally = false;
					}
					if (interpolationValue < 1f)
					{
						ScrollsVertically = true;
					}
					smoothingFramesFirst = 3;
					minXFirst = -250f;
					maxXFirst = 250f;
					minYFirst = -250f;
					maxYFirst = 250f;
					softEdgeAmountFirst = 50f;
					springCoefficientFirst = 35f;
					break;
				case VariableState.AllDirections2D:
					highEndFrictionFirst = 1.5f;
					lowEndFrictionFirst = 75f;
					scaleXFirst = 200f;
					scaleYFirst = 200f;
					if (interpolationValue < 1f)
					{
						ScrollsHorizontally = true;
					}
					if (interpolationValue < 1f)
					{
						ScrollsVertically = true;
					}
					smoothingFramesFirst = 3;
					minXFirst = -250f;
					maxXFirst = 250f;
					minYFirst = -250f;
					maxYFirst = 250f;
					softEdgeAmountFirst = 50f;
					springCoefficientFirst = 35f;
					break;
				case VariableState.Horizontal2D:
					highEndFrictionFirst = 1.5f;
					lowEndFrictionFirst = 75f;
					scaleXFirst = 200f;
					scaleYFirst = 200f;
					if (interpolationValue < 1f)
					{
						ScrollsHorizontally = true;
					}
					if (interpolationValue < 1f)
					{
						ScrollsVertically = false;
					}
					smoothingFramesFirst = 3;
					minXFirst = -250f;
					maxXFirst = 250f;
					minYFirst = -250f;
					maxYFirst = 250f;
					softEdgeAmountFirst = 50f;
					springCoefficientFirst = 35f;
					break;
			}

			switch (secondState)
			{
				case VariableState.Vertical3D:
					highEndFrictionSecond = 1.5f;
					lowEndFrictionSecond = 5f;
					scaleXSecond = 12f;
					scaleYSecond = 12f;
					if (interpolationValue >= 1f)
					{
						ScrollsHorizontally = true;
					}
					if (interpolationValue >= 1f)
					{
						ScrollsVertically = true;
					}
					smoothingFramesSecond = 3;
					minXSecond = -13f;
					maxXSecond = 13f;
					minYSecond = -13f;
					maxYSecond = 13f;
					softEdgeAmountSecond = 3f;
					springCoefficientSecond = 35f;
					break;
				case VariableState.Horizontal3D:
					highEndFrictionSecond = 1.5f;
					lowEndFrictionSecond = 5f;
					scaleXSecond = 12f;
					scaleYSecond = 12f;
					if (interpolationValue >= 1f)
					{
						ScrollsHorizontally = true;
					}
					if (interpolationValue >= 1f)
					{
						ScrollsVertically = false;
					}
					smoothingFramesSecond = 3;
					minXSecond = -13f;
					maxXSecond = 13f;
					minYSecond = -13f;
					maxYSecond = 13f;
					softEdgeAmountSecond = 3f;
					springCoefficientSecond = 35f;
					break;
				case VariableState.Vertical2D:
					highEndFrictionSecond = 1.5f;
					lowEndFrictionSecond = 75f;
					scaleXSecond = 200f;
					scaleYSecond = 200f;
					if (interpolationValue >= 1f)
					{
						ScrollsHorizontally = false;
					}
					if (interpolationValue >= 1f)
					{
						ScrollsVertically = true;
					}
					smoothingFramesSecond = 3;
					minXSecond = -250f;
					maxXSecond = 250f;
					minYSecond = -250f;
					maxYSecond = 250f;
					softEdgeAmountSecond = 50f;
					springCoefficientSecond = 35f;
					break;
				case VariableState.AllDirections2D:
					highEndFrictionSecond = 1.5f;
					lowEndFrictionSecond = 75f;
					scaleXSecond = 200f;
					scaleYSecond = 200f;
					if (interpolationValue >= 1f)
					{
						ScrollsHorizontally = true;
					}
					if (interpolationValue >= 1f)
					{
						ScrollsVertically = true;
					}
					smoothingFramesSecond = 3;
					minXSecond = -250f;
					maxXSecond = 250f;
					minYSecond = -250f;
					maxYSecond = 250f;
					softEdgeAmountSecond = 50f;
					springCoefficientSecond = 35f;
					break;
				case VariableState.Horizontal2D:
					highEndFrictionSecond = 1.5f;
					lowEndFrictionSecond = 75f;
					scaleXSecond = 200f;
					scaleYSecond = 200f;
					if (interpolationValue >= 1f)
					{
						ScrollsHorizontally = true;
					}
					if (interpolationValue >= 1f)
					{
						ScrollsVertically = false;
					}
					smoothingFramesSecond = 3;
					minXSecond = -250f;
					maxXSecond = 250f;
					minYSecond = -250f;
					maxYSecond = 250f;
					softEdgeAmountSecond = 50f;
					springCoefficientSecond = 35f;
					break;
			}

			HighEndFriction = highEndFrictionFirst * (1f - interpolationValue) + highEndFrictionSecond * interpolationValue;
			LowEndFriction = lowEndFrictionFirst * (1f - interpolationValue) + lowEndFrictionSecond * interpolationValue;
			ScaleX = scaleXFirst * (1f - interpolationValue) + scaleXSecond * interpolationValue;
			ScaleY = scaleYFirst * (1f - interpolationValue) + scaleYSecond * interpolationValue;
			SmoothingFrames = FlatRedBall.Math.MathFunctions.RoundToInt(smoothingFramesFirst * (1f - interpolationValue) + smoothingFramesSecond * interpolationValue);
			MinX = minXFirst * (1f - interpolationValue) + minXSecond * interpolationValue;
			MaxX = maxXFirst * (1f - interpolationValue) + maxXSecond * interpolationValue;
			MinY = minYFirst * (1f - interpolationValue) + minYSecond * interpolationValue;
			MaxY = maxYFirst * (1f - interpolationValue) + maxYSecond * interpolationValue;
			SoftEdgeAmount = softEdgeAmountFirst * (1f - interpolationValue) + softEdgeAmountSecond * interpolationValue;
			SpringCoefficient = springCoefficientFirst * (1f - interpolationValue) + springCoefficientSecond * interpolationValue;

			if (interpolationValue < 1f)
			{
				mCurrentState = (int)firstState;
			}
			else
			{
				mCurrentState = (int)secondState;
			}
		}

		public static void PreloadStateContent(VariableState state, string contentManagerName)
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
		}

		[Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
			switch (memberName)
			{
				case "tick":
					return tick;
			}
			return null;
		}

		public static object GetFile(string memberName)
		{
			switch (memberName)
			{
				case "tick":
					return tick;
			}
			return null;
		}

		object GetMember(string memberName)
		{
			switch (memberName)
			{
				case "tick":
					return tick;
			}
			return null;
		}

		public virtual bool HasCursorOver(Cursor cursor)
		{
			if (mIsPaused)
			{
				return false;
			}
			if (!AbsoluteVisible)
			{
				return false;
			}
			if (LayerProvidedByContainer != null && LayerProvidedByContainer.Visible == false)
			{
				return false;
			}
			if (!cursor.IsOn(LayerProvidedByContainer))
			{
				return false;
			}
			if (cursor.IsOn3D(DraggableArea, LayerProvidedByContainer))
			{
				return true;
			}
			return false;
		}

		public virtual bool WasClickedThisFrame(Cursor cursor)
		{
			return cursor.PrimaryClick && HasCursorOver(cursor);
		}

		public override void Pause(InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
			if (TickInstance.State == SoundState.Playing)
			{
				TickInstance.Pause();
				instructions.Add(new DelegateInstruction(() => TickInstance.Resume()));
			}
		}

		public virtual void SetToIgnorePausing()
		{
			InstructionManager.IgnorePausingFor(this);
			InstructionManager.IgnorePausingFor(DebugCircle);
			InstructionManager.IgnorePausingFor(DraggableArea);
		}

		public virtual void MoveToLayer(Layer layerToMoveTo)
		{
			LayerProvidedByContainer = layerToMoveTo;
		}
	}
}
