/*
 * Builds a clickable button from several parts attached to this object: an animated sprite, two
 * captions of the TextJupiterCrash text entity (one large, one half-size) and an invisible
 * rectangle used for hit testing. Construction loads the shared content, creates the parts and
 * attaches them in PostInitialize. AddToManagers then puts each part on the given layer, registers
 * the button with the GuiManager as a window and applies defaults through AddToManagersBottomUp
 * and AssignCustomVariables. Pause sets a flag that Activity clears, and HasCursorOver refuses the
 * cursor while it is set. The Call methods raise the window events.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Math.Geometry;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// The big button that starts a level: a button image with its caption, in large letters or,
	/// with SmallTextVisible, in small ones. While it is in the managers it is a window of the
	/// GuiManager.
	/// </summary>
	public partial class StartButton : PositionedObject, IDestroyable, IVisible, IWindow
	{
		#region Fields

		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Shared by all instances; LoadStaticContent fills it before PostInitialize gives it to
		/// ButtonSprite.
		/// </summary>
		protected static AnimationChainList StartButtonAnimationChains;

		/// <summary>
		/// Names of the content managers the button chains were loaded for, so each name loads them
		/// once.
		/// </summary>
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Set by Pause and cleared on every Activity call; while it is set, HasCursorOver returns
		/// false.
		/// </summary>
		protected bool mIsPaused;
		protected bool mVisible = true;
		/// <summary>
		/// The layer given to AddToManagers, also read by HasCursorOver; null means no layer was
		/// given.
		/// </summary>
		protected Layer LayerProvidedByContainer;

		private Sprite ButtonSprite;
		private TextJupiterCrash LargeText;
		private TextJupiterCrash SmallText;
		/// <summary>
		/// Used only for hit testing: PostInitialize hides it, and HasCursorOver tests the cursor
		/// against it.
		/// </summary>
		private AxisAlignedRectangle HitArea;

		#endregion

		#region Events

		public event WindowEvent Click;
		public event WindowEvent ClickNoSlide;
		public event WindowEvent Push;
		public event WindowEvent LosePush;
		public event WindowEvent RollOn;

		#endregion

		#region Properties

		/// <summary>
		/// The caption; both the large and the small letters show it.
		/// </summary>
		public string DisplayText
		{
			get
			{
				// Reads only the large caption; the setter writes both, so the two agree when set
				// through this property.
				return LargeText.DisplayText;
			}
			set
			{
				LargeText.DisplayText = value;
				SmallText.DisplayText = value;
			}
		}

		/// <summary>
		/// The colour of the caption, in both sizes.
		/// </summary>
		public TextJupiterCrash.VariableState TextState
		{
			get
			{
				return LargeText.CurrentState;
			}
			set
			{
				LargeText.CurrentState = value;
				SmallText.CurrentState = value;
			}
		}

		/// <summary>
		/// True shows the caption in small letters instead of large ones.
		/// </summary>
		public bool SmallTextVisible
		{
			get
			{
				return SmallText.Visible;
			}
			set
			{
				// Setting it here leaves exactly one of the two captions shown.
				SmallText.Visible = value;
				LargeText.Visible = !value;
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

		public StartButton(string contentManagerName, bool addToManagers)
			: base()
		{
			// The global content manager is used whatever name is passed in.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			ButtonSprite = new Sprite();
			ButtonSprite.Name = "ButtonSprite";
			// The texts are built with addToManagers false; AddToManagers adds them to the
			// button's layer later.
			LargeText = new TextJupiterCrash(ContentManagerName, false);
			LargeText.Name = "LargeText";
			SmallText = new TextJupiterCrash(ContentManagerName, false);
			SmallText.Name = "SmallText";
			HitArea = new AxisAlignedRectangle();
			HitArea.Name = "HitArea";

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
			SpriteManager.AddToLayer(ButtonSprite, LayerProvidedByContainer);
			LargeText.AddToManagers(LayerProvidedByContainer);
			SmallText.AddToManagers(LayerProvidedByContainer);
			ShapeManager.AddToLayer(HitArea, LayerProvidedByContainer);
			// From here on the GuiManager treats the button as a window; Destroy and
			// RemoveFromManagers remove it again.
			GuiManager.AddWindow(this);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			// Clears the pause flag each time Activity runs, so cursor hits work again after a
			// Pause.
			mIsPaused = false;
			LargeText.Activity();
			SmallText.Activity();
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			GuiManager.RemoveWindow(this);

			if (ButtonSprite != null)
			{
				SpriteManager.RemoveSprite(ButtonSprite);
			}
			if (LargeText != null)
			{
				// Detaching after destroying means the text no longer hangs from this button.
				LargeText.Destroy();
				LargeText.Detach();
			}
			if (SmallText != null)
			{
				SmallText.Destroy();
				SmallText.Detach();
			}
			if (HitArea != null)
			{
				ShapeManager.Remove(HitArea);
			}
		}

		public virtual void PostInitialize()
		{
			// The suppress flag is static in ShapeManager. Saving and restoring it lets
			// HitArea.Visible be set below without adding the rectangle to the ShapeManager, and
			// hands the flag back unchanged to other code.
			bool oldShapeManagerSuppressAdd = ShapeManager.SuppressAddingOnVisibilityTrue;
			ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (ButtonSprite.Parent == null)
			{
				ButtonSprite.CopyAbsoluteToRelative();
				ButtonSprite.AttachTo(this, false);
			}
			ButtonSprite.AnimationChains = StartButtonAnimationChains;
			ButtonSprite.TextureScale = 1f;
			if (LargeText.Parent == null)
			{
				LargeText.CopyAbsoluteToRelative();
				LargeText.AttachTo(this, false);
			}
			if (SmallText.Parent == null)
			{
				SmallText.CopyAbsoluteToRelative();
				SmallText.AttachTo(this, false);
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

		public virtual void RemoveFromManagers()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
			GuiManager.RemoveWindow(this);
			SpriteManager.RemoveSpriteOneWay(ButtonSprite);
			LargeText.RemoveFromManagers();
			SmallText.RemoveFromManagers();
			ShapeManager.RemoveOneWay(HitArea);
		}

		/// <summary>
		/// The caption starts as "T_Start" in large white letters.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			// With true, the texts first take their own defaults, which the lines below then
			// override.
			if (callOnContainedElements)
			{
				LargeText.AssignCustomVariables(true);
				SmallText.AssignCustomVariables(true);
			}
			ButtonSprite.RelativeX = 0f;
			ButtonSprite.RelativeY = 0f;
			ButtonSprite.RelativeZ = 0f;
			ButtonSprite.CurrentChainName = "Regular";
			LargeText.RelativeX = 0f;
			LargeText.RelativeY = 0f;
			// The captions sit 0.01 from the button sprite in Z, so they are not level with it.
			LargeText.RelativeZ = 0.01f;
			LargeText.HorizontalAlignment = HorizontalAlignment.Center;
			LargeText.TextInstanceVerticalAlignment = VerticalAlignment.Center;
			LargeText.Scale = 22f;
			LargeText.Spacing = 22f;
			SmallText.RelativeX = 0f;
			SmallText.RelativeY = 0f;
			SmallText.RelativeZ = 0.01f;
			SmallText.HorizontalAlignment = HorizontalAlignment.Center;
			SmallText.TextInstanceVerticalAlignment = VerticalAlignment.Center;
			// Half the large caption's scale and spacing: 11 against 22.
			SmallText.Scale = 11f;
			SmallText.Spacing = 11f;
			HitArea.RelativeX = 0f;
			HitArea.RelativeY = 0f;
			// Rectangle scales are half-extents, so the hit area is 140 by 60 units, centred on
			// the button.
			HitArea.ScaleX = 70f;
			HitArea.ScaleY = 30f;
			// With a parent, the position comes from RelativeX and RelativeY, so only those are
			// set.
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
			// These setters write into both captions, so they run after the per-text values above.
			// SmallTextVisible false then shows the large caption and hides the small one.
			DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Start");
			TextState = TextJupiterCrash.VariableState.White;
			SmallTextVisible = false;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Absolute positions of this object and its children are updated before automatic
			// updates stop.
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(ButtonSprite);
			LargeText.ConvertToManuallyUpdated();
			SmallText.ConvertToManuallyUpdated();
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// Whatever name passed the check, the global content manager is used, so the button
			// chains load at most once while that name stays in the list.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				StartButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/roomfilling/startbutton/startbuttonanimationchains.achx", ContentManagerName);
			}
			// Runs on every call, outside the once-per-name guard, so the text content is
			// requested each time.
			TextJupiterCrash.LoadStaticContent(contentManagerName);
		}

		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			// Pausing also sets the flag that blocks HasCursorOver until the next Activity call.
			mIsPaused = true;
		}

		#endregion

		#region IWindow

		/// <summary>
		/// The button takes the cursor only while it is shown, not paused, and on a visible layer,
		/// within its hit area.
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
			// A null layer skips this test; a hidden layer blocks the cursor.
			if (LayerProvidedByContainer != null && LayerProvidedByContainer.Visible == false)
			{
				return false;
			}
			if (!cursor.IsOn(LayerProvidedByContainer))
			{
				return false;
			}
			// The last test checks whether the cursor lies over the hit rectangle, measured on the
			// button's layer.
			return cursor.IsOn3D(HitArea, LayerProvidedByContainer);
		}

		public void CallClick()
		{
			// Each Call method raises its event only if a handler is attached; with none, it does
			// nothing.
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
