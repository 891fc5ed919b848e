/*
 * Displays one unit as an animated sprite attached to a positioned object, with no per-frame logic
 * of its own. Setting EnemyInfo raises AfterEnemyInfoSet, which PostInitialize wires to
 * OnAfterEnemyInfoSet; the handler gives the sprite that creep's animation chains and starts it
 * walking right. Construction creates and attaches the sprite and can add it to the managers.
 * ReAddToManagers, RemoveFromManagers, ConvertToManuallyUpdated and MoveToLayer then move it in
 * and out of the engine's update and draw lists. LoadStaticContent loads no file here; it only
 * records content manager names and registers the unload method.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// A unit standing on its own, as in the research list: it walks in place with the
    /// animation (and colour) of the creep its EnemyInfo names.
    /// </summary>
    public class SimpleUnitDisplay : PositionedObject, IDestroyable, IVisible
    {
        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names recorded by LoadStaticContent; UnloadStaticContent removes them oldest first.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        private Sprite UnitSprite;

        NewBaron.DataTypes.EnemyInfo mEnemyInfo;

        protected Layer LayerProvidedByContainer;
        protected bool mVisible = true;

        #endregion

        #region Properties

        /// <summary>
        /// Raised after every assignment to EnemyInfo, even when the value is null or unchanged.
        /// </summary>
        public event EventHandler AfterEnemyInfoSet;

        public NewBaron.DataTypes.EnemyInfo EnemyInfo
        {
            get
            {
                return mEnemyInfo;
            }
            set
            {
                mEnemyInfo = value;
                if (AfterEnemyInfoSet != null)
                {
                    // The event is raised with null as its arguments.
                    AfterEnemyInfoSet(this, null);
                }
            }
        }

        public virtual bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                // True only if this object is visible and, unless parent visibility is ignored,
                // its parent is visible too; a parent that is not IVisible counts as visible.
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        IVisible IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }

        #endregion

        #region Methods

        public SimpleUnitDisplay(string contentManagerName, bool addToManagers)
        {
            // The static name is shared by every display, so the most recently constructed one
            // sets it.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            UnitSprite = new Sprite();
            UnitSprite.Name = "UnitSprite";

            // PostInitialize hooks the EnemyInfo handler, so any EnemyInfo assigned after
            // construction updates the sprite.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Same as AddToManagers but without AddToManagersBottomUp, so the PixelSize, RelativeZ and
        /// Visible values set earlier are not reset.
        /// </summary>
        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(UnitSprite, LayerProvidedByContainer);
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(UnitSprite, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// Nothing to do per frame; the sprite animates by itself once Animate is set.
        /// </summary>
        public virtual void Activity()
        {
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (UnitSprite != null)
            {
                SpriteManager.RemoveSprite(UnitSprite);
            }
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Hooked during setup so that every later EnemyInfo assignment reaches
            // OnAfterEnemyInfoSet.
            AfterEnemyInfoSet += OnAfterEnemyInfoSet;
            if (UnitSprite.Parent == null)
            {
                UnitSprite.CopyAbsoluteToRelative();
                UnitSprite.AttachTo(this, false);
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // The object stays but is no longer updated by the SpriteManager, and the sprite
            // leaves the managers one way.
            SpriteManager.ConvertToManuallyUpdated(this);
            if (UnitSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(UnitSprite);
            }
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            // 16/256 = 0.0625 world units per texture pixel; RelativeZ 0 keeps the sprite in the
            // entity's plane.
            UnitSprite.PixelSize = 16 / 256f;
            UnitSprite.RelativeZ = 0f;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are updated first so that absolute positions are current when automatic
            // updates stop.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(UnitSprite);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // Only the name is recorded; the unit's animations come from CreepBase when EnemyInfo
            // is set.
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // No unload method is registered for the global content manager; every other
                    // name is registered once.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("SimpleUnitDisplayStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }
        }

        public static void UnloadStaticContent()
        {
            // Drops the oldest recorded name from both lists; there is no content to release.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        public virtual void SetToIgnorePausing()
        {
            // Both the entity and its sprite keep running their instructions while paused.
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(UnitSprite);
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            // The sprite leaves its old layer, if it had one, before joining the new one.
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(UnitSprite);
            }
            SpriteManager.AddToLayer(UnitSprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        /// <summary>
        /// The unit's chains are the creep's own, in its colour.
        /// </summary>
        private void OnAfterEnemyInfoSet(object sender, EventArgs e)
        {
            // A null EnemyInfo leaves the sprite as it was. Otherwise the chain list must contain
            // "WalkRight", which is shown at once and animated.
            if (EnemyInfo != null)
            {
                UnitSprite.AnimationChains = CreepBase.GetAnimationChainFor(EnemyInfo);
                UnitSprite.CurrentChainName = "WalkRight";
                UnitSprite.Animate = true;
            }
        }

        #endregion
    }
}
