/*
 * Shows a one-shot visual effect with a single sprite: setting CurrentState to Shot assigns the
 * loaded chain list, restarts the "ShotTest" chain from time zero and starts it animating, and
 * Activity destroys the entity on the frame the chain reports JustCycled. The chain list is static
 * and is loaded by LoadStaticContent, which InitializeEntity calls before creating the sprite, so
 * the list is in place before any state can be set. The ContentManagerName it loads under is
 * shared with PersistentAbilityEntity and is forced to the global content manager. The remaining
 * overrides keep the sprite in step with the entity for layers, pausing, manual updating and
 * removal.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// An effect that plays its chain once where it is placed and then removes itself, such as
    /// the Shot of the direct damage spells.
    /// </summary>
    public class SinglePlaySpriteEntity : PersistentAbilityEntity, IDestroyable
    {
        #region Enums

        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Shot = 2
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static new string ContentManagerName
        {
            // Forwards to the base class's static, so reading or writing it here reads or writes
            // the one value PersistentAbilityEntity also uses.
            get { return PersistentAbilityEntity.ContentManagerName; }
            set { PersistentAbilityEntity.ContentManagerName = value; }
        }

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of content managers this class has already loaded its static content into; since
        /// LoadStaticContent always substitutes the global manager, at most one name ever lands
        /// here.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        /// <summary>
        /// The chains of the Shot state; its chain is "ShotTest".
        /// </summary>
        public static FlatRedBall.Graphics.Animation.AnimationChainList ShotAnimationChains;

        private Sprite SpriteObject;

        /// <summary>
        /// Stored as an int so a value outside VariableState can be held; the CurrentState getter
        /// turns such a value into Unknown.
        /// </summary>
        protected int mCurrentState;

        #endregion

        #region Properties

        public VariableState CurrentState
        {
            get
            {
                // For example a stored 2 reads back as Shot, while a stored 9 is not a defined
                // member and reads back as Unknown.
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
                // The stored value is read back through the getter, so only a defined Shot does
                // any work; Uninitialized and Unknown leave the sprite as it is.
                switch (CurrentState)
                {
                    case VariableState.Shot:
                        // The chain list is assigned before the chain name so that "ShotTest"
                        // refers to a chain in that list.
                        SpriteObject.AnimationChains = ShotAnimationChains;
                        SpriteObject.CurrentChainName = "ShotTest";
                        // Resetting the time makes the chain start over even when the state was
                        // already Shot, which restarts the wait for JustCycled in Activity.
                        SpriteObject.TimeIntoAnimation = 0;
                        SpriteObject.Animate = true;
                        break;
                }
            }
        }

        #endregion

        #region Methods

        #region Constructor

        public SinglePlaySpriteEntity(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public SinglePlaySpriteEntity(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            // Runs after the base constructor has returned, so the caller's contentManagerName
            // does not decide where this class's static content lives.
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
        }

        #endregion

        protected override void InitializeEntity(bool addToManagers)
        {
            // Loads ShotAnimationChains first, so the Shot state has a chain list to assign.
            LoadStaticContent(ContentManagerName);

            // Created before the base step runs, so any of this class's overrides reached from
            // there find SpriteObject set.
            SpriteObject = new Sprite();
            SpriteObject.Name = "SpriteObject";

            base.InitializeEntity(addToManagers);
        }

        public override void AddToManagers(Layer layerToAddTo)
        {
            // Kept so MoveToLayer can later take the sprite off the layer it was added to.
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
            base.AddToManagers(layerToAddTo);
        }

        /// <summary>
        /// Removes the effect once its chain has played through.
        /// </summary>
        public override void Activity()
        {
            base.Activity();

            // JustCycled is true on the frame the chain wraps around, so the effect is removed
            // after one full play.
            if (SpriteObject.JustCycled)
            {
                Destroy();
            }
        }

        public override void Destroy()
        {
            base.Destroy();

            // Guards a Destroy that comes before InitializeEntity has created the sprite.
            if (SpriteObject != null)
            {
                SpriteManager.RemoveSprite(SpriteObject);
            }
        }

        public override void PostInitialize()
        {
            base.PostInitialize();

            if (SpriteObject.Parent == null)
            {
                // Keeps the sprite's current absolute position as its offset from the entity
                // before attaching it.
                SpriteObject.CopyAbsoluteToRelative();
                SpriteObject.AttachTo(this, false);
            }
            // Sizes the sprite from its texture at 0.0625 units per pixel: a 256 pixel wide frame
            // gives ScaleX 16, a width of 32 units.
            SpriteObject.PixelSize = 16 / 256f;
        }

        public override void RemoveFromManagers()
        {
            base.RemoveFromManagers();
            if (SpriteObject != null)
            {
                // Unlike Destroy, this only takes the sprite out of the SpriteManager; the sprite
                // object itself stays referenced here.
                SpriteManager.RemoveSpriteOneWay(SpriteObject);
            }
        }

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(SpriteObject);
        }

        /// <summary>
        /// Any non-empty name passes the check; the content always goes to the global content
        /// manager, like the other ability effects'.
        /// </summary>
        public static new void LoadStaticContent(string contentManagerName)
        {
            // The check runs on the caller's argument before it is replaced below.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // Both the parameter and the shared static are overwritten, so everything after this
            // uses the global content manager.
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            // The base class's static content is loaded before this class's own.
            PersistentAbilityEntity.LoadStaticContent(contentManagerName);

            // The first call adds the global name and loads; every later call finds the name and
            // skips the load.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);

                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SinglePlaySpriteEntityStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // Stored in the static field, so every instance shares the same chain list.
                ShotAnimationChains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/singleplayspriteentity/shotanimationchains.achx", ContentManagerName);
            }
        }

        public static new void UnloadStaticContent()
        {
        }

        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            // Keeps the sprite's own instructions running while the game is paused, alongside the
            // entity's.
            InstructionManager.IgnorePausingFor(SpriteObject);
        }

        public override void MoveToLayer(Layer layerToMoveTo)
        {
            base.MoveToLayer(layerToMoveTo);
            // A null layer means the sprite was added unlayered, so there is no layer to remove it
            // from.
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SpriteObject);
            }
            SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
            // Updated last so the next MoveToLayer removes the sprite from the layer it is on now.
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion
    }
}
