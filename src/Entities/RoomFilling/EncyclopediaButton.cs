/*
 * A clickable book icon whose state chooses between the Closed and Open animation chains. It takes
 * part in the GuiManager's cursor handling: the GuiManager asks HasCursorOver and raises the Call
 * methods, and each Call method forwards to its event only when there are subscribers. The hit
 * test uses an invisible square on the same layer as the sprite, and MoveToLayer keeps both on one
 * layer. Pause marks the button as paused until the next Activity, and a paused button, like a
 * disabled or hidden one, reports no cursor.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// The book button that opens the unit encyclopedia; its state shows the book closed (on the
	/// level menu) or open (beside a unit's details). While it is in the managers it is a window
	/// of the GuiManager; a disabled button takes no clicks.
	/// </summary>
	public partial class EncyclopediaButton : PositionedObject, IDestroyable, IVisible, IWindow
	{
		#region Enums

		/// <summary>
		/// Uninitialized is 0, the default of mCurrentState before any state is set. Unknown is
		/// what the getter reports for an integer that matches no member.
		/// </summary>
		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Closed = 2,
			Open = 3
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		protected static AnimationChainList EncyclopediaButtonAnimationChains;

		private static List<string> LoadedContentManagers = new List<string>();

		protected int mCurrentState;
		protected bool mIsPaused;
		protected bool mVisible = true;
		protected Layer LayerProvidedByContainer;

		private Sprite BookSprite;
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

		public VariableState CurrentState
		{
			get
			{
				// For example, if mCurrentState holds 7, this returns Unknown rather than casting
				// to an undefined value.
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
				// Only Closed and Open change the animation chain; Uninitialized and Unknown leave
				// the sprite's current chain as it is.
				switch (CurrentState)
				{
					case VariableState.Closed:
						BookSprite.CurrentChainName = "Closed";
						break;
					case VariableState.Open:
						BookSprite.CurrentChainName = "Open";
						break;
				}
			}
		}

		/// <summary>
		/// While false the button takes no clicks.
		/// </summary>
		public bool Enabled { get; set; }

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

		public EncyclopediaButton(string contentManagerName, bool addToManagers)
			: base()
		{
			// The name passed in is not used; this entity always loads through the global content
			// manager.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			BookSprite = new Sprite();
			BookSprite.Name = "BookSprite";
			HitArea = new AxisAlignedRectangle();
			HitArea.Name = "HitArea";

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// Unlike AddToManagers, this keeps the current state and position.
		/// </summary>
		public virtual void ReAddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			SpriteManager.AddToLayer(BookSprite, LayerProvidedByContainer);
			ShapeManager.AddToLayer(HitArea, LayerProvidedByContainer);
			// The button is registered with the GuiManager again, so it answers the cursor once
			// more after RemoveFromManagers.
			GuiManager.AddWindow(this);
		}

		public virtual void AddToManagers(Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			SpriteManager.AddPositionedObject(this);
			SpriteManager.AddToLayer(BookSprite, LayerProvidedByContainer);
			ShapeManager.AddToLayer(HitArea, LayerProvidedByContainer);
			GuiManager.AddWindow(this);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			// This clears the flag that Pause sets, so the button takes clicks again from the
			// first Activity after a pause.
			mIsPaused = false;
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			// Removing the window stops the GuiManager from hit-testing or raising events on a
			// destroyed button.
			GuiManager.RemoveWindow(this);

			if (BookSprite != null)
			{
				SpriteManager.RemoveSprite(BookSprite);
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
			if (BookSprite.Parent == null)
			{
				BookSprite.CopyAbsoluteToRelative();
				BookSprite.AttachTo(this, false);
			}
			BookSprite.AnimationChains = EncyclopediaButtonAnimationChains;
			BookSprite.TextureScale = 1f;
			if (HitArea.Parent == null)
			{
				HitArea.CopyAbsoluteToRelative();
				HitArea.AttachTo(this, false);
			}
			// The hit area is hidden but is still used by HasCursorOver for the cursor test.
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
			SpriteManager.RemoveSpriteOneWay(BookSprite);
			// The one-way removals take the sprite and the hit area out of the managers, but the
			// objects themselves remain, so ReAddToManagers can use them again.
			ShapeManager.RemoveOneWay(HitArea);
		}

		/// <summary>
		/// The button starts enabled, with the book closed.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			BookSprite.RelativeX = 0f;
			BookSprite.RelativeY = 0f;
			BookSprite.RelativeZ = 0f;
			HitArea.RelativeX = 0f;
			HitArea.RelativeY = 0f;
			// The scales are half-sizes, so the clickable square is 60 by 60 units, centred on the
			// button.
			HitArea.ScaleX = 30f;
			HitArea.ScaleY = 30f;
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
			Enabled = true;
			CurrentState = VariableState.Closed;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(BookSprite);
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
				// The chains are loaded only once, because the global manager's name is added to
				// the list before this call and every later call finds it there.
				EncyclopediaButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/roomfilling/encyclopediabutton/encyclopediabuttonanimationchains.achx", ContentManagerName);
			}
		}

		public override void Pause(InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}

		public virtual void SetToIgnorePausing()
		{
			// The InstructionManager leaves this object, its sprite and its hit area alone when it
			// pauses the game.
			InstructionManager.IgnorePausingFor(this);
			InstructionManager.IgnorePausingFor(BookSprite);
			InstructionManager.IgnorePausingFor(HitArea);
		}

		public virtual void MoveToLayer(Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				// The old layer is cleared first so that neither the sprite nor the hit area is
				// drawn or tested on two layers.
				LayerProvidedByContainer.Remove(BookSprite);
				LayerProvidedByContainer.Remove(HitArea);
			}
			SpriteManager.AddToLayer(BookSprite, layerToMoveTo);
			ShapeManager.AddToLayer(HitArea, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}

		#endregion

		#region IWindow

		/// <summary>
		/// The button takes the cursor only while it is enabled and shown, not paused, and on a
		/// visible layer, within its hit area.
		/// </summary>
		public virtual bool HasCursorOver(Cursor cursor)
		{
			if (mIsPaused || !Enabled)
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
			// The cursor is tested against the rectangle in the layer's own coordinates, so a
			// button on a separately positioned layer is still hit where it appears.
			return cursor.IsOn3D(HitArea, LayerProvidedByContainer);
		}

		/// <summary>
		/// The GuiManager calls these when the cursor acts on this window; a missing subscriber is
		/// skipped, so nothing is raised.
		/// </summary>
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
