/*
 * Creates poison cloud entities on demand, using a content manager name recorded by Initialize.
 * CreateNew constructs the cloud, adds it to the managers on the given layer, appends it to the
 * screen's list when one is set, and then raises EntitySpawned. Initialize must run before any
 * CreateNew call. Destroy clears the name, the list and the subscribers, so creation throws again
 * until the next Initialize. The shared Self instance lets callers reach CreateNew through the
 * IEntityFactory interface.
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
	public class PoisonCloudFactory : NewBaron.Performance.IEntityFactory
	{
		static string mContentManagerName;
		
		#region Properties

		/// <summary>
		/// Setting this swaps the target list without touching the content manager name, so it
		/// cannot stand in for Initialize.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PoisonCloud> ScreenListReference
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

		public static NewBaron.Entities.GameScreen.PoisonCloud CreateNew()
		{
			// Passes a null layer to the overload below.
			return CreateNew((FlatRedBall.Graphics.Layer)null);
		}
		
		public static NewBaron.Entities.GameScreen.PoisonCloud CreateNew(FlatRedBall.Graphics.Layer layer)
		{
            // Throws when Initialize never ran, was handed an empty name, or Destroy has run
            // since.
            if(string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            
			var toReturn = new NewBaron.Entities.GameScreen.PoisonCloud(mContentManagerName, false); 
			toReturn.AddToManagers(layer);
            // With no list set, the cloud is still created, added to the managers and returned,
            // but no screen list holds it.
            if(mScreenListReference != null)
            {
                mScreenListReference.Add(toReturn);
            }
            
            // Raised after the list add, so a handler sees the cloud already in the screen's list.
            if(EntitySpawned != null)
            {
                EntitySpawned(toReturn);
            }

			return toReturn;
		}

		/// <summary>
		/// A second call replaces both the name and the list.
		/// </summary>
		public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PoisonCloud> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}

		public static void Destroy()
		{
			mContentManagerName = null;
			mScreenListReference = null;
            mPool.Clear();
            EntitySpawned = null;
		}

        private static void FactoryInitialize()
        {
            for(int i = 0; i < 20; i++)
            {
                var entity = new NewBaron.Entities.GameScreen.PoisonCloud(mContentManagerName, false);
                mPool.AddToPool(entity);
            }
        }

            
        public static void MakeUnused(NewBaron.Entities.GameScreen.PoisonCloud objectToMakeUnused)
        {
            MakeUnused(objectToMakeUnused, true);
        }
        
        public static void MakeUnused(NewBaron.Entities.GameScreen.PoisonCloud objectToMakeUnused, bool callDestroy)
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
		
        private static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PoisonCloud> mScreenListReference;
        /// <summary>
        /// Public field; Destroy sets it to null, removing every handler at once.
        /// </summary>
        public static Action<NewBaron.Entities.GameScreen.PoisonCloud> EntitySpawned;
        
        private static PoisonCloudFactory mSelf;
        public static PoisonCloudFactory Self
        {
            get 
            {
                if (mSelf == null)
                    mSelf = new PoisonCloudFactory();

                return mSelf; 
            }
        }
        
        static PoolList<NewBaron.Entities.GameScreen.PoisonCloud> mPool = new PoolList<NewBaron.Entities.GameScreen.PoisonCloud>();

		#endregion
	}
}
