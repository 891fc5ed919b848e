/*
 * Spawns TextAlphaBeta entities from a content manager name and list that Initialize stores in
 * static fields. CreateNew checks that the name is set, builds the entity, adds it to the managers
 * on the requested layer, adds it to the list if one is stored, and fires EntitySpawned. Destroy
 * empties that state, and CreateNew then throws until Initialize runs again. Self supplies one
 * shared instance so creation also works through IEntityFactory.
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
	public class TextAlphaBetaFactory : NewBaron.Performance.IEntityFactory
	{
		/// <summary>
		/// CreateNew reads this on every call; Initialize and Destroy are its only writers.
		/// </summary>
		static string mContentManagerName;
		
		#region Properties

		/// <summary>
		/// Exposes the list that receives new entities; writing it leaves the content manager name
		/// unchanged.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta> ScreenListReference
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

		public static NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta CreateNew()
		{
			return CreateNew((FlatRedBall.Graphics.Layer)null);
		}
		
		/// <summary>
		/// AddToManagers runs before the list add, and the list add before the event, so by the
		/// time EntitySpawned handlers run, the entity is already managed and listed.
		/// </summary>
		public static NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta CreateNew(FlatRedBall.Graphics.Layer layer)
		{
            // Catches use before Initialize, after Destroy, or with an empty name.
            if(string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            
			var toReturn = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(mContentManagerName, false); 
			toReturn.AddToManagers(layer);
            // Without a list the entity is still created and returned, just not tracked by a
            // screen list.
            if(mScreenListReference != null)
            {
                mScreenListReference.Add(toReturn);
            }
            
            // The event is a plain delegate field, so the null check avoids invoking it with no
            // subscribers.
            if(EntitySpawned != null)
            {
                EntitySpawned(toReturn);
            }

			return toReturn;
		}

		/// <summary>
		/// A later call overwrites both the name and the list for every caller.
		/// </summary>
		public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}

		/// <summary>
		/// Removes all EntitySpawned handlers too; anyone subscribing must do it again after the
		/// next Initialize.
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
                var entity = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(mContentManagerName, false);
                mPool.AddToPool(entity);
            }
        }

            
        public static void MakeUnused(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta objectToMakeUnused)
        {
            MakeUnused(objectToMakeUnused, true);
        }
        
        public static void MakeUnused(NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta objectToMakeUnused, bool callDestroy)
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
		
        private static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta> mScreenListReference;
        public static Action<NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta> EntitySpawned;
        
        private static TextAlphaBetaFactory mSelf;
        /// <summary>
        /// Lazily created and then kept; Destroy does not reset it.
        /// </summary>
        public static TextAlphaBetaFactory Self
        {
            get 
            {
                if (mSelf == null)
                    mSelf = new TextAlphaBetaFactory();

                return mSelf; 
            }
        }
        
        static PoolList<NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta> mPool = new PoolList<NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta>();

		#endregion
	}
}
