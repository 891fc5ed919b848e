using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Graphics;

namespace NewBaron.Entities.GameScreen
{
	/// <summary>
	/// Slides the main camera sideways, a screen's width at a time, when a menu screen comes in or
	/// goes out: the menu comes in from the right and leaves the way the player goes, to the
	/// right towards the levels and to the left back to the title. The layers in
	/// LayersToModifyVisibilityOn are hidden while the camera slides and shown once it rests on the
	/// screen, since their clipped views would not move with it.
	/// </summary>
	public partial class CameraSlidingController : PositionedObject, IDestroyable
	{
		#region Enums

		/// <summary>
		/// Where the camera stands: a screen's width left of the centre, on it, or right of it.
		/// </summary>
		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			CameraToLeft = 2,
			CameraCentered = 3,
			CameraToRight = 4
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Seconds a slide takes; InterpolateOut returns it so the caller can wait for the end.
		/// </summary>
		public float InterpolationTime = .5f;

		/// <summary>
		/// How far the camera stands from the centre in the CameraToLeft and CameraToRight states,
		/// the width of the 800 by 480 view.
		/// </summary>
		const float SlideDistance = 800;

		protected int mCurrentState;

		private List<Layer> mLayersToModifyVisibilityOn = new List<Layer>();

		private Tweener mVariableStateTweener;
		private VariableState mFromVariableStateTween;
		private VariableState mToVariableStateTween;

		#endregion

		#region Properties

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
					case VariableState.CameraToLeft:
						Camera.Main.X = -SlideDistance;
						break;
					case VariableState.CameraCentered:
						Camera.Main.X = 0;
						break;
					case VariableState.CameraToRight:
						Camera.Main.X = SlideDistance;
						break;
				}
			}
		}

		/// <summary>
		/// Layers hidden while the camera slides.
		/// </summary>
		public List<Layer> LayersToModifyVisibilityOn
		{
			get
			{
				return mLayersToModifyVisibilityOn;
			}
		}

		#endregion

		#region Constructors

		public CameraSlidingController(string contentManagerName, bool addToManagers)
			: base()
		{
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			mVariableStateTweener = new Tweener();
			mVariableStateTweener.PositionChanged = (value) => InterpolateBetween(mFromVariableStateTween, mToVariableStateTween, value);
			mVariableStateTweener.Ended += OnVariableStateTweenerEnded;

			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			SpriteManager.AddPositionedObject(this);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			mVariableStateTweener.Update(TimeManager.SecondDifference);
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			InterpolationTime = .5f;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
		}

		/// <summary>
		/// Puts the camera between firstState's place and secondState's by the share
		/// interpolationValue, for example at -400 halfway from CameraToLeft to CameraCentered.
		/// The state read back is firstState until the value reaches 1.
		/// </summary>
		public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
		{
			float firstX = GetCameraXFor(firstState);
			float secondX = GetCameraXFor(secondState);
			Camera.Main.X = firstX * (1 - interpolationValue) + secondX * interpolationValue;
			if (interpolationValue < 1)
			{
				mCurrentState = (int)firstState;
			}
			else
			{
				mCurrentState = (int)secondState;
			}
		}

		/// <summary>
		/// Starts a slide from fromState to toState over secondsToTake along the given curve; the
		/// state becomes toState when it ends.
		/// </summary>
		public void InterpolateToState(VariableState fromState, VariableState toState, double secondsToTake, InterpolationType interpolationType, Easing easing)
		{
			mFromVariableStateTween = fromState;
			mToVariableStateTween = toState;
			CurrentState = fromState;
			mVariableStateTweener.Start(0, 1, (float)secondsToTake, Tweener.GetInterpolationFunction(interpolationType, easing));
		}

		#endregion

		/// <summary>
		/// Brings the screen in: the camera starts a screen's width to the left, so the screen is
		/// off to its right, and slows to a stop on it. The layers show once it has stopped.
		/// </summary>
		public void InterpolateIn()
		{
			SetLayersVisible(false);
			InterpolateToState(VariableState.CameraToLeft, VariableState.CameraCentered, InterpolationTime, InterpolationType.Quadratic, Easing.Out);
		}

		/// <summary>
		/// Takes the screen out: the camera speeds up from the screen to the given side, with the
		/// layers hidden. Returns the seconds the slide takes.
		/// </summary>
		public float InterpolateOut(VariableState stateToInterpolateTo)
		{
			SetLayersVisible(false);
			InterpolateToState(VariableState.CameraCentered, stateToInterpolateTo, InterpolationTime, InterpolationType.Quadratic, Easing.In);
			return InterpolationTime;
		}

		private void OnVariableStateTweenerEnded()
		{
			CurrentState = mToVariableStateTween;
			if (mToVariableStateTween == VariableState.CameraCentered)
			{
				SetLayersVisible(true);
			}
		}

		private static float GetCameraXFor(VariableState state)
		{
			switch (state)
			{
				case VariableState.CameraToLeft:
					return -SlideDistance;
				case VariableState.CameraToRight:
					return SlideDistance;
				default:
					return 0;
			}
		}

		private void SetLayersVisible(bool value)
		{
			for (int i = 0; i < mLayersToModifyVisibilityOn.Count; i++)
			{
				mLayersToModifyVisibilityOn[i].Visible = value;
			}
		}
	}
}
