/*
 * Shows one static textured sprite attached to the entity; Activity is empty, so nothing changes
 * from frame to frame. Construction loads the shared texture once per content manager name and
 * creates the sprite, which PostInitialize attaches. If asked, it then registers the entity and
 * sprite with the SpriteManager, after which AssignCustomVariables puts the texture and scale
 * back. Destroy removes both for good, while RemoveFromManagers keeps the entity but stops its
 * automatic updates.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace NewBaron.Entities.Environments
{
    /// <summary>
    /// The mountain behind the title screen's sea.
    /// </summary>
    public class Mountain : PositionedObject, IDestroyable
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// One texture for all mountains. It is replaced each time LoadStaticContent first loads
        /// under a new content manager name.
        /// </summary>
        protected static Texture2D MountainTexture;

        protected Layer LayerProvidedByContainer;

        private Sprite MountainSprite;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of the content managers already loaded for; LoadStaticContent skips any name found
        /// here.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Methods

        public Mountain(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Must come before PostInitialize, which copies MountainTexture onto the sprite. A
            // null or empty name throws ArgumentException here.
            LoadStaticContent(ContentManagerName);
            MountainSprite = new Sprite();
            MountainSprite.Name = "MountainSprite";

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            // Kept so the sprite's layer is known; null adds the sprite with no layer.
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(MountainSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (MountainSprite != null)
            {
                SpriteManager.RemoveSprite(MountainSprite);
            }
        }

        public virtual void PostInitialize()
        {
            // The flag is saved here and restored after setup, so the global setting ends as it
            // began.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (MountainSprite.Parent == null)
            {
                // The new sprite is at the origin, so its relative offset becomes zero. The Parent
                // check avoids attaching it twice.
                MountainSprite.CopyAbsoluteToRelative();
                MountainSprite.AttachTo(this, false);
            }
            MountainSprite.Texture = MountainTexture;
            MountainSprite.TextureScale = 1f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // Unlike Destroy, this keeps the entity object but the SpriteManager stops updating
            // it.
            SpriteManager.ConvertToManuallyUpdated(this);
            if (MountainSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(MountainSprite);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            MountainSprite.Texture = MountainTexture;
            MountainSprite.TextureScale = 1f;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are updated first, so the position that gets frozen is the current one.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(MountainSprite);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // The global content manager never gets the callback; each other manager gets
                    // it once.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MountainStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                MountainTexture = FlatRedBallServices.Load<Texture2D>(@"content/entities/environments/mountain/mountain.png", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // Drops the earliest-added names, whichever manager is unloading; the texture
                // reference stays.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion
    }
}
