/*
 * Produces popup frames for a screen that first calls Initialize with its list and a content
 * manager name. Each CreateNew builds a frame from that name, registers it with the managers on
 * the chosen layer, adds it to the stored list if there is one, and then notifies EntitySpawned
 * subscribers. Destroy resets all of this static state. After that, CreateNew throws until the
 * next Initialize. Through Self, the same creation path is open to code that only knows
 * IEntityFactory.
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
	public class PopupFrameFactory : NewBaron.Performance.IEntityFactory
	{
		static string mContentManagerName;
		
		#region Properties

		/// <summary>
		/// Reads and writes the same field Initialize sets; assigning null here stops new frames
		/// from being added to any list.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.PopupFrame> ScreenListReference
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

		public static NewBaron.Entities.GeneralGui.PopupFrame CreateNew()
		{
			return CreateNew((FlatRedBall.Graphics.Layer)null);
		}
		
		/// <summary>
		/// The steps run in a fixed order: the null-or-empty name check, construction, adding to
		/// the managers, adding to the list, then the event. Any handler therefore runs on a fully
		/// registered frame.
		/// </summary>
		public static NewBaron.Entities.GeneralGui.PopupFrame CreateNew(FlatRedBall.Graphics.Layer layer)
		{
            // Null and empty names are both rejected, so a frame is never built without a content
            // manager name.
            if(string.IsNullOrEmpty(mContentManagerName))
            {
                throw new Exception("You must first initialize the factory to use it.");
            }
            
			var toReturn = new NewBaron.Entities.GeneralGui.PopupFrame(mContentManagerName, false); 
			toReturn.AddToManagers(layer);
            if(mScreenListReference != null)
            {
                mScreenListReference.Add(toReturn);
            }
            
            // The null check keeps creation working when nobody has subscribed.
            if(EntitySpawned != null)
            {
                EntitySpawned(toReturn);
            }

			return toReturn;
		}

		/// <summary>
		/// Both values are kept in static fields, so only the most recent screen to call this
		/// receives new frames.
		/// </summary>
		public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.PopupFrame> listFromScreen, string contentManager)
		{
			mContentManagerName = contentManager;
			mScreenListReference = listFromScreen;
		}

		/// <summary>
		/// Clears the static state shared by every caller; the Self instance survives.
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
                var entity = new NewBaron.Entities.GeneralGui.PopupFrame(mContentManagerName, false);
                mPool.AddToPool(entity);
            }
        }

            
        public static void MakeUnused(NewBaron.Entities.GeneralGui.PopupFrame objectToMakeUnused)
        {
            MakeUnused(objectToMakeUnused, true);
        }
        
        public static void MakeUnused(NewBaron.Entities.GeneralGui.PopupFrame objectToMakeUnused, bool callDestroy)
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
        /// Returns the frame typed as object, for callers holding only an IEntityFactory.
        /// </summary>
        object IEntityFactory.CreateNew(FlatRedBall.Graphics.Layer layer)
        {
            return CreateNew(layer);
        }
        #endregion

        #region Fields
		
        private static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.PopupFrame> mScreenListReference;
        public static Action<NewBaron.Entities.GeneralGui.PopupFrame> EntitySpawned;
        
        private static PopupFrameFactory mSelf;
        public static PopupFrameFactory Self
        {
            get 
            {
                if (mSelf == null)
                    mSelf = new PopupFrameFactory();

                return mSelf; 
            }
        }
        
        static PoolList<NewBaron.Entities.GeneralGui.PopupFrame> mPool = new PoolList<NewBaron.Entities.GeneralGui.PopupFrame>();

		#endregion
	}
}
