// Generated Code
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework;
using FlatRedBall.Math.Geometry;
using PositionedObject = FlatRedBall.PositionedObject;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Instructions;
using MonoGames = Microsoft.Xna.Framework;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// Extension that sets Visible on each EndLevelRankScroll in a list, in index order. Each
    /// assignment goes through the Visible setter, so both visibility events fire for every item.
    /// </summary>
    public static class EndLevelRankScrollExtensionMethods
    {
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<EndLevelRankScroll> list, bool value) 
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
    public partial class EndLevelRankScroll : PositionedObject, IDestroyable, FlatRedBall.Graphics.IVisible
    {
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
        /// <summary>
        /// Animation chains shared by all instances. They are copied by reference from
        /// GlobalContent the first time LoadStaticContent runs for a content manager name, and both
        /// bar sprites use them.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList GeneralUiAnimations;

        /// <summary>
        /// Texture shared by all instances. It is set alongside GeneralUiAnimations in
        /// LoadStaticContent and shown by MainSprite through the texture coordinates set in
        /// PostInitialize.
        /// </summary>
        protected static Microsoft.Xna.Framework.Graphics.Texture2D masterUI;


        #region Fields

        // These are the Entities/objects that make up this Entity
        FlatRedBall.Sprite MainSprite;
        /// <summary>
        /// Upper and lower bar sprites. Both play the chain named DecorativeSplitter and sit at Y
        /// 134 and -92 relative to the entity.
        /// </summary>
        FlatRedBall.Sprite NoResearchAboveBar;
        FlatRedBall.Sprite NoResearchBelowBar;

        // End of the Entities/objects that make up this Entity   

        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

        /// <summary>
        /// Guards the check-and-add on mRegisteredUnloads inside LoadStaticContent.
        /// </summary>
        static object mLockObject = new object();
        /// <summary>
        /// Names of content managers for which UnloadStaticContent has been registered, so it is
        /// registered at most once per name.
        /// </summary>
        static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names for which static content has already been copied from GlobalContent;
        /// LoadStaticContent skips the copy for any name already here.
        /// </summary>
        static List<string> LoadedContentManagers = new List<string>();

        #endregion

        /// <summary>
        /// Event raised when the Visible property is about to be changed.
        /// </summary>
        public event EventHandler BeforeVisibleSet;
        /// <summary>
        /// Event raised when the Visible property was changed.
        /// </summary>
        public event EventHandler AfterVisibleSet;
        /// <summary>
        /// Backing field for Visible; entities start visible.
        /// </summary>
        protected bool mVisible = true;
        public virtual bool Visible 
        {
            get
            {
                return mVisible;
            }
            // BeforeVisibleSet fires before the field changes and AfterVisibleSet after, each with
            // null event args. Both fire even when the new value equals the old one.
            set
            {
                if (BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                mVisible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }
        /// <summary>
        /// When true, AbsoluteVisible looks only at this entity's own Visible and ignores the
        /// parent chain.
        /// </summary>
        public bool IgnoresParentVisibility { get; set; }
        #region Visible/IVisible implementation
        public bool AbsoluteVisible
        {
            get
            {
                // Visible only if this entity's Visible is true and the parent is missing,
                // ignored, not an IVisible, or itself absolutely visible, checked recursively up
                // the chain. Example: Visible true with an IVisible parent whose AbsoluteVisible
                // is false gives false unless IgnoresParentVisibility is set.
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is FlatRedBall.Graphics.IVisible) || ((FlatRedBall.Graphics.IVisible)Parent).AbsoluteVisible);
            }
        }
        /// <summary>
        /// Exposes Parent to IVisible callers only when it implements IVisible; any other parent,
        /// or none, reads as null.
        /// </summary>
        FlatRedBall.Graphics.IVisible IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is FlatRedBall.Graphics.IVisible)
                {
                    return (FlatRedBall.Graphics.IVisible)Parent;
                }
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Uses the current screen's content manager name, so a screen must be active. The call
        /// then goes through the two-argument constructor and adds the entity to managers.
        /// </summary>
        public EndLevelRankScroll() : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public EndLevelRankScroll(string contentManagerName) : 
                this(contentManagerName, true)
        {
        }

        public EndLevelRankScroll (string contentManagerName, bool addToManagers) 
        {
            // The contentManagerName argument is not read here. The static ContentManagerName is
            // set to the global content manager before InitializeEntity, and LoadStaticContent
            // sets it to that same value.
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);

        }
        /// <summary>
        /// Loads static content first so masterUI and GeneralUiAnimations hold values when
        /// PostInitialize assigns them. It then creates the three sprites, attaches and places them
        /// in PostInitialize, and registers with the managers only when addToManagers is true.
        /// </summary>
        protected virtual void InitializeEntity (bool addToManagers) 
        {
            LoadStaticContent(ContentManagerName);

            MainSprite = new FlatRedBall.Sprite();
            MainSprite.Name = "MainSprite";

            NoResearchAboveBar = new FlatRedBall.Sprite();
            NoResearchAboveBar.Name = "NoResearchAboveBar";

            NoResearchBelowBar = new FlatRedBall.Sprite();
            NoResearchBelowBar.Name = "NoResearchBelowBar";

            PostInitialize();
            if (addToManagers)
            {
                // Passes no layer. The null is stored in LayerProvidedByContainer, so a later
                // MoveToLayer skips removing sprites from an old layer.
                AddToManagers(null);
            }

        }
        /// <summary>
        /// Repeats the registration steps of AddToManagers on the given layer but skips
        /// AddToManagersBottomUp and CustomInitialize. Positions and settings are therefore not
        /// reassigned, and custom setup does not run again.
        /// </summary>
        public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo) 
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(MainSprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(NoResearchAboveBar, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(NoResearchBelowBar, LayerProvidedByContainer);
        }
        /// <summary>
        /// Stores the layer for MoveToLayer, then registers the entity and its three sprites. It
        /// reapplies the default values through AddToManagersBottomUp and calls CustomInitialize
        /// last, so custom code sees the final state.
        /// </summary>
        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo) 
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(MainSprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(NoResearchAboveBar, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(NoResearchBelowBar, LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
        /// <summary>
        /// All per-frame work lives in CustomActivity.
        /// </summary>
        public virtual void Activity () 
        {

            CustomActivity();

        }
        /// <summary>
        /// Removes the entity and each sprite that exists from SpriteManager, then leaves the last
        /// step to CustomDestroy.
        /// </summary>
        public virtual void Destroy () 
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);

            if (MainSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(MainSprite);
            }
            if (NoResearchAboveBar != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(NoResearchAboveBar);
            }
            if (NoResearchBelowBar != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(NoResearchBelowBar);
            }
            CustomDestroy();
        }
        public virtual void PostInitialize () 
        {
            // Shape adding on visibility is suppressed while the sprites are set up, and the saved
            // value is restored at the end of the method.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // A sprite without a parent keeps its absolute position as its relative offset and is
            // attached to this entity. After that Parent is set, so the checks below take the
            // Relative branch.
            if (MainSprite.Parent == null)
            {
                MainSprite.CopyAbsoluteToRelative();
                MainSprite.AttachTo(this, false);
            }
            MainSprite.Texture = masterUI;
            if (MainSprite.Parent == null)
            {
                MainSprite.X = 14f;
            }
            else
            {
                MainSprite.RelativeX = 14f;
            }

            if (MainSprite.Parent == null)
            {
                MainSprite.Y = 52f;
            }
            else
            {
                MainSprite.RelativeY = 52f;
            }

            MainSprite.PixelSize = 1f;
            // Texture coordinates pick a region of masterUI as fractions of its size: 0.2080078 -
            // 0.1464844 = 0.0615234 of the width and 0.2719727 - 0.1469727 = 0.125 of the height.
            // Top is the smaller value because texture V grows downward.
            MainSprite.LeftTextureCoordinate = 0.1464844f;
            MainSprite.RightTextureCoordinate = 0.2080078f;
            MainSprite.BottomTextureCoordinate = 0.2719727f;
            MainSprite.TopTextureCoordinate = 0.1469727f;

            if (NoResearchAboveBar.Parent == null)
            {
                NoResearchAboveBar.CopyAbsoluteToRelative();
                NoResearchAboveBar.AttachTo(this, false);
            }
            // The chain list is assigned before CurrentChainName, which picks a chain by name from
            // that list.
            NoResearchAboveBar.AnimationChains = GeneralUiAnimations;
            if (NoResearchAboveBar.Parent == null)
            {
                NoResearchAboveBar.X = 0f;
            }
            else
            {
                NoResearchAboveBar.RelativeX = 0f;
            }

            // The upper bar at 134 and the lower bar at -92 relative to the entity sit 226 units
            // apart, both at relative Z 1.
            if (NoResearchAboveBar.Parent == null)
            {
                NoResearchAboveBar.Y = 134f;
            }
            else
            {
                NoResearchAboveBar.RelativeY = 134f;
            }

            if (NoResearchAboveBar.Parent == null)
            {
                NoResearchAboveBar.Z = 1f;
            }
            else
            {
                NoResearchAboveBar.RelativeZ = 1f;
            }

            NoResearchAboveBar.PixelSize = 1f;
            NoResearchAboveBar.CurrentChainName = "DecorativeSplitter";

            if (NoResearchBelowBar.Parent == null)
            {
                NoResearchBelowBar.CopyAbsoluteToRelative();
                NoResearchBelowBar.AttachTo(this, false);
            }
            NoResearchBelowBar.AnimationChains = GeneralUiAnimations;
            if (NoResearchBelowBar.Parent == null)
            {
                NoResearchBelowBar.X = 0f;
            }
            else
            {
                NoResearchBelowBar.RelativeX = 0f;
            }

            if (NoResearchBelowBar.Parent == null)
            {
                NoResearchBelowBar.Y = -92f;
            }
            else
            {
                NoResearchBelowBar.RelativeY = -92f;
            }

            if (NoResearchBelowBar.Parent == null)
            {
                NoResearchBelowBar.Z = 1f;
            }
            else
            {
                NoResearchBelowBar.RelativeZ = 1f;
            }

            NoResearchBelowBar.PixelSize = 1f;
            NoResearchBelowBar.CurrentChainName = "DecorativeSplitter";
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Reapplies the default sprite and position values; AddToManagers calls this after the
        /// sprites are on their layer.
        /// </summary>
        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo) 
        {
            AssignCustomVariables(false);
        }
        /// <summary>
        /// Unlike Destroy, this keeps the entity as a manually updated object instead of removing
        /// it. Its sprites are taken out with RemoveSpriteOneWay, and ReAddToManagers registers
        /// them again.
        /// </summary>
        public virtual void RemoveFromManagers () 
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (MainSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(MainSprite);
            }
            if (NoResearchAboveBar != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(NoResearchAboveBar);
            }
            if (NoResearchBelowBar != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(NoResearchBelowBar);
            }
        }
        /// <summary>
        /// Restores every value set in PostInitialize and also moves the entity itself to 0, 0.
        /// That is an absolute position when unparented, or an offset from its parent otherwise.
        /// Attachment is left unchanged, and any shift made by PerformAndroidAdjustments is undone.
        /// </summary>
        public virtual void AssignCustomVariables (bool callOnContainedElements) 
        {
            MainSprite.Texture = masterUI;
            if (MainSprite.Parent == null)
            {
                MainSprite.X = 14f;
            }
            else
            {
                MainSprite.RelativeX = 14f;
            }
            if (MainSprite.Parent == null)
            {
                MainSprite.Y = 52f;
            }
            else
            {
                MainSprite.RelativeY = 52f;
            }
            MainSprite.PixelSize = 1f;
            MainSprite.LeftTextureCoordinate = 0.1464844f;
            MainSprite.RightTextureCoordinate = 0.2080078f;
            MainSprite.BottomTextureCoordinate = 0.2719727f;
            MainSprite.TopTextureCoordinate = 0.1469727f;
            NoResearchAboveBar.AnimationChains = GeneralUiAnimations;
            if (NoResearchAboveBar.Parent == null)
            {
                NoResearchAboveBar.X = 0f;
            }
            else
            {
                NoResearchAboveBar.RelativeX = 0f;
            }
            if (NoResearchAboveBar.Parent == null)
            {
                NoResearchAboveBar.Y = 134f;
            }
            else
            {
                NoResearchAboveBar.RelativeY = 134f;
            }
            if (NoResearchAboveBar.Parent == null)
            {
                NoResearchAboveBar.Z = 1f;
            }
            else
            {
                NoResearchAboveBar.RelativeZ = 1f;
            }
            NoResearchAboveBar.PixelSize = 1f;
            NoResearchAboveBar.CurrentChainName = "DecorativeSplitter";
            NoResearchBelowBar.AnimationChains = GeneralUiAnimations;
            if (NoResearchBelowBar.Parent == null)
            {
                NoResearchBelowBar.X = 0f;
            }
            else
            {
                NoResearchBelowBar.RelativeX = 0f;
            }
            if (NoResearchBelowBar.Parent == null)
            {
                NoResearchBelowBar.Y = -92f;
            }
            else
            {
                NoResearchBelowBar.RelativeY = -92f;
            }
            if (NoResearchBelowBar.Parent == null)
            {
                NoResearchBelowBar.Z = 1f;
            }
            else
            {
                NoResearchBelowBar.RelativeZ = 1f;
            }
            NoResearchBelowBar.PixelSize = 1f;
            NoResearchBelowBar.CurrentChainName = "DecorativeSplitter";
            if (Parent == null)
            {
                this.X = 0f;
            }
            else
            {
                RelativeX = 0f;
            }
            if (Parent == null)
            {
                this.Y = 0f;
            }
            else
            {
                RelativeY = 0f;
            }
        }
        /// <summary>
        /// Dependencies are updated first so the entity and sprite positions are current before
        /// SpriteManager stops updating them each frame.
        /// </summary>
        public virtual void ConvertToManuallyUpdated () 
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.MainSprite);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.NoResearchAboveBar);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.NoResearchBelowBar);
        }
        /// <summary>
        /// Rejects a null or empty name, then replaces it with the global content manager name, so
        /// every instance shares one loaded set. Since the name is then the global one, the check
        /// inside the lock does not register UnloadStaticContent. Shared files are copied from
        /// GlobalContent only on the first call for a name, while CustomLoadStaticContent runs on
        /// every call.
        /// </summary>
        public static void LoadStaticContent (string contentManagerName) 
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("EndLevelRankScrollStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                GeneralUiAnimations = GlobalContent.GeneralUiAnimations;
                masterUI = GlobalContent.masterUI;
            }
            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent () 
        {

        }
        /// <summary>
        /// Returns the shared animation chains or texture for a matching name and null for any
        /// other name. GetFile and GetMember below do the same lookup.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName) 
        {
            switch(memberName)
            {
                case  "GeneralUiAnimations":
                    return GeneralUiAnimations;
                case  "masterUI":
                    return masterUI;
            }
            return null;
        }
        public static object GetFile (string memberName) 
        {
            switch(memberName)
            {
                case  "GeneralUiAnimations":
                    return GeneralUiAnimations;
                case  "masterUI":
                    return masterUI;
            }
            return null;
        }
        object GetMember (string memberName) 
        {
            switch(memberName)
            {
                case  "GeneralUiAnimations":
                    return GeneralUiAnimations;
                case  "masterUI":
                    return masterUI;
            }
            return null;
        }
        protected bool mIsPaused;
        /// <summary>
        /// Pauses through the base class, then records that the entity is paused.
        /// </summary>
        public override void Pause (InstructionList instructions) 
        {
            base.Pause(instructions);
            mIsPaused = true;
        }
        /// <summary>
        /// Registers the entity and each of its three sprites so pausing passes them over.
        /// </summary>
        public virtual void SetToIgnorePausing () 
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(MainSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(NoResearchAboveBar);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(NoResearchBelowBar);
        }
        /// <summary>
        /// Removes each sprite from the stored layer when one is set, adds it to the target layer,
        /// then stores the target so the next move removes from it. Example: moving from layer A to
        /// B takes each sprite out of A and into B, and LayerProvidedByContainer becomes B.
        /// </summary>
        public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo) 
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(MainSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(MainSprite, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(NoResearchAboveBar);
            }
            FlatRedBall.SpriteManager.AddToLayer(NoResearchAboveBar, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(NoResearchBelowBar);
            }
            FlatRedBall.SpriteManager.AddToLayer(NoResearchBelowBar, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
