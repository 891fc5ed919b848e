/*
 * Builds MultiButtonMenu entities for the screen that called Initialize. Each new menu is added to
 * the managers on the given layer, appended to the screen's list when one is set, and handed to
 * EntitySpawned. All state is static, so Initialize must precede CreateNew. Destroy returns the
 * factory to its uninitialized state by clearing the name, list, pool and handlers.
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
	public class MultiButtonMenuFactory : NewBaron.Performance.IEntityFactory
	{
		/// <summary>
		/// Holds the content manager passed to Initialize. CreateNew refuses to run while it is
		/// null or empty, and Destroy sets it back to null.
		/// </summary>
		static string mContentManagerName;
		
		/// <summary>
		/// Target list for each created menu. When it is null, creation still succeeds and the menu
		/// is added to the managers, but no list tracks it.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.MultiButtonMenu> ScreenListReference
		{
			get{ return mScreenListReference; }
			set{ mScreenListReference = value; }
		}
		static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.MultiButtonMenu> mScreenListReference;
		
		
		/// <summary>
		/// Receives entries only from FactoryInitialize and is emptied by Destroy. CreateNew does
		/// not take menus from it.
		/// </summary>
		private static NewBaron.Performance.PoolList<NewBaron.Entities.GeneralGui.MultiButtonMenu> mPool = new NewBaron.Performance.PoolList<NewBaron.Entities.GeneralGui.MultiButtonMenu>();

        /// <summary>
        /// Called after the menu has been added to the managers and the screen list. Destroy clears
        /// it, so subscribers do not outlive the screen.
        /// </summary>
        public static Action<Entities.GeneralGui.MultiButtonMenu> EntitySpawned;

        /// <summary>
        /// Creates a new NewBaron.Entities.GeneralGui.MultiButtonMenu and adds it to the current screen via FlatRedBallServices.Global.
        /// </summary>
        /// <returns>The created NewBaron.Entities.GeneralGui.MultiButtonMenu.</returns>
        public static NewBaron.Entities.GeneralGui.MultiButtonMenu CreateNew()
		{
		    return CreateNew(null);
		}
		
		/// <summary>
        /// Creates a new NewBaron.Entities.GeneralGui.MultiButtonMenu and adds it to the argument Layer or Screen.
        /// </summary>
        /// <returns>The created NewBaron.Entities.GeneralGui.MultiButtonMenu.</returns>
		public static NewBaron.Entities.GeneralGui.MultiButtonMenu CreateNew(FlatRedBall.Graphics.Layer layer)
		{
			// IsNullOrEmpty makes an empty content manager name behave like a missing Initialize
			// call.
			if(string.IsNullOrEmpty(mContentManagerName))
			{
				throw new System.Exception("You must first initialize the factory to use it.");
			}
			NewBaron.Entities.GeneralGui.MultiButtonMenu returnValue = null;
            returnValue = new MultiButtonMenu(mContentManagerName, false);
            MultiButtonMenu asPositionedObject = returnValue as MultiButtonMenu;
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

        public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.MultiButtonMenu> listFromScreen, string contentManager)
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

            // Creates 20 menus up front and places them in the pool. It uses mContentManagerName,
            // so Initialize must have run first.
            for (int i = 0; i < 20; i++)
            {
                NewBaron.Entities.GeneralGui.MultiButtonMenu newEntity = new MultiButtonMenu(mContentManagerName, false);
                mPool.AddToPool(newEntity);
            }

        }

        public static void MakeUnused(NewBaron.Entities.GeneralGui.MultiButtonMenu objectToMakeUnused)
		{
            MakeUnused(objectToMakeUnused, true);
		}

        /// <summary>
        /// Destroy is called only for a true callDestroy. A false value leaves the menu untouched
        /// and outside the pool.
        /// </summary>
        public static void MakeUnused(NewBaron.Entities.GeneralGui.MultiButtonMenu objectToMakeUnused, bool callDestroy)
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

        private static MultiButtonMenuFactory mSelf;
        /// <summary>
        /// Lazily instantiated on first access. It lets the static creation methods be used through
        /// IEntityFactory, whose explicit members simply forward to them.
        /// </summary>
        public static MultiButtonMenuFactory Self
        {
            get
            {
                if (mSelf == null)
                {
                    mSelf = new MultiButtonMenuFactory();
                }
                return mSelf;
            }
        }

    }
}
