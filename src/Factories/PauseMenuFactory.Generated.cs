/*
 * Builds pause-menu entities one at a time from static state that a screen must set up first.
 * Initialize records a content manager name and one of two target lists. CreateNew then constructs
 * the entity with that name, adds it to the managers on the requested layer, appends it to
 * whichever lists are set, and raises EntitySpawned. Destroy wipes that state, after which
 * CreateNew throws until Initialize runs again. Self hands out one shared instance whose interface
 * methods forward to the static CreateNew overloads.
 */
#region Using Statements

using System;

using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Instructions;
using NewBaron.Performance;
#endregion

namespace NewBaron.Factories
{
	public class PauseMenuFactory : NewBaron.Performance.IEntityFactory
	{
		/// <summary>
		/// Set by either Initialize overload and nulled by Destroy; CreateNew refuses to run while
		/// it is null or empty.
		/// </summary>
		static string mContentManagerName;
		
		#region Properties

		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PauseMenu> ScreenListReference
		{
			get
			{
				return mScreenListReference;
			}
			set
			{
				mScreenListReference = value;
			}
		}
		
		#endregion

		#region Methods

		public static NewBaron.Entities.GameScreen.PauseMenu CreateNew()
		{
			return CreateNew((FlatRedBall.Graphics.Layer)null);
		}
		
		/// <summary>
		/// The entity is added to the managers before any list, and EntitySpawned fires last, so
		/// handlers receive an entity already registered everywhere.
		/// </summary>
		public static NewBaron.Entities.GameScreen.PauseMenu CreateNew(FlatRedBall.Graphics.Layer layer)
		{
            // An empty name counts as uninitialized too, so Initialize(list, "") still leads to
            // this throw.
            if(string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            
			var toReturn = new NewBaron.Entities.GameScreen.PauseMenu(mContentManagerName, false); 
			toReturn.AddToManagers(layer);
            if(mScreenListReference != null)
            {
                mScreenListReference.Add(toReturn);
            }
            // A PauseMenu also goes into the MultiButtonMenu list, so a screen holding only that
            // general list still tracks it.
            if(mBaseScreenListReference != null)
            {
                mBaseScreenListReference.Add(toReturn);
            }
            
            if(EntitySpawned != null)
            {
                EntitySpawned(toReturn);
            }

			return toReturn;
		}

		/// <summary>
		/// The two overloads differ only in which list they fill. Each also overwrites the shared
		/// name, so after calling both, the name from the later call is kept.
		/// </summary>
		public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PauseMenu> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}
		public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.MultiButtonMenu> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mBaseScreenListReference = listFromScreen;
		}

		/// <summary>
		/// Also drops every EntitySpawned subscriber; Self is left as it is.
		/// </summary>
		public static void Destroy()
		{
			mContentManagerName = null;
			mScreenListReference = null;
			mBaseScreenListReference = null;
            mPool.Clear();
            EntitySpawned = null;
		}

        private static void FactoryInitialize()
        {
            for(int i = 0; i < 20; i++)
            {
                var entity = new NewBaron.Entities.GameScreen.PauseMenu(mContentManagerName, false);
                mPool.AddToPool(entity);
            }
        }

            
        /// <summary>
        /// Passes true, so the entity's own Destroy runs.
        /// </summary>
        public static void MakeUnused(NewBaron.Entities.GameScreen.PauseMenu objectToMakeUnused)
        {
            MakeUnused(objectToMakeUnused, true);
        }
        
        public static void MakeUnused(NewBaron.Entities.GameScreen.PauseMenu objectToMakeUnused, bool callDestroy)
        {
            if (callDestroy)
            {
                objectToMakeUnused.Destroy();
            }
        }

		#endregion

        #region IEntityFactory Members

        object IEntityFactory.CreateNew()
        {
            return CreateNew();
        }

        object IEntityFactory.CreateNew(FlatRedBall.Graphics.Layer layer)
        {
            return CreateNew(layer);
        }
        #endregion

        #region Fields
		
        private static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PauseMenu> mScreenListReference;
        private static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.MultiButtonMenu> mBaseScreenListReference;
        public static Action<NewBaron.Entities.GameScreen.PauseMenu> EntitySpawned;
        
        private static PauseMenuFactory mSelf;
        /// <summary>
        /// Created on first read and reused afterwards, giving code that works through
        /// IEntityFactory an object to call.
        /// </summary>
        public static PauseMenuFactory Self
        {
            get 
            {
                if (mSelf == null)
                    mSelf = new PauseMenuFactory();

                return mSelf; 
            }
        }
        
        static PoolList<NewBaron.Entities.GameScreen.PauseMenu> mPool = new PoolList<NewBaron.Entities.GameScreen.PauseMenu>();

		#endregion
	}
}
