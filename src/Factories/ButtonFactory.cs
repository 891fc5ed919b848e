/*
 * Creates level-selection Button entities for the screen that last called Initialize. Each new
 * button is registered with the engine managers on an optional layer, added to the screen's list,
 * and announced through EntitySpawned. Initialize stores the content manager name and the list in
 * static fields that every call shares, so it must run before any CreateNew. Destroy clears those
 * fields again, along with the pool and the spawn handlers.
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
using NewBaron.Entities.LevelSelection;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;






namespace NewBaron.Factories
{
	public class ButtonFactory : NewBaron.Performance.IEntityFactory
	{
		/// <summary>
		/// Null or empty until Initialize runs, and again after Destroy. CreateNew throws while it
		/// is unset, and every new Button is built against this content manager.
		/// </summary>
		static string mContentManagerName;
		
		/// <summary>
		/// Screen-owned list that receives each created Button. While it is null, CreateNew still
		/// builds the button and adds it to the managers, but no list tracks it.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.LevelSelection.Button> ScreenListReference
		{
			get{ return mScreenListReference; }
			set{ mScreenListReference = value; }
		}
		static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.LevelSelection.Button> mScreenListReference;
		
		
		/// <summary>
		/// Filled only by FactoryInitialize and emptied by Destroy. CreateNew builds a fresh
		/// instance instead of drawing from this pool.
		/// </summary>
		private static NewBaron.Performance.PoolList<NewBaron.Entities.LevelSelection.Button> mPool = new NewBaron.Performance.PoolList<NewBaron.Entities.LevelSelection.Button>();

        /// <summary>
        /// Invoked after the button is in the managers and the screen list, so handlers see it
        /// fully registered. Destroy sets this to null, which drops every subscriber.
        /// </summary>
        public static Action<Entities.LevelSelection.Button> EntitySpawned;

        /// <summary>
        /// Creates a new NewBaron.Entities.LevelSelection.Button and adds it to the current screen via FlatRedBallServices.Global.
        /// </summary>
        /// <returns>The created NewBaron.Entities.LevelSelection.Button.</returns>
        public static NewBaron.Entities.LevelSelection.Button CreateNew()
		{
		    return CreateNew(null);
		}
		
		/// <summary>
        /// Creates a new NewBaron.Entities.LevelSelection.Button and adds it to the argument Layer or Screen.
        /// </summary>
        /// <returns>The created NewBaron.Entities.LevelSelection.Button.</returns>
		public static NewBaron.Entities.LevelSelection.Button CreateNew(FlatRedBall.Graphics.Layer layer)
		{
			// Because IsNullOrEmpty is used, an empty name passed to Initialize fails here just as
			// a missing call does.
			if(string.IsNullOrEmpty(mContentManagerName))
			{
				throw new System.Exception("You must first initialize the factory to use it.");
			}
			NewBaron.Entities.LevelSelection.Button returnValue = null;
            returnValue = new Button(mContentManagerName, false);
            Button asPositionedObject = returnValue as Button;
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

        public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.LevelSelection.Button> listFromScreen, string contentManager)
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

            // Builds 20 buttons with the current content manager name and pools them. It reads
            // mContentManagerName, so it relies on Initialize having run first.
            for (int i = 0; i < 20; i++)
            {
                NewBaron.Entities.LevelSelection.Button newEntity = new Button(mContentManagerName, false);
                mPool.AddToPool(newEntity);
            }

        }

        public static void MakeUnused(NewBaron.Entities.LevelSelection.Button objectToMakeUnused)
		{
            MakeUnused(objectToMakeUnused, true);
		}

        /// <summary>
        /// Destroy runs only when callDestroy is true. With false, this leaves the object untouched
        /// and does not return it to the pool.
        /// </summary>
        public static void MakeUnused(NewBaron.Entities.LevelSelection.Button objectToMakeUnused, bool callDestroy)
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

        private static ButtonFactory mSelf;
        /// <summary>
        /// Created lazily on first access. The instance holds no state of its own, since every
        /// field is static. Its explicit IEntityFactory members forward to the static CreateNew
        /// overloads.
        /// </summary>
        public static ButtonFactory Self
        {
            get
            {
                if (mSelf == null)
                {
                    mSelf = new ButtonFactory();
                }
                return mSelf;
            }
        }

    }
}
