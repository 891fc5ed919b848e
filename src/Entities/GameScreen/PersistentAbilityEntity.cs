/*
 * Base entity for abilities that stay in the world: it registers itself with the SpriteManager,
 * holds an optional collision circle, and finds the first creep in CreepListToCollideAgainst that
 * the circle touches. The constructor stores the content manager name and calls InitializeEntity,
 * which loads static content, runs PostInitialize to attach the circle and, when asked, calls
 * AddToManagers. That in turn runs AddToManagersBottomUp and AssignCustomVariables, where
 * subclasses apply their defaults. ContentManagerName and the loaded-manager lists are static, so
 * all instances share them.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
namespace NewBaron.Entities.GameScreen
{
	/// <summary>
	/// Because the constructor calls the virtual InitializeEntity, subclass overrides run before
	/// the subclass's own constructor body.
	/// </summary>
	public class PersistentAbilityEntity : PositionedObject, IDestroyable
	{

        #region Fields
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName
        {
            get;
            set;
        }

        protected double mTimeIdleStarted;

        /// <summary>
        /// Must be ordered by X ascending for CollisionActivity's index window to include every
        /// nearby creep.
        /// </summary>
        public FlatRedBall.Math.PositionedObjectList<CreepBase> CreepListToCollideAgainst
        {get; set;}



        public float Duration
        {get; set;}

        /// <summary>
        /// Null unless a subclass creates it; CollisionActivity requires it to be set.
        /// </summary>
        protected FlatRedBall.Math.Geometry.Circle mCircle;
        public FlatRedBall.Math.Geometry.Circle Circle 
        { 
            get
            {
                return mCircle;
            }
            protected set
            {
                mCircle = value;
            }
        }

        /// <summary>
        /// Content manager names already loaded, and those with an unload callback registered; both
        /// lists are static.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties
        /// <summary>
        /// Null when added without a layer, as InitializeEntity does through AddToManagers(null).
        /// </summary>
        protected Layer LayerProvidedByContainer = null;

        protected bool mIsPaused;
        #endregion

        #region Methods

        #region Custom

        private void CustomInitialize()
        {
        }

        private void CustomActivity()
        {
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>
        /// Returns true with the first creep, by list index, whose circle overlaps this entity's
        /// circle; an empty list yields false and null.
        /// </summary>
        protected bool CollisionActivity(out CreepBase unitCollidedWith)
        {
            if (CreepListToCollideAgainst.Count != 0)
            {
                // The largest creep radius widens the X window so that no creep whose circle could
                // reach this one is skipped.
                float maxCreepRadius = CreepListToCollideAgainst[0].Circle.Radius;
                foreach (CreepBase creep in CreepListToCollideAgainst)
                {
                    maxCreepRadius = System.Math.Max(creep.Circle.Radius, maxCreepRadius);
                }

                float thisRadius = Circle.Radius;

                int startIndex;
                int endIndex;
                // Example: X 100, own radius 10 and largest creep radius 8 give the window 82 to
                // 118 along X.
                GetStartAndEndIndexForLoop(thisRadius, maxCreepRadius, out startIndex, out endIndex);

                for (int i = startIndex; i < endIndex; i++)
                {
                    if (Circle.CollideAgainst(CreepListToCollideAgainst[i].Circle))
                    {
                        unitCollidedWith = CreepListToCollideAgainst[i];
                        return true;
                    }
                }
            }
            unitCollidedWith = null;
            return false;
        }

        /// <summary>
        /// Two GetFirstAfter calls on X bound the window, and only creeps between the two indices
        /// are tested, which relies on the list being ordered by X.
        /// </summary>
        protected void GetStartAndEndIndexForLoop(float thisRadius, float maxCreepRadius, out int startIndex, out int endIndex)
        {
            float leftmostX = X - thisRadius - maxCreepRadius;
            float rightmostX = X + thisRadius + maxCreepRadius;

            startIndex = CreepListToCollideAgainst.GetFirstAfter(leftmostX, FlatRedBall.Math.Axis.X, 0, CreepListToCollideAgainst.Count);
            endIndex = CreepListToCollideAgainst.GetFirstAfter(rightmostX, FlatRedBall.Math.Axis.X, 0, CreepListToCollideAgainst.Count);

            // Clamps the end index to Count so the loop in CollisionActivity stays inside the
            // list.
            if (endIndex > CreepListToCollideAgainst.Count)
            {
                endIndex = CreepListToCollideAgainst.Count;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Needs ScreenManager.CurrentScreen to be set, since its content manager name is read
        /// here.
        /// </summary>
        public PersistentAbilityEntity()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

		public PersistentAbilityEntity(string contentManagerName) :
			this(contentManagerName, true)
		{
		}


		public PersistentAbilityEntity(string contentManagerName, bool addToManagers)
		{


            ContentManagerName = contentManagerName;

			// InitializeEntity is virtual, so a subclass override runs here, before that
			// subclass's constructor body.
			InitializeEntity(addToManagers);
		}

        #endregion

		protected virtual void InitializeEntity(bool addToManagers)
		{

            LoadStaticContent(ContentManagerName);



			PostInitialize();
            

            if(addToManagers)
			{
                AddToManagers(null);
			}

		}

		/// <summary>
		/// Unlike AddToManagers, this does not run AddToManagersBottomUp or CustomInitialize.
		/// </summary>
		public virtual void ReAddToManagers (Layer layerToAddTo)
		{

			LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);

        }

        public virtual void AddToManagers (Layer layerToAddTo)
		{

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

            CustomDestroy();

        }


		public virtual void PostInitialize ()
		{
            // Suppression keeps visibility changes made during setup from adding shapes to the
            // ShapeManager; the earlier setting is restored at the end.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;

            #region Attach Shapes because they exist and do not have a Parent
            if (Circle != null)
            {
                if (mCircle.Parent == null)
                {
                    // CopyAbsoluteToRelative followed by AttachTo with false keeps the circle's
                    // current position as its offset from this entity.
                    mCircle.CopyAbsoluteToRelative();
                    mCircle.AttachTo(this, false);
                }
            }

            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
            #endregion



		}

		public virtual void AddToManagersBottomUp (Layer layerToAddTo)
		{
		    AssignCustomVariables(false);

		}

		public virtual void RemoveFromManagers()
		{
			// Takes the entity out of automatic updates rather than destroying it.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			
		}


		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{

        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are updated first so the positions fixed by the conversion are current.
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);

        }

        /// <summary>
        /// Throws ArgumentException for a null or empty name. Each name is handled once; for a
        /// non-global manager, UnloadStaticContent is registered with it under a fixed key, inside
        /// the lock so the registration is added only once.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;

            #region Register unload for this if applicable

            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);

                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PersistentAbilityEntityStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

            #endregion
            CustomLoadStaticContent(contentManagerName);
        }
		
		public static void UnloadStaticContent()
        {
            // Removes the first entry of each list, whichever manager is being unloaded; with an
            // empty LoadedContentManagers it does nothing.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
		}

        [System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
            return null;
		}

        public static object GetFile(string memberName)
        {
            // No files exist at this level, so null is returned for every name; BandaidEffect
            // hides these with versions that return its texture.
            return null;
        }

        object GetMember(string memberName)
		{
            return null;
		}


		#region Pause
		public override void Pause (InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;


		}

		public virtual void SetToIgnorePausing()
		{
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			// The circle is optional at this level, hence the null check.
			if (Circle != null)
			{
                FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Circle);
			}
		}
		#endregion
		#region MoveToLayer
		public virtual void MoveToLayer (Layer layerToMoveTo)
		{
			// Only records the layer; subclasses move their own visuals around their call to this.
			LayerProvidedByContainer = layerToMoveTo;




		}
		#endregion



		#endregion

	}
}
