/*
 * Supplies TextJupiterCrash entities to the screen that last called Initialize with its list and
 * content manager name. CreateNew builds each entity with that name, adds it to the managers on
 * the given layer, appends it to the stored list, and lets EntitySpawned subscribers react.
 * Initialize must come first. Destroy clears the name, list and subscribers, so creation throws
 * until Initialize runs again. Self lazily creates one instance whose IEntityFactory members
 * forward to the static CreateNew overloads.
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
	public class TextJupiterCrashFactory : NewBaron.Performance.IEntityFactory
	{
		/// <summary>
		/// Null until Initialize runs and null again after Destroy; CreateNew treats null and empty
		/// alike.
		/// </summary>
		static string mContentManagerName;
		
		#region Properties

		/// <summary>
		/// Assigning a different list here changes where later entities go but does not initialize
		/// the factory.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash> ScreenListReference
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

		public static NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash CreateNew()
		{
			// Shorthand that hands a null layer to the overload below.
			return CreateNew((FlatRedBall.Graphics.Layer)null);
		}
		
		/// <summary>
		/// The order is fixed: check the name, construct, add to the managers, add to the list,
		/// then raise the event. Handlers therefore see a finished, listed entity.
		/// </summary>
		public static NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash CreateNew(FlatRedBall.Graphics.Layer layer)
		{
            // Throws if Initialize has not run, received an empty name, or was undone by Destroy.
            if(string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            
			var toReturn = new NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash(mContentManagerName, false); 
			toReturn.AddToManagers(layer);
            // When the screen passed a null list, this is skipped and the entity is only returned.
            if(mScreenListReference != null)
            {
                mScreenListReference.Add(toReturn);
            }
            
            if(EntitySpawned != null)
            {
                EntitySpawned(toReturn);
            }

			return toReturn;
		}

		/// <summary>
		/// Both fields are static, so calling this again from another screen redirects every later
		/// CreateNew.
		/// </summary>
		public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}

		/// <summary>
		/// Also sets EntitySpawned to null, so existing handlers stop being called.
		/// </summary>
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
                var entity = new NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash(mContentManagerName, false);
                mPool.AddToPool(entity);
            }
        }

            
        public static void MakeUnused(NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash objectToMakeUnused)
        {
            // Defaults callDestroy to true, so the entity's own Destroy runs.
            MakeUnused(objectToMakeUnused, true);
        }
        
        public static void MakeUnused(NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash objectToMakeUnused, bool callDestroy)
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

        /// <summary>
        /// Returns the entity as object for callers that only hold an IEntityFactory.
        /// </summary>
        object IEntityFactory.CreateNew(FlatRedBall.Graphics.Layer layer)
        {
            return CreateNew(layer);
        }
        #endregion

        #region Fields
		
        private static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash> mScreenListReference;
        public static Action<NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash> EntitySpawned;
        
        private static TextJupiterCrashFactory mSelf;
        public static TextJupiterCrashFactory Self
        {
            get 
            {
                if (mSelf == null)
                    mSelf = new TextJupiterCrashFactory();

                return mSelf; 
            }
        }
        
        static PoolList<NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash> mPool = new PoolList<NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash>();

		#endregion
	}
}
