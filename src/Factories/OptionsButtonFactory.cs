/*
 * Produces OptionsButton entities for the screen that last called Initialize. Each button is added
 * to the managers on an optional layer, stored in the screen's list when one is set, and passed to
 * EntitySpawned. Since all state is static and shared, Initialize must run before any CreateNew.
 * Destroy clears the name, list, pool and handlers so a later screen starts clean.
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
using NewBaron.Entities.GeneralGui;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;






namespace NewBaron.Factories
{
	public class OptionsButtonFactory : NewBaron.Performance.IEntityFactory
	{
		/// <summary>
		/// Null until Initialize and after Destroy. CreateNew throws while it is null or empty, and
		/// otherwise builds every button with it.
		/// </summary>
		static string mContentManagerName;
		
		/// <summary>
		/// Gets each new button when not null. A null list means the button is still created and
		/// added to the managers, but tracked by no list.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.OptionsButton> ScreenListReference
		{
			get{ return mScreenListReference; }
			set{ mScreenListReference = value; }
		}
		static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.OptionsButton> mScreenListReference;
		
		
		/// <summary>
		/// Populated only by FactoryInitialize and cleared by Destroy. CreateNew always builds a
		/// new button instead of using this pool.
		/// </summary>
		private static NewBaron.Performance.PoolList<NewBaron.Entities.GeneralGui.OptionsButton> mPool = new NewBaron.Performance.PoolList<NewBaron.Entities.GeneralGui.OptionsButton>();

        /// <summary>
        /// Runs after the button is fully registered in the managers and list. Destroy sets it to
        /// null, removing all handlers at once.
        /// </summary>
        public static Action<Entities.GeneralGui.OptionsButton> EntitySpawned;

        /// <summary>
        /// Creates a new NewBaron.Entities.GeneralGui.OptionsButton and adds it to the current screen via FlatRedBallServices.Global.
        /// </summary>
        /// <returns>The created NewBaron.Entities.GeneralGui.OptionsButton.</returns>
        public static NewBaron.Entities.GeneralGui.OptionsButton CreateNew()
		{
		    return CreateNew(null);
		}
		
		/// <summary>
        /// Creates a new NewBaron.Entities.GeneralGui.OptionsButton and adds it to the argument Layer or Screen.
        /// </summary>
        /// <returns>The created NewBaron.Entities.GeneralGui.OptionsButton.</returns>
		public static NewBaron.Entities.GeneralGui.OptionsButton CreateNew(FlatRedBall.Graphics.Layer layer)
		{
			// An empty name is rejected here just like null, because IsNullOrEmpty is used.
			if(string.IsNullOrEmpty(mContentManagerName))
			{
				throw new System.Exception("You must first initialize the factory to use it.");
			}
			NewBaron.Entities.GeneralGui.OptionsButton returnValue = null;
            returnValue = new OptionsButton(mContentManagerName, false);
            OptionsButton asPositionedObject = returnValue as OptionsButton;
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

        public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.OptionsButton> listFromScreen, string contentManager)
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

            // Fills the pool with 20 buttons built from mContentManagerName, so it needs
            // Initialize to have set that name first.
            for (int i = 0; i < 20; i++)
            {
                NewBaron.Entities.GeneralGui.OptionsButton newEntity = new OptionsButton(mContentManagerName, false);
                mPool.AddToPool(newEntity);
            }

        }

        public static void MakeUnused(NewBaron.Entities.GeneralGui.OptionsButton objectToMakeUnused)
		{
            MakeUnused(objectToMakeUnused, true);
		}

        /// <summary>
        /// The button is destroyed only if callDestroy is true. With false, nothing happens to it
        /// and it is not pooled.
        /// </summary>
        public static void MakeUnused(NewBaron.Entities.GeneralGui.OptionsButton objectToMakeUnused, bool callDestroy)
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

        private static OptionsButtonFactory mSelf;
        /// <summary>
        /// The instance is created on first read. Its explicit IEntityFactory members route to the
        /// static overloads, so interface callers get the same registered button.
        /// </summary>
        public static OptionsButtonFactory Self
        {
            get
            {
                if (mSelf == null)
                {
                    mSelf = new OptionsButtonFactory();
                }
                return mSelf;
            }
        }

    }
}
