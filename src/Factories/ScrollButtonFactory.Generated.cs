/*
 * Makes scroll buttons for whichever screen last called Initialize, which stores a content manager
 * name and that screen's list. CreateNew needs that name: it builds the button, adds it to the
 * managers on the passed layer, puts it in the stored list when present, and invokes
 * EntitySpawned. Destroy nulls the name, the list and the event, so later CreateNew calls throw.
 * Self is a lazily made instance so the interface members, which forward to the static overloads,
 * have something to be called on.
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
	public class ScrollButtonFactory : NewBaron.Performance.IEntityFactory
	{
		static string mContentManagerName;
		
		#region Properties

		/// <summary>
		/// Changing this after Initialize redirects later buttons to another list but keeps the
		/// original content manager name.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.ScrollButton> ScreenListReference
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

		public static NewBaron.Entities.GeneralGui.ScrollButton CreateNew()
		{
			// Same as the layered overload with a null layer.
			return CreateNew((FlatRedBall.Graphics.Layer)null);
		}
		
		public static NewBaron.Entities.GeneralGui.ScrollButton CreateNew(FlatRedBall.Graphics.Layer layer)
		{
            // Guards every creation path, including the interface ones, since they all end up
            // here.
            if(string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            
			var toReturn = new NewBaron.Entities.GeneralGui.ScrollButton(mContentManagerName, false); 
			toReturn.AddToManagers(layer);
            // A null list is skipped quietly; the button is still returned to the caller.
            if(mScreenListReference != null)
            {
                mScreenListReference.Add(toReturn);
            }
            
            // Fired last, after the list add, so subscribers can rely on the button being in the
            // screen's list.
            if(EntitySpawned != null)
            {
                EntitySpawned(toReturn);
            }

			return toReturn;
		}

		/// <summary>
		/// Must precede CreateNew; a null or empty contentManager here makes later creation throw.
		/// </summary>
		public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.ScrollButton> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}

		/// <summary>
		/// After this, CreateNew throws until Initialize is called again.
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
                var entity = new NewBaron.Entities.GeneralGui.ScrollButton(mContentManagerName, false);
                mPool.AddToPool(entity);
            }
        }

            
        public static void MakeUnused(NewBaron.Entities.GeneralGui.ScrollButton objectToMakeUnused)
        {
            MakeUnused(objectToMakeUnused, true);
        }
        
        public static void MakeUnused(NewBaron.Entities.GeneralGui.ScrollButton objectToMakeUnused, bool callDestroy)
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
		
        private static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.ScrollButton> mScreenListReference;
        public static Action<NewBaron.Entities.GeneralGui.ScrollButton> EntitySpawned;
        
        private static ScrollButtonFactory mSelf;
        /// <summary>
        /// Built the first time it is read and returned on every later read, including after
        /// Destroy.
        /// </summary>
        public static ScrollButtonFactory Self
        {
            get 
            {
                if (mSelf == null)
                    mSelf = new ScrollButtonFactory();

                return mSelf; 
            }
        }
        
        static PoolList<NewBaron.Entities.GeneralGui.ScrollButton> mPool = new PoolList<NewBaron.Entities.GeneralGui.ScrollButton>();

		#endregion
	}
}
