/*
 * Draws an animated ember sprite that follows this positioned object and bounces it off the ground
 * each time Activity runs. Construction first loads the shared fire animation for the content
 * manager, then creates the sprite and attaches it in PostInitialize. It then optionally adds the
 * object and sprite to the sprite manager, which runs AssignCustomVariables a second time. Static
 * content is loaded once per content manager name, and an unload hook is registered on any manager
 * that is not the global one.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// A burning ember that falls under the YAcceleration its creator gives it and bounces off the
    /// ground (Y = 0), losing part of its speed at each bounce.
    /// </summary>
    public class BouncingFireParticle : PositionedObject, IDestroyable
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by every particle and handed to each sprite in AssignCustomVariables; it is
        /// reassigned only when a content manager name is loaded for the first time.
        /// </summary>
        protected static AnimationChainList FireAnimation;

        protected Layer LayerProvidedByContainer;

        private Sprite SpriteInstance;

        /// <summary>
        /// The share of its falling speed that the particle keeps when it bounces up again.
        /// </summary>
        const float Bounciness = .6f;

        /// <summary>
        /// Guards only the check-and-add on mRegisteredUnloads, so one manager does not get two
        /// unload hooks.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Methods

        /// <summary>
        /// Uses the current screen's content manager and adds the particle to the managers at once.
        /// </summary>
        public BouncingFireParticle()
            : this(ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public BouncingFireParticle(string contentManagerName, bool addToManagers)
        {
            // The name is static, so the most recently constructed particle sets it for all of
            // them.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Must come before PostInitialize, since AssignCustomVariables reads FireAnimation.
            LoadStaticContent(ContentManagerName);
            SpriteInstance = new Sprite();
            SpriteInstance.Name = "SpriteInstance";

            PostInitialize();
            if (addToManagers)
            {
                // A null layer puts the sprite on the manager's default, unlayered list.
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(SpriteInstance, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// On reaching the ground while falling, the particle is put back on it and its vertical
        /// speed turned upward, scaled by Bounciness.
        /// </summary>
        public virtual void Activity()
        {
            // Requiring downward speed keeps a particle that has just bounced from being flipped
            // again. For example, Y = -0.2 and YVelocity = -10 become Y = 0 and YVelocity = 6.
            if (Y < 0 && YVelocity < 0)
            {
                Y = 0;
                YVelocity = -YVelocity * Bounciness;
            }
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (SpriteInstance != null)
            {
                SpriteManager.RemoveSprite(SpriteInstance);
            }
        }

        public virtual void PostInitialize()
        {
            // The old flag is saved and put back at the end, so the suppression lasts only for
            // this setup.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // CopyAbsoluteToRelative keeps the sprite's current position as its offset from the
            // particle once attached.
            if (SpriteInstance.Parent == null)
            {
                SpriteInstance.CopyAbsoluteToRelative();
                SpriteInstance.AttachTo(this, false);
            }
            AssignCustomVariables(false);
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            SpriteInstance.AnimationChains = FireAnimation;
            SpriteInstance.CurrentChainIndex = 0;
            SpriteInstance.Animate = true;
            SpriteInstance.TextureScale = 1f;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Positions are brought up to date first, so they are correct when the engine stops
            // updating them.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(SpriteInstance);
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
                    // The global content manager gets no unload hook.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BouncingFireParticleStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // Loaded only on the first call for a given manager name; repeated calls reuse the
                // existing list.
                FireAnimation = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/gamescreen/bouncingfireparticle/fireanimation.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion
    }
}
