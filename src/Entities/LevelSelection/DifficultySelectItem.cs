using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.LevelSelection
{
	/// <summary>
	/// One of the three mode buttons of the level menu (Story, Silver, Gold): the mode's medal and
	/// name, with a frame around the selected one. The screen fades a mode in or out as the
	/// selected level offers it. While it is in the managers it is a window of the GuiManager.
	/// </summary>
	public partial class DifficultySelectItem : PositionedObject, IDestroyable, IVisible, IWindow
	{
		#region Enums

		public enum SelectedCategory
		{
			Uninitialized = 0,
			Unknown = 1,
			Selected = 2,
			Unselected = 3
		}

		public enum DifficultyCategory
		{
			Uninitialized = 0,
			Unknown = 1,
			Story = 2,
			Silver = 3,
			Gold = 4
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		protected static AnimationChainList DifficultySelectItemAnimationChains;

		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Seconds a fade in or out takes.
		/// </summary>
		public float FadeTime = .25f;

		protected int mCurrentSelectedCategoryState;
		protected int mCurrentDifficultyCategoryState;
		protected bool mIsPaused;
		protected bool mVisible = true;
		protected Layer LayerProvidedByContainer;

		private Sprite MedalSprite;
		private Sprite SelectionFrameSprite;
		private TextJupiterCrash ModeNameText;
		private AxisAlignedRectangle HitArea;

		private float mAlpha = 1;
		private Tweener mAlphaTweener;
		private bool mIsFadingOut;

		#endregion

		#region Events

		public event WindowEvent Click;
		public event WindowEvent ClickNoSlide;
		public event WindowEvent Push;
		public event WindowEvent LosePush;
		public event WindowEvent RollOn;

		#endregion

		#region Properties

		public SelectedCategory CurrentSelectedCategoryState
		{
			get
			{
				if (Enum.IsDefined(typeof(SelectedCategory), mCurrentSelectedCategoryState))
				{
					return (SelectedCategory)mCurrentSelectedCategoryState;
				}
				else
				{
					return SelectedCategory.Unknown;
				}
			}
			set
			{
				mCurrentSelectedCategoryState = (int)value;
				switch (CurrentSelectedCategoryState)
				{
					case SelectedCategory.Selected:
						SelectionFrameSprite.Visible = true;
						break;
					case SelectedCategory.Unselected:
						SelectionFrameSprite.Visible = false;
						break;
				}
			}
		}

		/// <summary>
		/// The mode shown: its medal chain and its name, which uses the same text keys as the
		/// older challenge menu (T_Regular, T_Challenge1, T_Challenge2).
		/// </summary>
		public DifficultyCategory CurrentDifficultyCategoryState
		{
			get
			{
				if (Enum.IsDefined(typeof(DifficultyCategory), mCurrentDifficultyCategoryState))
				{
					return (DifficultyCategory)mCurrentDifficultyCategoryState;
				}
				else
				{
					return DifficultyCategory.Unknown;
				}
			}
			set
			{
				mCurrentDifficultyCategoryState = (int)value;
				switch (CurrentDifficultyCategoryState)
				{
					case DifficultyCategory.Story:
						MedalSprite.CurrentChainName = "Story";
						ModeNameText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Regular");
						break;
					case DifficultyCategory.Silver:
						MedalSprite.CurrentChainName = "Silver";
						ModeNameText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Challenge1");
						break;
					case DifficultyCategory.Gold:
						MedalSprite.CurrentChainName = "Gold";
						ModeNameText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Challenge2");
						break;
				}
			}
		}

		/// <summary>
		/// The opacity of the medal, the frame and the name together.
		/// </summary>
		public float Alpha
		{
			get
			{
				return mAlpha;
			}
			set
			{
				mAlpha = value;
				MedalSprite.Alpha = value;
				SelectionFrameSprite.Alpha = value;
				ModeNameText.TextInstanceAlpha = value;
			}
		}

		/// <summary>
		/// True while the button is hidden or on its way out, so a mode that the level no longer
		/// offers counts as gone from the moment its fade-out starts.
		/// </summary>
		public bool InvisibleOrFadingOut
		{
			get
			{
				return !Visible || mIsFadingOut;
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
				mVisible = value;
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
				return Parent as IVisible;
			}
		}

		#endregion

		#region Constructors

		public DifficultySelectItem(string contentManagerName, bool addToManagers)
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
			MedalSprite = new Sprite();
			MedalSprite.Name = "MedalSprite";
			SelectionFrameSprite = new Sprite();
			SelectionFrameSprite.Name = "SelectionFrameSprite";
			ModeNameText = new TextJupiterCrash(ContentManagerName, false);
			ModeNameText.Name = "ModeNameText";
			HitArea = new AxisAlignedRectangle();
			HitArea.Name = "HitArea";
			mAlphaTweener = new Tweener();
			mAlphaTweener.PositionChanged = (value) => Alpha = value;
			mAlphaTweener.Ended += OnAlphaTweenerEnded;

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			SpriteManager.AddToLayer(MedalSprite, LayerProvidedByContainer);
			SpriteManager.AddToLayer(SelectionFrameSprite, LayerProvidedByContainer);
			ModeNameText.AddToManagers(LayerProvidedByContainer);
			ShapeManager.AddToLayer(HitArea, LayerProvidedByContainer);
			GuiManager.AddWindow(this);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			mIsPaused = false;
			ModeNameText.Activity();
			mAlphaTweener.Update(TimeManager.SecondDifference);
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			GuiManager.RemoveWindow(this);

			if (MedalSprite != null)
			{
				SpriteManager.RemoveSprite(MedalSprite);
			}
			if (SelectionFrameSprite != null)
			{
				SpriteManager.RemoveSprite(SelectionFrameSprite);
			}
			if (ModeNameText != null)
			{
				ModeNameText.Destroy();
				ModeNameText.Detach();
			}
			if (HitArea != null)
			{
				ShapeManager.Remove(HitArea);
			}
		}

		public virtual void PostInitialize()
		{
			bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
			ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (MedalSprite.Parent == null)
			{
				MedalSprite.CopyAbsoluteToRelative();
				MedalSprite.AttachTo(this, false);
			}
			MedalSprite.AnimationChains = DifficultySelectItemAnimationChains;
			MedalSprite.TextureScale = 1f;
			if (SelectionFrameSprite.Parent == null)
			{
				SelectionFrameSprite.CopyAbsoluteToRelative();
				SelectionFrameSprite.AttachTo(this, false);
			}
			SelectionFrameSprite.AnimationChains = DifficultySelectItemAnimationChains;
			SelectionFrameSprite.CurrentChainName = "SelectionFrame";
			SelectionFrameSprite.TextureScale = 1f;
			if (ModeNameText.Parent == null)
			{
				ModeNameText.CopyAbsoluteToRelative();
				ModeNameText.AttachTo(this, false);
			}
			if (HitArea.Parent == null)
			{
				HitArea.CopyAbsoluteToRelative();
				HitArea.AttachTo(this, false);
			}
			HitArea.Visible = false;
			ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		/// <summary>
		/// The mode itself is not reset; the screen sets it, with the selection, after this runs.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				ModeNameText.AssignCustomVariables(true);
			}
			MedalSprite.RelativeX = -44f;
			MedalSprite.RelativeY = 0f;
			MedalSprite.RelativeZ = 0f;
			SelectionFrameSprite.RelativeX = 0f;
			SelectionFrameSprite.RelativeY = 0f;
			SelectionFrameSprite.RelativeZ = 0.01f;
			ModeNameText.RelativeX = 20f;
			ModeNameText.RelativeY = 0f;
			ModeNameText.RelativeZ = 0.02f;
			ModeNameText.HorizontalAlignment = HorizontalAlignment.Center;
			ModeNameText.TextInstanceVerticalAlignment = VerticalAlignment.Center;
			ModeNameText.Scale = 11f;
			ModeNameText.Spacing = 11f;
			ModeNameText.CurrentState = TextJupiterCrash.VariableState.White;
			HitArea.RelativeX = 0f;
			HitArea.RelativeY = 0f;
			HitArea.ScaleX = 84f;
			HitArea.ScaleY = 38f;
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
			Visible = true;
			Alpha = 1f;
			CurrentSelectedCategoryState = SelectedCategory.Unselected;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(MedalSprite);
			SpriteManager.ConvertToManuallyUpdated(SelectionFrameSprite);
			ModeNameText.ConvertToManuallyUpdated();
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
				DifficultySelectItemAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/levelselection/difficultyselectitem/difficultyselectitemanimationchains.achx", ContentManagerName);
			}
			TextJupiterCrash.LoadStaticContent(contentManagerName);
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		#endregion

		/// <summary>
		/// Shows the button and raises its opacity from where it is to 1 over FadeTime; a button
		/// that is already fully shown stays as it is.
		/// </summary>
		public void FadeIn()
		{
			Visible = true;
			mIsFadingOut = false;
			mAlphaTweener.Start(Alpha, 1, FadeTime, Tweener.GetInterpolationFunction(InterpolationType.Linear, Easing.InOut));
		}

		/// <summary>
		/// Lowers the opacity to 0 over FadeTime and then hides the button.
		/// </summary>
		public void FadeOut()
		{
			mIsFadingOut = true;
			mAlphaTweener.Start(Alpha, 0, FadeTime, Tweener.GetInterpolationFunction(InterpolationType.Linear, Easing.InOut));
		}

		private void OnAlphaTweenerEnded()
		{
			if (mIsFadingOut)
			{
				mIsFadingOut = false;
				Visible = false;
			}
		}

		/// <summary>
		/// Moves the name half a unit so that the text lands on whole pixels on Android screens.
		/// Each call shifts it again; AssignCustomVariables puts it back.
		/// </summary>
		public void AndroidLevelSelectMenuAdjustments()
		{
			ModeNameText.RelativeY += 0.5f;
		}

		#region IWindow

		/// <summary>
		/// The button takes the cursor only while it is shown and not fading out, not paused, and
		/// on a visible layer, within its hit area.
		/// </summary>
		public virtual bool HasCursorOver(Cursor cursor)
		{
			if (mIsPaused)
			{
				return false;
			}
			if (AbsoluteVisible == false || mIsFadingOut)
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
			return cursor.IsOn3D(HitArea, LayerProvidedByContainer);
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
