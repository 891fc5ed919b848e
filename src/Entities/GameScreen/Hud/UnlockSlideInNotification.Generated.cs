/*
 * Drives a panel that slides sideways between an off-screen position and its shown position,
 * carrying a background, an icon frame and two text lines. Every visible child hangs off Panel, so
 * changing Panel.RelativeX moves them all; SlidOut maps to X 800 and SlidIn to X 0.
 * InterpolateToState starts a tweener. The tweener's progress callback blends the two X values
 * through InterpolateBetween, and its end snaps the panel to the target state. The tweener only
 * advances when Activity runs, and the entity also registers as a GUI window that is hit-tested on
 * its background sprite.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen.Hud
{
	/// <summary>
	/// The panel that slides in at the end of a level for each thing unlocked (a creep, an
	/// ability, a building, a new rank), one after the other; tapping it sends it away and brings
	/// the next.
	/// </summary>
	public partial class UnlockSlideInNotification : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IWindow
	{
		#region Enums

		/// <summary>
		/// Where the panel is: off the right edge of the screen, or in place.
		/// </summary>
		public enum SlidePosition
		{
			/// <summary>
			/// Uninitialized and Unknown have no position, so setting either one leaves the panel
			/// where it is.
			/// </summary>
			Uninitialized = 0,
			Unknown = 1,
			SlidOut = 2,
			SlidIn = 3
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Loaded once per content manager name in LoadStaticContent and shared by every instance;
		/// SetDefaults gives it to the background sprite.
		/// </summary>
		protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;

		/// <summary>
		/// Kept as an int so InterpolateBetween can update the reported state without running the
		/// property setter, which would snap the panel.
		/// </summary>
		protected int mCurrentSlidePositionState;

		private FlatRedBall.PositionedObject Panel;
		private FlatRedBall.Sprite BackgroundSprite;
		private NewBaron.Entities.GeneralGui.BuildMenu.IconFrame IconFrameInstance;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TitleText;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta NameText;

		/// <summary>
		/// The tweener's callbacks read these on every update, so they define the path of the slide
		/// in progress.
		/// </summary>
		private SlidePosition mFromSlidePositionTween;
		private SlidePosition mToSlidePositionTween;
		private Tweener mSlidePositionTweener;

		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		/// <summary>
		/// Pause sets this and Activity clears it; while it is set, HasCursorOver reports no
		/// cursor.
		/// </summary>
		protected bool mIsPaused;
		protected bool mVisible = true;

		#endregion

		#region States

		public SlidePosition CurrentSlidePositionState
		{
			get
			{
				// Any int outside the enum, written straight to the field, reads as Unknown.
				if (Enum.IsDefined(typeof(SlidePosition), mCurrentSlidePositionState))
				{
					return (SlidePosition)mCurrentSlidePositionState;
				}
				else
				{
					return SlidePosition.Unknown;
				}
			}
			set
			{
				mCurrentSlidePositionState = (int)value;
				// Only the two positioned states move the panel.
				switch(CurrentSlidePositionState)
				{
					case SlidePosition.SlidOut:
						Panel.RelativeX = 800f;
						break;
					case SlidePosition.SlidIn:
						Panel.RelativeX = 0f;
						break;
				}
			}
		}

		#endregion

		#region Properties

		public string TitleDisplayText
		{
			get { return TitleText.DisplayText; }
			set { TitleText.DisplayText = value; }
		}

		public string NameDisplayText
		{
			get { return NameText.DisplayText; }
			set { NameText.DisplayText = value; }
		}

		public virtual bool Visible
		{
			get
			{
				return mVisible;
			}
			set
			{
				mVisible = value;
			}
		}

		public bool IgnoresParentVisibility { get; set; }

		public bool AbsoluteVisible
		{
			get
			{
				return Visible && (Parent == null || IgnoresParentVisibility || Parent is FlatRedBall.Graphics.IVisible == false || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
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

		#endregion

		#region Window Events

		/// <summary>
		/// Each event is raised only by its matching Call method below, and only when it has
		/// subscribers.
		/// </summary>
		public event WindowEvent Click;
		public event WindowEvent ClickNoSlide;
		public event WindowEvent Push;
		public event WindowEvent LosePush;
		public event WindowEvent RollOn;

		#endregion

		#region Constructors

		public UnlockSlideInNotification(string contentManagerName, bool addToManagers)
			: base()
		{
			// The shared name is set to the global content manager before InitializeEntity uses
			// it.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			Panel = new FlatRedBall.PositionedObject();
			Panel.Name = "Panel";
			BackgroundSprite = new FlatRedBall.Sprite();
			BackgroundSprite.Name = "BackgroundSprite";
			IconFrameInstance = new NewBaron.Entities.GeneralGui.BuildMenu.IconFrame(ContentManagerName, false);
			IconFrameInstance.Name = "IconFrameInstance";
			TitleText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			TitleText.Name = "TitleText";
			NameText = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			NameText.Name = "NameText";

			// The tweener reports progress from 0 to 1 into InterpolateBetween; when it ends, the
			// setter snaps the panel to the exact target X, for example 0 for SlidIn.
			mSlidePositionTweener = new Tweener();
			mSlidePositionTweener.PositionChanged = (value) => InterpolateBetween(mFromSlidePositionTween, mToSlidePositionTween, value);
			mSlidePositionTweener.Ended += () => CurrentSlidePositionState = mToSlidePositionTween;

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// Does the same registration as AddToManagers but skips AddToManagersBottomUp and
		/// CustomInitialize, so defaults are not applied again and subscriptions made on the first
		/// add are not made twice.
		/// </summary>
		public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddPositionedObject(Panel);
			FlatRedBall.SpriteManager.AddToLayer(BackgroundSprite, LayerProvidedByContainer);
			IconFrameInstance.ReAddToManagers(LayerProvidedByContainer);
			TitleText.ReAddToManagers(LayerProvidedByContainer);
			NameText.ReAddToManagers(LayerProvidedByContainer);
			FlatRedBall.Gui.GuiManager.AddWindow(this);
		}

		/// <summary>
		/// Registers the entity, Panel, the background on the given layer, each child and the GUI
		/// window, then applies defaults, and runs CustomInitialize last, once everything exists.
		/// </summary>
		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddPositionedObject(Panel);
			FlatRedBall.SpriteManager.AddToLayer(BackgroundSprite, LayerProvidedByContainer);
			IconFrameInstance.AddToManagers(LayerProvidedByContainer);
			TitleText.AddToManagers(LayerProvidedByContainer);
			NameText.AddToManagers(LayerProvidedByContainer);
			FlatRedBall.Gui.GuiManager.AddWindow(this);
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

		public virtual void Activity()
		{
			// Pausing only holds the panel until its owner runs it again.
			mIsPaused = false;
			IconFrameInstance.Activity();
			TitleText.Activity();
			NameText.Activity();
			// Advances the slide by this frame's elapsed seconds, so the panel stands still on any
			// frame where Activity is not called.
			mSlidePositionTweener.Update(TimeManager.SecondDifference);
			CustomActivity();
		}

		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			// Leaving the GUI manager means the destroyed notification is no longer offered
			// clicks.
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			if (Panel != null)
			{
				FlatRedBall.SpriteManager.RemovePositionedObject(Panel);
			}
			if (BackgroundSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BackgroundSprite);
			}
			if (IconFrameInstance != null)
			{
				IconFrameInstance.Destroy();
				IconFrameInstance.Detach();
			}
			if (TitleText != null)
			{
				TitleText.Destroy();
				TitleText.Detach();
			}
			if (NameText != null)
			{
				NameText.Destroy();
				NameText.Detach();
			}
			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// Panel is attached to the entity and every other child to Panel, so one change to
			// Panel.RelativeX slides the whole notification. Copying absolute to relative first
			// keeps each child's current place as its offset.
			if (Panel.Parent == null)
			{
				Panel.CopyAbsoluteToRelative();
				Panel.AttachTo(this, false);
			}
			if (BackgroundSprite.Parent == null)
			{
				BackgroundSprite.CopyAbsoluteToRelative();
				BackgroundSprite.AttachTo(Panel, false);
			}
			if (IconFrameInstance.Parent == null)
			{
				IconFrameInstance.CopyAbsoluteToRelative();
				IconFrameInstance.AttachTo(Panel, false);
			}
			if (TitleText.Parent == null)
			{
				TitleText.CopyAbsoluteToRelative();
				TitleText.AttachTo(Panel, false);
			}
			if (NameText.Parent == null)
			{
				NameText.CopyAbsoluteToRelative();
				NameText.AttachTo(Panel, false);
			}
			SetDefaults();
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		/// <summary>
		/// A 320 by 96 pixel panel, off screen: the icon on its left, the title and the name to
		/// the right of it.
		/// </summary>
		private void SetDefaults()
		{
			// Relies on the shared chain list, so LoadStaticContent must already have run; the
			// Background chain is picked from that list.
			BackgroundSprite.AnimationChains = AnimationChainListFile;
			BackgroundSprite.CurrentChainName = "Background";
			BackgroundSprite.ScaleX = 160f;
			BackgroundSprite.ScaleY = 48f;
			BackgroundSprite.RelativeZ = 0f;
			IconFrameInstance.RelativeX = -110f;
			IconFrameInstance.RelativeY = 0f;
			IconFrameInstance.RelativeZ = 0.1f;
			IconFrameInstance.CurrentContainerTypeState = NewBaron.Entities.GeneralGui.BuildMenu.IconFrame.ContainerType.InBuildMenu;
			TitleText.RelativeX = -70f;
			TitleText.RelativeY = 16f;
			TitleText.RelativeZ = 0.1f;
			TitleText.DisplayText = "";
			NameText.RelativeX = -70f;
			NameText.RelativeY = -16f;
			NameText.RelativeZ = 0.1f;
			NameText.DisplayText = "";
			// Set last, this puts Panel.RelativeX at 800 whatever it was before, so each
			// AssignCustomVariables call also cancels a shown position.
			CurrentSlidePositionState = SlidePosition.SlidOut;
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.Gui.GuiManager.RemoveWindow(this);
			// Panel stays alive but is no longer updated by the sprite manager, and the background
			// is removed one way.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(Panel);
			FlatRedBall.SpriteManager.RemoveSpriteOneWay(BackgroundSprite);
			IconFrameInstance.RemoveFromManagers();
			TitleText.RemoveFromManagers();
			NameText.RemoveFromManagers();
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				IconFrameInstance.AssignCustomVariables(true);
				TitleText.AssignCustomVariables(true);
				NameText.AssignCustomVariables(true);
			}
			SetDefaults();
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(Panel);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BackgroundSprite);
			IconFrameInstance.ConvertToManuallyUpdated();
			TitleText.ConvertToManuallyUpdated();
			NameText.ConvertToManuallyUpdated();
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("UnlockSlideInNotificationStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				// Sits inside the once-per-name guard, so the file is loaded a single time and
				// shared by all instances.
				AnimationChainListFile = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/hud/unlockslideinnotification/animationchainlistfile.achx", ContentManagerName);
			}
			// Child static content is requested on every call, and each child type guards its own
			// loading.
			NewBaron.Entities.GeneralGui.BuildMenu.IconFrame.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
			CustomLoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
		}

		/// <summary>
		/// The panel's position is blended between the two states; below 1 the first state is
		/// reported as current.
		/// </summary>
		public void InterpolateBetween(SlidePosition firstState, SlidePosition secondState, float interpolationValue)
		{
			// Both ends start at the current X, so a state with no position keeps the panel's
			// present X for that end.
			float firstX = Panel.RelativeX;
			float secondX = Panel.RelativeX;
			switch(firstState)
			{
				case SlidePosition.SlidOut:
					firstX = 800f;
					break;
				case SlidePosition.SlidIn:
					firstX = 0f;
					break;
			}
			switch(secondState)
			{
				case SlidePosition.SlidOut:
					secondX = 800f;
					break;
				case SlidePosition.SlidIn:
					secondX = 0f;
					break;
			}
			// A linear blend: from SlidOut to SlidIn at 0.25 it gives 800 * 0.75 + 0 * 0.25 = 600,
			// and values outside 0 to 1 carry the blend past either end.
			Panel.RelativeX = firstX * (1 - interpolationValue) + secondX * interpolationValue;
			if (interpolationValue < 1)
			{
				// Written to the field rather than the property, so the blended X is not replaced
				// by a snap.
				mCurrentSlidePositionState = (int)firstState;
			}
			else
			{
				mCurrentSlidePositionState = (int)secondState;
			}
		}

		public void InterpolateToState(SlidePosition fromState, SlidePosition toState, double secondsToTake, InterpolationType interpolationType, Easing easing)
		{
			// A zero or negative duration snaps straight to the target with no tween.
			if (secondsToTake <= 0)
			{
				CurrentSlidePositionState = toState;
			}
			else
			{
				// The panel snaps to the start state before the tween begins, so a slide always
				// starts from that state's X even if the panel was elsewhere.
				CurrentSlidePositionState = fromState;
				mFromSlidePositionTween = fromState;
				mToSlidePositionTween = toState;
				// The tween runs from 0 to 1 over the given seconds, the interpolation type and
				// easing pick the curve, and progress reaches InterpolateBetween through the
				// callback set in InitializeEntity.
				mSlidePositionTweener.Start(0, 1, (float)secondsToTake, Tweener.GetInterpolationFunction(interpolationType, easing));
			}
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			// Marks the notification paused, so it ignores the cursor until the next Activity
			// call.
			mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			// Each part is exempted as well, so the instruction manager pauses none of the
			// notification.
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Panel);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BackgroundSprite);
			IconFrameInstance.SetToIgnorePausing();
			TitleText.SetToIgnorePausing();
			NameText.SetToIgnorePausing();
		}

		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			// Null means no layer was set, so there is nothing to remove the background from.
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(BackgroundSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(BackgroundSprite, layerToMoveTo);
			IconFrameInstance.MoveToLayer(layerToMoveTo);
			TitleText.MoveToLayer(layerToMoveTo);
			NameText.MoveToLayer(layerToMoveTo);
			// Updated last, so HasCursorOver and later moves use the new layer.
			LayerProvidedByContainer = layerToMoveTo;
		}

		#endregion

		#region IWindow

		/// <summary>
		/// The panel's background takes the cursor while the notification is shown.
		/// </summary>
		public virtual bool HasCursorOver(FlatRedBall.Gui.Cursor cursor)
		{
			if (mIsPaused)
			{
				return false;
			}
			if (AbsoluteVisible == false)
			{
				return false;
			}
			if (LayerProvidedByContainer != null && LayerProvidedByContainer.Visible == false)
			{
				return false;
			}
			// The cursor has to be on the entity's layer before the finer test against the
			// background sprite; only that sprite counts as the window's area.
			if (!cursor.IsOn(LayerProvidedByContainer))
			{
				return false;
			}
			return cursor.IsOn3D(BackgroundSprite, LayerProvidedByContainer);
		}

		public void CallClick()
		{
			if (Click != null)
			{
				Click(this);
			}
		}

		public void CallClickNoSlide()
		{
			if (ClickNoSlide != null)
			{
				ClickNoSlide(this);
			}
		}

		public void CallPush()
		{
			if (Push != null)
			{
				Push(this);
			}
		}

		public void CallLosePush()
		{
			if (LosePush != null)
			{
				LosePush(this);
			}
		}

		public void CallRollOn()
		{
			if (RollOn != null)
			{
				RollOn(this);
			}
		}

		#endregion
	}
}
