using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.LevelSelection
{
	/// <summary>
	/// One row of the level list on the level menu: a strip of parchment with the level's name.
	/// The row's origin is its left end; the strip and the area that takes the cursor reach to
	/// its right. Rows start transparent and are shown with FadeIn; the selected row shows the
	/// "Selected" chain. While it is in the managers it is a window of the GuiManager.
	/// </summary>
	public partial class LevelSelectItem : PositionedObject, IDestroyable, IVisible, IWindow
	{
		#region Enums

		public enum SelectedCategory
		{
			Uninitialized = 0,
			Unknown = 1,
			Selected = 2,
			Unselected = 3
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		protected static AnimationChainList LevelSelectItemAnimationChains;

		private static List<string> LoadedContentManagers = new List<string>();

		protected int mCurrentSelectedCategoryState;
		protected bool mIsPaused;
		protected bool mVisible = true;
		protected Layer LayerProvidedByContainer;

		private Sprite StripSprite;
		private TextAlphaBeta LevelNameText;
		private AxisAlignedRectangle HitArea;

		private LevelInfo mLevelInfo;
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
						StripSprite.CurrentChainName = "Selected";
						break;
					case SelectedCategory.Unselected:
						StripSprite.CurrentChainName = "Unselected";
						break;
				}
			}
		}

		/// <summary>
		/// The level of this row; setting it shows the level's translated DisplayName.
		/// </summary>
		public LevelInfo LevelInfo
		{
			get
			{
				return mLevelInfo;
			}
			set
			{
				mLevelInfo = value;
				LevelNameText.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate(mLevelInfo.DisplayName);
			}
		}

		/// <summary>
		/// The opacity of the strip and the name together.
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
				StripSprite.Alpha = value;
				LevelNameText.TextInstanceAlpha = value;
			}
		}

		/// <summary>
		/// Half the height of the row.
		/// </summary>
		public float ScaleY
		{
			get
			{
				return HitArea.ScaleY;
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

		public LevelSelectItem(string contentManagerName, bool addToManagers)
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
			StripSprite = new Sprite();
			StripSprite.Name = "StripSprite";
			LevelNameText = new TextAlphaBeta(ContentManagerName, false);
			LevelNameText.Name = "LevelNameText";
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
			SpriteManager.AddToLayer(StripSprite, LayerProvidedByContainer);
			LevelNameText.AddToManagers(LayerProvidedByContainer);
			ShapeManager.AddToLayer(HitArea, LayerProvidedByContainer);
			GuiManager.AddWindow(this);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			mIsPaused = false;
			LevelNameText.Activity();
			mAlphaTweener.Update(TimeManager.SecondDifference);
		}

		/// <summary>
		/// Leaves the managers, the GuiManager and every two-way list holding the row, such as the
		/// screen's LevelSelectItemList.
		/// </summary>
		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			GuiManager.RemoveWindow(this);

			if (StripSprite != null)
			{
				SpriteManager.RemoveSprite(StripSprite);
			}
			if (LevelNameText != null)
			{
				LevelNameText.Destroy();
				LevelNameText.Detach();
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
			if (StripSprite.Parent == null)
			{
				StripSprite.CopyAbsoluteToRelative();
				StripSprite.AttachTo(this, false);
			}
			StripSprite.AnimationChains = LevelSelectItemAnimationChains;
			StripSprite.TextureScale = 1f;
			if (LevelNameText.Parent == null)
			{
				LevelNameText.CopyAbsoluteToRelative();
				LevelNameText.AttachTo(this, false);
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
		/// The row is 280 wide and 64 high, from its origin to the right, and transparent until
		/// FadeIn.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				LevelNameText.AssignCustomVariables(true);
			}
			StripSprite.RelativeX = 140f;
			StripSprite.RelativeY = 0f;
			StripSprite.RelativeZ = 0f;
			LevelNameText.RelativeX = 16f;
			LevelNameText.RelativeY = 0f;
			LevelNameText.RelativeZ = 0.01f;
			LevelNameText.VerticalAlignment = VerticalAlignment.Center;
			LevelNameText.TextInstanceHorizontalAlignment = HorizontalAlignment.Left;
			LevelNameText.CurrentColorCategoryState = TextAlphaBeta.ColorCategory.Black;
			LevelNameText.DisplayText = null;
			HitArea.RelativeX = 140f;
			HitArea.RelativeY = 0f;
			HitArea.ScaleX = 140f;
			HitArea.ScaleY = 32f;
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
			Alpha = 0f;
			CurrentSelectedCategoryState = SelectedCategory.Unselected;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(StripSprite);
			LevelNameText.ConvertToManuallyUpdated();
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
				LevelSelectItemAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/levelselection/levelselectitem/levelselectitemanimationchains.achx", ContentManagerName);
			}
			TextAlphaBeta.LoadStaticContent(contentManagerName);
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		#endregion

		/// <summary>
		/// Shows the row and raises its opacity from where it is to 1 over the given time, for
		/// example from 0 to 0.5 after 0.125 of 0.25 seconds.
		/// </summary>
		public void FadeIn(float secondsToTake)
		{
			Visible = true;
			mIsFadingOut = false;
			mAlphaTweener.Start(Alpha, 1, secondsToTake, Tweener.GetInterpolationFunction(InterpolationType.Linear, Easing.InOut));
		}

		/// <summary>
		/// Lowers the opacity to 0 over the given time and then hides the row.
		/// </summary>
		public void FadeOut(float secondsToTake)
		{
			mIsFadingOut = true;
			mAlphaTweener.Start(Alpha, 0, secondsToTake, Tweener.GetInterpolationFunction(InterpolationType.Linear, Easing.InOut));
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
			LevelNameText.RelativeY += 0.5f;
		}

		#region IWindow

		/// <summary>
		/// The row takes the cursor only while it is shown, not paused, and on a visible layer,
		/// within its hit area and within the part of the screen its layer is drawn to.
		/// </summary>
		public virtual bool HasCursorOver(Cursor cursor)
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
