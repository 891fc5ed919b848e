/*
 * Shows one animated sprite whose chain, Green or Red, is chosen through CurrentState. The
 * one-argument constructor adds the entity to the managers at once. Both constructors load the
 * shared chain list, create the sprite and attach it in PostInitialize, which also sets the pixel
 * size and starts the animation without choosing a chain. AssignCustomVariables repeats those
 * settings when the entity is added, and MoveToLayer moves the sprite between layers afterwards.
 * UnloadStaticContent drops the shared chains once the last content manager name is gone.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// The glow under a creep that carries an aura ability: Green on the player's side, Red on
    /// the enemy's. The creep creates it, attaches it just behind itself and destroys it when it
    /// dies.
    /// </summary>
    public class AuraSprite : PositionedObject, IDestroyable
    {
        #region Enums

        /// <summary>
        /// The values are explicit: a stored 0 reads as Uninitialized, and any number outside 0 to
        /// 3 reads as Unknown.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Green = 2,
            Red = 3
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of the content managers already loaded for; when this list empties,
        /// UnloadStaticContent clears AuraAnimationChains.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        protected static FlatRedBall.Graphics.Animation.AnimationChainList AuraAnimationChains;

        private Sprite SpriteObject;

        /// <summary>
        /// Starts at 0, which reads as Uninitialized. Nothing in this class sets a state, so it
        /// stays that way until a caller sets Green or Red.
        /// </summary>
        protected int mCurrentState;

        protected Layer LayerProvidedByContainer = null;

        #endregion

        #region Properties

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
                // The read-back value decides the case, so Uninitialized, Unknown or undefined
                // values are stored without changing the chain. Green and Red need the sprite to
                // exist.
                switch (CurrentState)
                {
                    case VariableState.Green:
                        SpriteObject.CurrentChainName = "Green";
                        break;
                    case VariableState.Red:
                        SpriteObject.CurrentChainName = "Red";
                        break;
                }
            }
        }

        #endregion

        #region Methods

        #region Constructor

        /// <summary>
        /// Adds the entity to the managers with no layer; the two-argument form can defer adding so
        /// a layer can be chosen.
        /// </summary>
        public AuraSprite(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public AuraSprite(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        #endregion

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Throws ArgumentException for a null or empty name, and must come before
            // PostInitialize reads AuraAnimationChains.
            LoadStaticContent(ContentManagerName);

            SpriteObject = new Sprite();
            SpriteObject.Name = "SpriteObject";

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
            SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);

            if (SpriteObject != null)
            {
                SpriteManager.RemoveSprite(SpriteObject);
            }
        }

        public virtual void PostInitialize()
        {
            // A new sprite at the origin gets a zero offset and so sits on the entity; a sprite
            // that already has a parent is left alone.
            if (SpriteObject.Parent == null)
            {
                SpriteObject.CopyAbsoluteToRelative();
                SpriteObject.AttachTo(this, false);
            }
            SpriteObject.AnimationChains = AuraAnimationChains;
            // 16 / 256f is 0.0625 world units per texture pixel, the same value as
            // DebuggingVariables.PixelSize3D.
            SpriteObject.PixelSize = 16 / 256f;
            SpriteObject.Animate = true;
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
            if (SpriteObject != null)
            {
                SpriteManager.RemoveSpriteOneWay(SpriteObject);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            SpriteObject.AnimationChains = AuraAnimationChains;
            SpriteObject.PixelSize = 16 / 256f;
            SpriteObject.Animate = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Positions are brought up to date before automatic updates stop.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(SpriteObject);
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
                    // The global content manager gets no callback, and no manager is registered
                    // twice.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("AuraSpriteStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                AuraAnimationChains = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/aurasprite/auraanimationchains.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            // Example: with names A and B loaded, the first unload leaves one name and keeps the
            // chains. The second leaves none and sets the chains to null, so the next
            // LoadStaticContent reloads them.
            if (LoadedContentManagers.Count == 0)
            {
                AuraAnimationChains = null;
            }
        }

        public virtual void SetToIgnorePausing()
        {
            // Both the entity and its sprite are listed, so both keep running through a pause made
            // with the InstructionManager.
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(SpriteObject);
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                // With no current layer, nothing is removed first. The sprite is then added to the
                // new layer, and that layer is remembered for the next move.
                LayerProvidedByContainer.Remove(SpriteObject);
            }
            SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion
    }
}
