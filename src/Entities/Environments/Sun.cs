/*
 * Draws a single fixed sprite that follows the entity's position, using a texture shared by all
 * instances; Activity does nothing. The constructor runs LoadStaticContent, builds and attaches
 * the sprite, and optionally calls AddToManagers. The last step of AddToManagers,
 * AssignCustomVariables, reapplies the texture and scale. Destroy takes the entity and sprite out
 * of the SpriteManager, while RemoveFromManagers keeps the entity but stops updating it.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace NewBaron.Entities.Environments
{
    /// <summary>
    /// The sun in the title screen's sky.
    /// </summary>
    public class Sun : PositionedObject, IDestroyable
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Static, so every instance shares it; it is overwritten whenever a new content manager
        /// name is loaded.
        /// </summary>
        protected static Texture2D SunTexture;

        protected Layer LayerProvidedByContainer;

        private Sprite SunSprite;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of the content managers whose load has already run; the unload callback removes
        /// entries from the front.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Methods

        public Sun(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Throws ArgumentException on a null or empty name. It must run before PostInitialize
            // reads SunTexture.
            LoadStaticContent(ContentManagerName);
            SunSprite = new Sprite();
            SunSprite.Name = "SunSprite";

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            // A null layer puts the sprite on no layer.
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(SunSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (SunSprite != null)
            {
                SpriteManager.RemoveSprite(SunSprite);
            }
        }

        public virtual void PostInitialize()
        {
            // Restored at the end, so the global setting is unchanged once setup finishes.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (SunSprite.Parent == null)
            {
                // A new sprite at the origin gets a zero offset and so sits on the entity. This
                // step is skipped when the sprite is already attached.
                SunSprite.CopyAbsoluteToRelative();
                SunSprite.AttachTo(this, false);
            }
            SunSprite.Texture = SunTexture;
            SunSprite.TextureScale = 1f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // The entity stays but loses its automatic updates, and the sprite is removed one-way.
            SpriteManager.ConvertToManuallyUpdated(this);
            if (SunSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(SunSprite);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            SunSprite.Texture = SunTexture;
            SunSprite.TextureScale = 1f;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Brings positions up to date before they stop being updated automatically.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(SunSprite);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // A second call with the same name only resets ContentManagerName.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // Skips the global content manager and any manager that is already registered.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SunStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                SunTexture = FlatRedBallServices.Load<Texture2D>(@"content/entities/environments/sun/sun.png", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // Entries at the front are removed, whichever manager is unloading; SunTexture
                // stays set.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion
    }
}
