/*
 * Shows a bobbing arrow sprite, pointing up or down, attached to this positioned object. The
 * constructor loads the shared animation chains, creates the sprite and attaches it in
 * PostInitialize. If asked to, it then calls AddToManagers, which registers both with the
 * SpriteManager. Through AddToManagersBottomUp, AssignCustomVariables then resets the position,
 * hides the arrow and points it down. The chains are static and shared by every instance, and
 * CurrentState picks which chain the sprite plays.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// An arrow beside scrolling text that shows there is more to read in its direction. A
	/// ScrollingDescription given the arrow shows and hides it as the text scrolls.
	/// </summary>
	public partial class ScrollIndicationArrow : PositionedObject, IDestroyable, IVisible
	{
		#region Enums

		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Up = 2,
			Down = 3
		}

		#endregion

		#region Fields

		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Shared by all instances and filled by LoadStaticContent, which has to run before
		/// PostInitialize hands the chains to the sprite.
		/// </summary>
		protected static AnimationChainList ScrollIndicationArrowAnimationChains;

		/// <summary>
		/// Names of the content managers the chains were loaded for, so the load happens once per
		/// name.
		/// </summary>
		private static List<string> LoadedContentManagers = new List<string>();

		/// <summary>
		/// Kept as an int so CurrentState can report Unknown for a value outside the enum, such as
		/// 7.
		/// </summary>
		protected int mCurrentState;
		protected bool mVisible = true;
		protected Layer LayerProvidedByContainer;

		private Sprite ArrowSprite;

		#endregion

		#region Properties

		/// <summary>
		/// The way the arrow points; the arrow's chain plays its bobbing animation in that
		/// direction.
		/// </summary>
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
				// Only Up and Down switch the chain; Uninitialized or Unknown leave the sprite
				// playing whatever chain it already had.
				switch (CurrentState)
				{
					case VariableState.Up:
						ArrowSprite.CurrentChainName = "Up";
						break;
					case VariableState.Down:
						ArrowSprite.CurrentChainName = "Down";
						break;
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
				mVisible = value;
			}
		}

		public bool IgnoresParentVisibility { get; set; }

		public bool AbsoluteVisible
		{
			get
			{
				// True only if this object's own flag is set and no IVisible parent up the chain
				// is hidden. A parent that is not IVisible, or IgnoresParentVisibility, ends the
				// climb.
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

		public ScrollIndicationArrow(string contentManagerName, bool addToManagers)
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
			// Must come before PostInitialize, which assigns the loaded chains to the new sprite.
			LoadStaticContent(ContentManagerName);
			ArrowSprite = new Sprite();
			ArrowSprite.Name = "ArrowSprite";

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
			SpriteManager.AddToLayer(ArrowSprite, LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			if (ArrowSprite != null)
			{
				SpriteManager.RemoveSprite(ArrowSprite);
			}
		}

		public virtual void PostInitialize()
		{
			if (ArrowSprite.Parent == null)
			{
				// Copying absolute to relative before attaching keeps the sprite's current
				// position as its offset from this object.
				ArrowSprite.CopyAbsoluteToRelative();
				ArrowSprite.AttachTo(this, false);
			}
			ArrowSprite.AnimationChains = ScrollIndicationArrowAnimationChains;
			ArrowSprite.TextureScale = 1f;
			ArrowSprite.Animate = true;
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			// Defaults are applied only when the entity joins the managers, so an entity built
			// with addToManagers false keeps the sprite's unset values until it is added.
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			// The entity stops being updated automatically. The sprite leaves the SpriteManager
			// while ArrowSprite still refers to it, so AddToManagers can add it back.
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.RemoveSpriteOneWay(ArrowSprite);
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			ArrowSprite.RelativeX = 0f;
			ArrowSprite.RelativeY = 0f;
			ArrowSprite.RelativeZ = 0f;
			// With a parent, the position follows RelativeX and RelativeY, so only those are
			// written; without one, X and Y are set directly.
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
			Visible = false;
			CurrentState = VariableState.Down;
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Absolute positions are brought up to date first, since once manually updated they
			// are no longer refreshed each frame.
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(ArrowSprite);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// Whatever name passed the check, loading always uses the global content manager, so
			// the chains load at most once while that name stays in the list.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				ScrollIndicationArrowAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/roomfilling/scrollindicationarrow/scrollindicationarrowanimationchains.achx", ContentManagerName);
			}
		}

		#endregion
	}
}
