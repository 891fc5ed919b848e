/*
 * Provides an empty positioned object for the HUD. The constructor records the global content
 * manager and, when asked, adds the object to the SpriteManager; Destroy removes it again. Every
 * other setup hook is empty, so the object keeps no state beyond its position and visibility
 * flags.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen.Hud
{
	/// <summary>
	/// A place in the HUD for debugging output. It holds nothing and shows nothing; the game
	/// screen only creates, attaches, runs and destroys it.
	/// </summary>
	public class DebugDisplay : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
		#region Fields

		public static string ContentManagerName { get; set; }

		protected bool mVisible = true;

		#endregion

		#region Properties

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
				// True only if Visible is set and, unless IgnoresParentVisibility is set, the
				// parent is absent, is not an IVisible, or is itself absolutely visible.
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

		#region Constructors

		public DebugDisplay(string contentManagerName, bool addToManagers)
			: base()
		{
			// The argument is not stored; the name is always the global content manager's.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// Added so the SpriteManager updates its position and attachment each frame.
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
		}

		public virtual void Destroy()
		{
			// Only the SpriteManager entry needs removing, since nothing else was added.
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
		}

		public virtual void PostInitialize()
		{
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			// Stops the SpriteManager's automatic updates instead of removing the object as
			// Destroy does.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Brings the position up to date through the parent chain once, before manual updating
			// takes over.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// The argument is only checked for null or empty; the stored name is always the global
			// content manager's.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
		}

		#endregion
	}
}
