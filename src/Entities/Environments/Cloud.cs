/*
 * Scrolls a repeating texture across one sprite that is attached to the entity. The constructor
 * loads the shared texture, creates and attaches the sprite and, when asked, adds both to the
 * SpriteManager; AssignCustomVariables then sets the texture and scale again. Each Activity call
 * slides both texture coordinates by CloudMovementSpeed times the frame's seconds. Once the left
 * coordinate reaches a full width, both coordinates are wrapped back.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace NewBaron.Entities.Environments
{
    /// <summary>
    /// The band of clouds across the title screen's sky. The clouds drift by sliding the shown
    /// part of their repeating texture, CloudMovementSpeed texture widths per second.
    /// </summary>
    public class Cloud : PositionedObject, IDestroyable
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        protected static Texture2D CloudTexture;

        protected Layer LayerProvidedByContainer;

        /// <summary>
        /// Measured in texture widths per second; the default of 0 keeps the clouds still. Nothing
        /// in this class assigns it, so the owner has to set it.
        /// </summary>
        public float CloudMovementSpeed;

        private Sprite CloudSprite;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of the content managers already loaded for; a repeated name skips the load.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Methods

        public Cloud(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            CloudSprite = new Sprite();
            CloudSprite.Name = "CloudSprite";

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
            // A null layer adds the sprite with no layer; whichever layer is used is kept in
            // LayerProvidedByContainer.
            SpriteManager.AddToLayer(CloudSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
            // Example: a speed of 0.05 and a frame of 0.02 s give an offset of 0.001 texture
            // widths.
            float offset = CloudMovementSpeed * TimeManager.SecondDifference;
            // Both edges move by the same amount, so the shown width, Right minus Left, stays
            // fixed.
            CloudSprite.LeftTextureCoordinate += offset;
            CloudSprite.RightTextureCoordinate += offset;
            // The texture repeats, so a whole texture width can be taken off without a jump.
            if (CloudSprite.LeftTextureCoordinate >= 1)
            {
                // Example: Left 1.0004 and Right 2.0004 become 0.0004 and 1.0004. Only the upper
                // side wraps; with a negative speed the coordinates keep decreasing.
                CloudSprite.LeftTextureCoordinate -= 1;
                CloudSprite.RightTextureCoordinate -= 1;
            }
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (CloudSprite != null)
            {
                SpriteManager.RemoveSprite(CloudSprite);
            }
        }

        public virtual void PostInitialize()
        {
            // The global suppress flag is saved here and restored at the end, so setup leaves it
            // unchanged.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (CloudSprite.Parent == null)
            {
                // A fresh sprite is at the origin, so its offset becomes zero and it follows the
                // entity. The Parent check stops a second attach.
                CloudSprite.CopyAbsoluteToRelative();
                CloudSprite.AttachTo(this, false);
            }
            CloudSprite.Texture = CloudTexture;
            CloudSprite.TextureScale = 1f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // The entity is kept but the SpriteManager no longer updates it; Destroy is the full
            // removal.
            SpriteManager.ConvertToManuallyUpdated(this);
            if (CloudSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(CloudSprite);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            CloudSprite.Texture = CloudTexture;
            CloudSprite.TextureScale = 1f;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Positions are settled once before automatic updates stop.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(CloudSprite);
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
                    // The global content manager gets no unload callback, and each other manager
                    // is registered once.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CloudStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // Replaces the shared texture, so clouds set up after this use this manager's
                // copy.
                CloudTexture = FlatRedBallServices.Load<Texture2D>(@"content/entities/environments/cloud/cloud.png", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // Removes the earliest-added entries, whichever manager is unloading; CloudTexture
                // is kept.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion
    }
}
