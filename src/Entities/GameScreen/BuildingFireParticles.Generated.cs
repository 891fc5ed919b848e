/*
 * Draws a burning building as a set of animated fire sprites attached to a BuildingBase parent,
 * showing more flames as the health ratio falls. Construction loads the shared fire animation for
 * a content manager and wires the visibility and BuildingInfo events. AddToManagers then creates
 * the sprites as manually updated objects, so CustomActivity advances only the visible ones.
 * Setting HealthRatio decides how many sprites show. The first time the parent has building data,
 * that data is copied into BuildingInfo, whose after-set handler places the sprites around an
 * offset from the building. Static lists guarded by a lock record which content managers hold the
 * animation and when it can be released.
 */
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using BlendOperation = FlatRedBall.Graphics.BlendOperation;
using Blend = Microsoft.Xna.Framework.Graphics.Blend;
using Color = Microsoft.Xna.Framework.Color;
using FlatRedBall;
using FlatRedBall.Screens;
using System;
using System.Collections.Generic;
using FlatRedBall.Math.Geometry;
using FlatRedBall.AI.Pathfinding;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Input;
using FlatRedBall.IO;
using FlatRedBall.Localization;
namespace NewBaron.Entities.GameScreen
{
    public partial class BuildingFireParticles : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
    {
        #region Enums
        #endregion
        #region Fields
        /// <summary>
        /// CustomActivity indexes SpriteList from 0 up to this count, and sprite placement
        /// addresses indices 0 through 4, so the list must hold at least this many sprites;
        /// AssignCustomVariables resets it to 5.
        /// </summary>
        public int MaxDamageSpriteCount = 5;
        /// <summary>
        /// Set after the first placement, so the random jitter is applied once per instance rather
        /// than on every health change.
        /// </summary>
        bool mHasBeenPositioned;
        /// <summary>
        /// Static and shared by every instance; LoadStaticContent fills it and UnloadStaticContent
        /// clears it once no content manager still needs it.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList FireAnimation;
        FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> SpriteList;
        NewBaron.DataTypes.BuildingInfo mBuildingInfo;
        /// <summary>
        /// Layer the fire sprites are added to in CustomInitialize; it is recorded by
        /// AddToManagers, ReAddToManagers and MoveToLayer.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
        protected bool mIsPaused;
        /// <summary>
        /// Write-only; a higher ratio shows fewer flames, and a ratio of 0 shows all of them.
        /// </summary>
        public float HealthRatio
        {
            set
            {
                // The ratio maps to a hidden-sprite count: 0.5 gives 3 and hides 3 of 5 sprites,
                // and 1 gives 6, clamped to 5.9, which hides all 5. A negative ratio gives a
                // negative index, so every sprite stays visible.
                float percentToUse = value * 6;
                if (percentToUse > 5.9f)
                {
                    percentToUse = 5.9f;
                }
                int index = (int)percentToUse;
                // The sprites at the front of the list are the ones that stay visible.
                int visibleCount = SpriteList.Count - index;
                for (int i = 0; i < SpriteList.Count; i++)
                {
                    if (i < visibleCount)
                    {
                        SpriteList[i].Visible = true;
                    }
                    else
                    {
                        SpriteList[i].Visible = false;
                    }
                    // The sprites were converted to manual updating, so the engine redraws them
                    // with the new visibility only through this explicit update.
                    SpriteList[i].ForceUpdateDependencies();
                    FlatRedBall.SpriteManager.ManualUpdate(SpriteList[i]);
                }
                // Parent must be a BuildingBase whenever this setter runs, including the call made
                // from CustomInitialize, or the cast throws.
                if (!mHasBeenPositioned && ((BuildingBase)Parent).BuildingInfo != null)
                {
                    RandomizeSprites();
                    mHasBeenPositioned = true;
                }
            }
        }
        #endregion
        #region Initialize
        private void CustomInitialize()
        {
            for (int i = 0; i < MaxDamageSpriteCount; i++)
            {
                // Each sprite plays the first chain of the shared animation and is attached
                // without changing its relative position, so placement later works in the entity's
                // local space.
                FlatRedBall.Sprite sprite = new FlatRedBall.Sprite();
                sprite.AnimationChains = FireAnimation;
                sprite.CurrentChainIndex = 0;
                sprite.Animate = true;
                sprite.UseAnimationRelativePosition = false;
                sprite.PixelSize = 0.0625f;
                sprite.AttachTo(this, false);
                FlatRedBall.SpriteManager.AddToLayer(sprite, LayerProvidedByContainer);
                // Manual updating keeps the engine from animating these sprites every frame;
                // CustomActivity animates only the visible ones. Each call to AddToManagers
                // appends another MaxDamageSpriteCount sprites.
                FlatRedBall.SpriteManager.ConvertToManuallyUpdated(sprite);
                SpriteList.Add(sprite);
            }
            // Starts with every flame hidden: 1 becomes index 5, which leaves 5 minus 5, or 0,
            // visible sprites.
            HealthRatio = 1;
        }
        private void RandomizeSprites()
        {
            // Positioning happens by assigning BuildingInfo, whose after-set event does the actual
            // sprite placement.
            PositionAccordingToBuildingInfo();
            RandomizeAnimation();
        }
        private void RandomizeAnimation()
        {
        }
        #endregion
        #region Activity
        private void CustomActivity()
        {
            // The entity's own Visible flag gates all animation work, so a hidden entity costs
            // nothing per frame.
            if (Visible)
            {
                for (int i = 0; i < MaxDamageSpriteCount; i++)
                {
                    if (SpriteList[i].Visible)
                    {
                        // Hidden sprites are skipped, so their animation frame stays where it was
                        // when they were hidden.
                        SpriteList[i].AnimateSelf(FlatRedBall.TimeManager.CurrentTime);
                        FlatRedBall.SpriteManager.ManualUpdate(SpriteList[i]);
                    }
                }

            }

        }

        private void CustomDestroy()
        {


        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }


        #endregion

        #region Methods

        private void PositionAccordingToBuildingInfo()
        {
            BuildingBase parentBuildingBase = Parent as BuildingBase;
            NewBaron.DataTypes.BuildingInfo buildingInfo = parentBuildingBase.BuildingInfo;
            // Assigning through the property raises AfterBuildingInfoSet, which runs
            // OnAfterBuildingInfoSet.
            BuildingInfo = buildingInfo;
        }

        #endregion

        #region Event Handlers
        void OnAfterVisibleSet(object sender, EventArgs e)
        {
        }

        void OnAfterBuildingInfoSet(object sender, EventArgs e)
        {
            // X is replaced, but Y is added to the current RelativeY, which AssignCustomVariables
            // sets to 4. Each further BuildingInfo assignment therefore adds the Y offset again.
            RelativeX = BuildingInfo.FireXOffset;
            RelativeY += BuildingInfo.FireYOffset;

            float scaleX = BuildingInfo.FireScaleX;
            // A zero scale counts as unset and falls back to a half-size of 2.
            if (scaleX == 0)
            {
                scaleX = 2;
            }
            float scaleY = BuildingInfo.FireScaleY;
            if (scaleY == 0)
            {
                scaleY = 2;
            }

            float xOffset = 0;
            float yOffset = 0;

            // With a foreground sprite, facing right puts the left fires at Z 5 and the right
            // fires at 0. Facing left swaps them to 0 and 5 and mirrors the X offset.
            if (BuildingInfo.HasForegroundSprite)
            {
                xOffset = 5;
            }

            BuildingBase buildingBase = Parent as BuildingBase;
            if (buildingBase.Direction == NewBaron.Entities.GameScreen.Direction.Left)
            {
                yOffset = xOffset;
                xOffset = 0f;
                RelativeX = -RelativeX;
            }
            // xOffset and yOffset are passed as the Z values for the left and right sprite pairs,
            // not as positions.
            PositionSpritesAccordingToScaleValues(scaleX, scaleY, xOffset, yOffset);
        }

        /// <summary>
        /// Places the fire sprites at the corners and the center of a box of the given
        /// half-size, each with a small random jitter. leftFireZ sets the Z of the two
        /// left sprites and rightFireZ the Z of the two right sprites.
        /// </summary>
        void PositionSpritesAccordingToScaleValues(float scaleX, float scaleY, float leftFireZ, float rightFireZ)
        {
            // Each sprite is moved by a random point inside a circle of this radius. With the
            // default scale of 2, a corner lands within 1.5 units of (±2, ±2).
            float jitter = 1.5f;

            Sprite topLeft = SpriteList[1];
            FlatRedBall.Math.Geometry.Point jitterOffset = FlatRedBall.Math.MathFunctions.GetPointInCircle(jitter);
            topLeft.RelativeX = -scaleX + (float)jitterOffset.X;
            topLeft.RelativeY = scaleY + (float)jitterOffset.Y;
            topLeft.RelativeZ = leftFireZ;

            topLeft = SpriteList[4];
            jitterOffset = FlatRedBall.Math.MathFunctions.GetPointInCircle(jitter);
            topLeft.RelativeX = scaleX + (float)jitterOffset.X;
            topLeft.RelativeY = scaleY + (float)jitterOffset.Y;
            topLeft.RelativeZ = rightFireZ;

            topLeft = SpriteList[0];
            jitterOffset = FlatRedBall.Math.MathFunctions.GetPointInCircle(jitter);
            // The center sprite's RelativeZ is left unchanged.
            topLeft.RelativeX = 0 + (float)jitterOffset.X;
            topLeft.RelativeY = 0 + (float)jitterOffset.Y;

            topLeft = SpriteList[3];
            jitterOffset = FlatRedBall.Math.MathFunctions.GetPointInCircle(jitter);
            topLeft.RelativeX = -scaleX + (float)jitterOffset.X;
            topLeft.RelativeY = -scaleY + (float)jitterOffset.Y;
            topLeft.RelativeZ = leftFireZ;

            topLeft = SpriteList[2];
            jitterOffset = FlatRedBall.Math.MathFunctions.GetPointInCircle(jitter);
            topLeft.RelativeX = scaleX + (float)jitterOffset.X;
            topLeft.RelativeY = -scaleY + (float)jitterOffset.Y;
            topLeft.RelativeZ = rightFireZ;
        }
        #endregion
    }

    public static class BuildingFireParticlesExtensionMethods
    {
        /// <summary>
        /// Sets Visible on each entity in the list, so each one raises its own visibility events.
        /// </summary>
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<BuildingFireParticles> list, bool value)
        {
            var m_Count = list.Count;

            for (var i = 0; i < m_Count; i++)
            {
                list[i].Visible = value;
            }
        }
    }
	public partial class BuildingFireParticles : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }


        /// <summary>
        /// Guards the unload registration so a content manager gets the static unload method added
        /// only once.
        /// </summary>
        static object mLockObject = new object();
        /// <summary>
        /// Content managers that already have UnloadStaticContent registered; the global content
        /// manager is never added.
        /// </summary>
        static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Content managers that have loaded FireAnimation; UnloadStaticContent removes entries
        /// from the front of this list.
        /// </summary>
        static List<string> LoadedContentManagers = new List<string>();

		#region Events

        public event System.EventHandler BeforeBuildingInfoSet;
        public event System.EventHandler AfterBuildingInfoSet;

		public NewBaron.DataTypes.BuildingInfo BuildingInfo
		{
			get
			{
                return mBuildingInfo;
			}
			set
			{
				// Both events are raised with null arguments, and they fire even when the value is
				// unchanged, which reruns sprite placement.
				if (BeforeBuildingInfoSet != null) BeforeBuildingInfoSet(this, null); 
                mBuildingInfo = value; 

				if (AfterBuildingInfoSet != null) AfterBuildingInfoSet(this, null); 
			}
		}

        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;

        protected bool mVisible = true;

		public virtual bool Visible
		{
			get
			{
                return mVisible;
			}
			set
			{
				if (BeforeVisibleSet != null) BeforeVisibleSet(this, null); 
                mVisible = value; 

				if (AfterVisibleSet != null) AfterVisibleSet(this, null); 
			}
		}

        public bool IgnoresParentVisibility
        {
            get;
            set;
        }

        public bool AbsoluteVisible
        {
            get
            {
                // Checks up the chain: the entity counts as visible only when it is Visible and
                // either has no visible-capable parent, ignores the parent, or the parent is
                // itself absolutely visible.
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is FlatRedBall.Graphics.IVisible) || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
            }
        }

        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (Parent != null && Parent is FlatRedBall.Graphics.IVisible)
                {
                    return Parent as FlatRedBall.Graphics.IVisible;
                }
                return null;
            }
        }
		#endregion

		#region Constructors

        /// <summary>
        /// Uses the current screen's content manager, so a screen must be active when this
        /// constructor runs.
        /// </summary>
        public BuildingFireParticles()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {

        }

		public BuildingFireParticles(string contentManagerName) :
			this(contentManagerName, true)
		{
		}

        public BuildingFireParticles(string contentManagerName, bool addToManagers) 
		{
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
		}


		/// <summary>
		/// Content loads first and SpriteList exists before PostInitialize wires events and
		/// AddToManagers creates sprites into it. Passing false leaves the entity unregistered and
		/// spriteless until AddToManagers is called.
		/// </summary>
		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);

            SpriteList = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
            SpriteList.Name = "SpriteList";

			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            // Only the entity itself is registered again; no fire sprites are created or re-added
            // here.
            LayerProvidedByContainer = layerToAddTo;

            FlatRedBall.SpriteManager.AddPositionedObject(this);

		}

		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            // The layer is recorded before CustomInitialize, which puts the new sprites on it.
            // AssignCustomVariables runs before the sprites exist.
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);

			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

		public virtual void Activity()
		{
			
			CustomActivity();
		}

		public virtual void Destroy()
		{

			FlatRedBall.SpriteManager.RemovePositionedObject(this);


            // The list is made one-way while the sprites are removed from the SpriteManager, then
            // made two-way again, and the loop counts down from the end.
            SpriteList.MakeOneWay();
            for (int i = SpriteList.Count - 1; i > -1; i--)
            {
                FlatRedBall.SpriteManager.RemoveSprite(SpriteList[i]);
            }
            SpriteList.MakeTwoWay();
			
			CustomDestroy();
		}

		public virtual void PostInitialize()
		{
            // The previous suppression setting is saved and restored, so wiring the events leaves
            // the global ShapeManager flag as it was.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            AfterVisibleSet += OnAfterVisibleSet;
            AfterBuildingInfoSet += OnAfterBuildingInfoSet;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;

		}

		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            AssignCustomVariables(false);

		}

		public virtual void RemoveFromManagers()
		{

			// Counting down keeps the loop valid if removing a sprite also drops it from
			// SpriteList.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = SpriteList.Count - 1; i > -1; i--)
            {
                FlatRedBall.SpriteManager.RemoveSprite(SpriteList[i]);
            }
		}


		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			MaxDamageSpriteCount = 5;
            if (Parent == null)
            {
                this.Z = 0f;
            }
            else
            {
                if (Parent is FlatRedBall.Camera)
                {
                    // A Camera parent places the entity 40 units back in relative Z; any other
                    // parent gets 0, and with no parent the absolute Z is set instead.
                    this.RelativeZ = -40f;
                }
                else
                {
                    this.RelativeZ = 0f;
                }
            }
            // Assigning Visible raises the visibility events even when the value was already true.
            Visible = true;
            if (Parent == null)
            {
                this.Y = 4f;
            }
            else
            {
                this.RelativeY = 4f;
            }
            
		}

        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are forced up to date first, so the entity and its sprites keep correct
            // positions once the engine stops updating them.
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            for (int i = 0; i < this.SpriteList.Count; i++)
            {
                FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.SpriteList[i]);
            }
        }

		public static void LoadStaticContent(string contentManagerName)
		{
            // Throws on a null or empty name. The static ContentManagerName is overwritten by
            // every call, so all instances share the last one given.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;


            bool registerUnload = false;
            // Work happens only the first time a given manager name is seen; later calls skip
            // loading entirely.
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);

                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuildingFireParticlesStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }

                // The unload is registered a second time only if this manager had not loaded the
                // file before; the Contains check under the lock still allows just one
                // registration.
                if (!FlatRedBall.FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/buildingfireparticles/fireanimation.achx", ContentManagerName))
                {
                    registerUnload = true;
                }
                FireAnimation = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/buildingfireparticles/fireanimation.achx", ContentManagerName);

            }
            if (registerUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BuildingFireParticlesStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

			CustomLoadStaticContent(contentManagerName);
		}

        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                // The oldest entry is dropped from each list by position rather than by name.
                // FireAnimation is cleared only when no loading manager remains.
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                if (FireAnimation != null)
                {
                    FireAnimation = null;
                }

            }
        }

        /// <summary>
        /// GetStaticMember, GetFile and GetMember all return FireAnimation for that exact name and
        /// null for any other.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "FireAnimation":
                    return FireAnimation;
            }
            return null;
        }
        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "FireAnimation":
                    return FireAnimation;
            }
            return null;
        }
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "FireAnimation":
                    return FireAnimation;
            }
            return null;
        }
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            // Records the paused state after the base class has paused the entity's instructions.
            mIsPaused = true;
        }
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
        }

        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            // Only stores the layer for later use; sprites already created stay on their current
            // layer.
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion
	}
}
