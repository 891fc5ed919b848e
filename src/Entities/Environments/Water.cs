/*
 * Shows one animated sprite whose chain is chosen through CurrentState. Construction loads the
 * shared chain list once per content manager name and creates the sprite. PostInitialize then
 * attaches it, hands it the chains, starts the animation and sets SpecularOff; if asked,
 * AddToManagers registers the entity and sprite with the SpriteManager. AssignCustomVariables, run
 * at the end of AddToManagers, reapplies scale and animation but leaves the state alone, so a
 * state chosen before adding survives.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;

namespace NewBaron.Entities.Environments
{
    /// <summary>
    /// One piece of the title screen's sea; several are laid side by side. A piece either
    /// glitters with sunlight (SpecularOn) or shows plain rolling water (SpecularOff).
    /// </summary>
    public class Water : PositionedObject, IDestroyable
    {
        #region Enums

        /// <summary>
        /// Uninitialized is 0 and Unknown is 1; SpecularOn and SpecularOff follow as 2 and 3.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            SpecularOn,
            SpecularOff
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        protected static AnimationChainList WaterAnimationChains;

        /// <summary>
        /// Starts at 0, which reads as Uninitialized, until PostInitialize sets SpecularOff.
        /// </summary>
        protected int mCurrentState;
        protected Layer LayerProvidedByContainer;

        private Sprite WaterSprite;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties

        /// <summary>
        /// Out-of-range values read back as Unknown. Each of the two looks is a chain of the
        /// water sprite, named after the state.
        /// </summary>
        public VariableState CurrentState
        {
            get
            {
                // Example: a stored 7 is not defined, so the getter returns Unknown while 7 stays
                // in mCurrentState.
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
                // The switch uses the read-back value, so Uninitialized, Unknown or an undefined
                // number is stored but leaves the chain as it was. Only SpecularOn and SpecularOff
                // touch the sprite, so those two need it to exist.
                switch (CurrentState)
                {
                    case VariableState.SpecularOn:
                        WaterSprite.CurrentChainName = "SpecularOn";
                        break;
                    case VariableState.SpecularOff:
                        WaterSprite.CurrentChainName = "SpecularOff";
                        break;
                }
            }
        }

        #endregion

        #region Methods

        public Water(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Must run before PostInitialize, which gives WaterAnimationChains to the sprite. A
            // null or empty name throws ArgumentException.
            LoadStaticContent(ContentManagerName);
            WaterSprite = new Sprite();
            WaterSprite.Name = "WaterSprite";

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            // A null layer places the sprite on no layer.
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(WaterSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (WaterSprite != null)
            {
                SpriteManager.RemoveSprite(WaterSprite);
            }
        }

        public virtual void PostInitialize()
        {
            // The flag is saved here and put back after setup, so setup does not change the global
            // setting.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (WaterSprite.Parent == null)
            {
                // A new sprite is at the origin, so its relative offset is zero. The Parent check
                // prevents a second attach.
                WaterSprite.CopyAbsoluteToRelative();
                WaterSprite.AttachTo(this, false);
            }
            WaterSprite.TextureScale = 1f;
            // The chains are set before CurrentState, because its setter picks a chain name from
            // them.
            WaterSprite.AnimationChains = WaterAnimationChains;
            WaterSprite.Animate = true;
            CurrentState = VariableState.SpecularOff;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // The entity is kept but the SpriteManager no longer updates it; Destroy removes it
            // for good.
            SpriteManager.ConvertToManuallyUpdated(this);
            if (WaterSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(WaterSprite);
            }
        }

        /// <summary>
        /// Keeps the current state: the containing screen chooses each piece's look.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            WaterSprite.TextureScale = 1f;
            WaterSprite.Animate = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Settles positions before automatic updates stop.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(WaterSprite);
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
                    // There is no callback for the global content manager, and at most one for
                    // each other manager.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("WaterStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                WaterAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/environments/water/wateranimationchains.achx", ContentManagerName);
            }
        }

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // Removes the entries at the front, whichever manager is unloading;
                // WaterAnimationChains is kept.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        #endregion
    }
}
