/*
 * Shows one localized line of text centred on a positioned entity. The constructor loads shared
 * content, builds the text child, attaches it and applies the defaults. AddToManagers then
 * registers the entity, adds the text on the given layer and applies the defaults again. The owner
 * has to call Activity each frame so updates reach the text, and Destroy takes both out of the
 * engine.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen.Hud
{
	/// <summary>
	/// The prompt shown while an ability waits for the player to tap its target.
	/// </summary>
	public class SelectTargetDisplay : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
		#region Fields

		/// <summary>
		/// This is static, so every instance shares it, and each constructor and LoadStaticContent
		/// call overwrites it with the global content manager's name.
		/// </summary>
		public static string ContentManagerName { get; set; }

		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		/// <summary>
		/// Holds the names of content managers whose static content has already been loaded, so the
		/// guarded part of LoadStaticContent runs once per name.
		/// </summary>
		private static List<string> LoadedContentManagers = new List<string>();

		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextInstance;

		/// <summary>
		/// Null means AddToManagers was given no layer; AddToManagers sets it.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
		protected bool mVisible = true;

		#endregion

		#region Properties

		public string DisplayText
		{
			get { return TextInstance.DisplayText; }
			set { TextInstance.DisplayText = value; }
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

		/// <summary>
		/// True only when Visible is set and the parent chain is visible; the walk up stops at no
		/// parent, at a parent that is not IVisible, or when IgnoresParentVisibility is set.
		/// </summary>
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

		#region Constructors

		public SelectTargetDisplay(string contentManagerName, bool addToManagers)
			: base()
		{
			// The shared name is set before InitializeEntity, which passes it to LoadStaticContent
			// and to the text child.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			// Built with addToManagers false, so the text is registered only when this entity's
			// AddToManagers runs, on the same layer.
			TextInstance = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
			TextInstance.Name = "TextInstance";

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			TextInstance.AddToManagers(LayerProvidedByContainer);
			// Runs last, once the text is in the managers, and applies SetDefaults again through
			// AssignCustomVariables.
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
			TextInstance.Activity();
		}

		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			if (TextInstance != null)
			{
				TextInstance.Destroy();
				// The text is destroyed and then detached, so it no longer follows this entity.
				TextInstance.Detach();
			}
		}

		public virtual void PostInitialize()
		{
			// The global shape manager flag is saved, held on while children are attached and
			// defaults are set, and then restored, so the setting is unchanged once this method
			// returns.
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (TextInstance.Parent == null)
			{
				// Copying absolute to relative before attaching keeps the text's current place as
				// its offset from the entity, and the Parent check skips a text that is already
				// attached.
				TextInstance.CopyAbsoluteToRelative();
				TextInstance.AttachTo(this, false);
			}
			SetDefaults();
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}

		/// <summary>
		/// The prompt centred on the entity.
		/// </summary>
		private void SetDefaults()
		{
			TextInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			TextInstance.RelativeX = 0f;
			TextInstance.RelativeY = 0f;
			TextInstance.RelativeZ = 0f;
			// Every SetDefaults call assigns this again, so text set through DisplayText is
			// replaced by the prompt whenever AssignCustomVariables runs.
			DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Select a target");
		}

		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			// The entity stays alive, but the sprite manager stops updating it, and the text
			// leaves its managers.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			TextInstance.RemoveFromManagers();
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				TextInstance.AssignCustomVariables(true);
			}
			SetDefaults();
		}

		public virtual void ConvertToManuallyUpdated()
		{
			// Dependencies are brought up to date first, so positions are final before the manager
			// stops updating them.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			TextInstance.ConvertToManuallyUpdated();
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			// The argument is only checked for null or empty; the global content manager's name
			// takes its place for everything below.
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SelectTargetDisplayStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			// The text's static content is requested on every call, outside the once-per-name
			// guard.
			NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
		}

		public static void UnloadStaticContent()
		{
		}

		#endregion
	}
}
