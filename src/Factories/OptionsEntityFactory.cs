/*
 * Creates title-screen OptionsEntity objects for the screen that called Initialize. Each new
 * entity is added to the managers on an optional layer, placed in the screen's list when one is
 * set, and passed to EntitySpawned. Because the content manager name, list and handlers are
 * static, Initialize must come before CreateNew. Destroy clears all of it, including the pool.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.IO.Csv;
using FlatRedBall.IO;
using FlatRedBall.Screens;
using NewBaron.Entities.Title;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;






namespace NewBaron.Factories
{
	public class OptionsEntityFactory : NewBaron.Performance.IEntityFactory
	{
		/// <summary>
		/// Set by Initialize and reset to null by Destroy. While it is null or empty, CreateNew
		/// throws rather than building an entity.
		/// </summary>
		static string mContentManagerName;
		
		/// <summary>
		/// Each created entity is added here when it is not null. Otherwise the entity lives in the
		/// managers but no list tracks it.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Title.OptionsEntity> ScreenListReference
		{
			get{ return mScreenListReference; }
			set{ mScreenListReference = value; }
		}
		static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Title.OptionsEntity> mScreenListReference;
		
		
		/// <summary>
		/// Only FactoryInitialize adds to this pool, and Destroy empties it. CreateNew constructs a
		/// new OptionsEntity each time.
		/// </summary>
		private static NewBaron.Performance.PoolList<NewBaron.Entities.Title.OptionsEntity> mPool = new NewBaron.Performance.PoolList<NewBaron.Entities.Title.OptionsEntity>();

        /// <summary>
        /// Invoked once the entity is in the managers and the screen list. Destroy sets it to null
        /// so old subscribers are dropped.
        /// </summary>
        public static Action<Entities.Title.OptionsEntity> EntitySpawned;

        /// <summary>
        /// Creates a new NewBaron.Entities.Title.OptionsEntity and adds it to the current screen via FlatRedBallServices.Global.
        /// </summary>
        /// <returns>The created NewBaron.Entities.Title.OptionsEntity.</returns>
        public static NewBaron.Entities.Title.OptionsEntity CreateNew()
		{
		    return CreateNew(null);
		}
		
		/// <summary>
        /// Creates a new NewBaron.Entities.Title.OptionsEntity and adds it to the argument Layer or Screen.
        /// </summary>
        /// <returns>The created NewBaron.Entities.Title.OptionsEntity.</returns>
		public static NewBaron.Entities.Title.OptionsEntity CreateNew(FlatRedBall.Graphics.Layer layer)
		{
			// IsNullOrEmpty treats an empty content manager name the same as an uninitialized
			// factory.
			if(string.IsNullOrEmpty(mContentManagerName))
			{
				throw new System.Exception("You must first initialize the factory to use it.");
			}
			NewBaron.Entities.Title.OptionsEntity returnValue = null;
            returnValue = new OptionsEntity(mContentManagerName, false);
            OptionsEntity asPositionedObject = returnValue as OptionsEntity;
            asPositionedObject.AddToManagers(layer);
			
			if(ScreenListReference != null)
			{
				ScreenListReference.Add(returnValue);
	  	    }

            if (EntitySpawned != null)
            {
                EntitySpawned(returnValue);
            }

            return returnValue;

        }

        public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Title.OptionsEntity> listFromScreen, string contentManager)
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

            // Preallocates 20 entities into the pool using mContentManagerName, which Initialize
            // must have set beforehand.
            for (int i = 0; i < 20; i++)
            {
                NewBaron.Entities.Title.OptionsEntity newEntity = new OptionsEntity(mContentManagerName, false);
                mPool.AddToPool(newEntity);
            }

        }

        public static void MakeUnused(NewBaron.Entities.Title.OptionsEntity objectToMakeUnused)
		{
            MakeUnused(objectToMakeUnused, true);
		}

        /// <summary>
        /// Destroy is called only when callDestroy is true. False leaves the entity untouched and
        /// unpooled.
        /// </summary>
        public static void MakeUnused(NewBaron.Entities.Title.OptionsEntity objectToMakeUnused, bool callDestroy)
		{
            if (callDestroy)
            {
                objectToMakeUnused.Destroy();
            }
		}

        object NewBaron.Performance.IEntityFactory.CreateNew()
        {
            return CreateNew();
        }

        object NewBaron.Performance.IEntityFactory.CreateNew(FlatRedBall.Graphics.Layer layer)
        {
            return CreateNew(layer);
        }

        private static OptionsEntityFactory mSelf;
        /// <summary>
        /// Lazily created on first access. Through its explicit interface members it forwards
        /// IEntityFactory calls to the static CreateNew overloads.
        /// </summary>
        public static OptionsEntityFactory Self
        {
            get
            {
                if (mSelf == null)
                {
                    mSelf = new OptionsEntityFactory();
                }
                return mSelf;
            }
        }

    }
}
