/*
 * Draws a static wooden texture stretched to 800 by 480 and centred on the origin. The constructor
 * loads the shared texture, builds the sprite and attaches it in PostInitialize. When asked,
 * AddToManagers registers the entity and sprite on a layer, then AssignCustomVariables sets the
 * size and position. The texture and the list of content managers it was loaded into are static,
 * so all instances share them.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace NewBaron.Screens
{
	/// <summary>
	/// The wooden table behind the level menu's book, filling the 800 by 480 view.
	/// </summary>
	public partial class WoodenBackground : PositionedObject, IDestroyable
	{
		#region Fields

		public static string ContentManagerName { get; set; }

		protected static Texture2D WoodTexture;

		private static List<string> LoadedContentManagers = new List<string>();

		protected Layer LayerProvidedByContainer;

		private Sprite WoodSprite;

		#endregion

		#region Constructors

		public WoodenBackground(string contentManagerName, bool addToManagers)
			: base()
		{
			// The name passed to the constructor is not used; the global content manager is chosen
			// instead.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		#endregion

		#region Generated Methods

		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			WoodSprite = new Sprite();
			WoodSprite.Name = "WoodSprite";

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
			SpriteManager.AddToLayer(WoodSprite, LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
		}

		public virtual void Activity()
		{
		}

		public virtual void Destroy()
		{
			SpriteManager.RemovePositionedObject(this);
			if (WoodSprite != null)
			{
				SpriteManager.RemoveSprite(WoodSprite);
			}
		}

		public virtual void PostInitialize()
		{
			if (WoodSprite.Parent == null)
			{
				// Copying absolute to relative before attaching keeps the sprite where it is, now
				// as an offset from the entity.
				WoodSprite.CopyAbsoluteToRelative();
				WoodSprite.AttachTo(this, false);
			}
			WoodSprite.Texture = WoodTexture;
			// A scale of zero stops the texture's pixel size from setting the sprite's size, so
			// the Width and Height assigned later hold.
			WoodSprite.TextureScale = 0f;
		}

		public virtual void AddToManagersBottomUp(Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.RemoveSpriteOneWay(WoodSprite);
		}

		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			WoodSprite.Width = 800f;
			WoodSprite.Height = 480f;
			WoodSprite.RelativeX = 0f;
			WoodSprite.RelativeY = 0f;
			WoodSprite.RelativeZ = 0f;
			// A free entity is placed in world coordinates and an attached one relative to its
			// parent, so the table sits at the world origin or on its parent.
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
		}

		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			SpriteManager.ConvertToManuallyUpdated(this);
			SpriteManager.ConvertToManuallyUpdated(WoodSprite);
		}

		public static void LoadStaticContent(string contentManagerName)
		{
			// Only this check uses the argument; the load below always goes to the global content
			// manager.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// The first call for a name loads the texture, and later calls reuse WoodTexture.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				WoodTexture = FlatRedBallServices.Load<Texture2D>(@"content/screens/levelselectionmenuscreen/woodenbackground.png", ContentManagerName);
			}
		}

		#endregion
	}
}
