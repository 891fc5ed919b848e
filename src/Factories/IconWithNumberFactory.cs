/*
 * Creates HUD IconWithNumber entities for the screen that last called Initialize. Each icon is
 * registered with the engine managers on an optional layer, added to the screen's list, and passed
 * to EntitySpawned. The content manager name, list and handlers live in static fields shared by
 * all calls, so Initialize has to come before CreateNew. Destroy resets them, together with the
 * pool, for the next screen.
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
using NewBaron.Entities.GameScreen.Hud;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;






namespace NewBaron.Factories
{
	public class IconWithNumberFactory : NewBaron.Performance.IEntityFactory
	{
		/// <summary>
		/// Set by Initialize and cleared by Destroy. While it is null or empty, CreateNew throws
		/// instead of building an icon. Once set, every icon is constructed with this content
		/// manager.
		/// </summary>
		static string mContentManagerName;
		
		/// <summary>
		/// Each icon made by CreateNew is appended to this list when it is not null. With a null
		/// list, the icon still exists in the managers but is tracked by no list.
		/// </summary>
		public static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.IconWithNumber> ScreenListReference
		{
			get{ return mScreenListReference; }
			set{ mScreenListReference = value; }
		}
		static FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.IconWithNumber> mScreenListReference;
		
		
		/// <summary>
		/// Only FactoryInitialize adds to this pool, and Destroy clears it. CreateNew constructs a
		/// new icon each time rather than taking one from here.
		/// </summary>
		private static NewBaron.Performance.PoolList<NewBaron.Entities.GameScreen.Hud.IconWithNumber> mPool = new NewBaron.Performance.PoolList<NewBaron.Entities.GameScreen.Hud.IconWithNumber>();

        /// <summary>
        /// Fires once per created icon, after AddToManagers and the list add. Destroy nulls it, so
        /// handlers from an earlier screen do not carry over.
        /// </summary>
        public static Action<Entities.GameScreen.Hud.IconWithNumber> EntitySpawned;

        /// <summary>
        /// Creates a new NewBaron.Entities.GameScreen.Hud.IconWithNumber and adds it to the current screen via FlatRedBallServices.Global.
        /// </summary>
        /// <returns>The created NewBaron.Entities.GameScreen.Hud.IconWithNumber.</returns>
        public static NewBaron.Entities.GameScreen.Hud.IconWithNumber CreateNew()
		{
		    return CreateNew(null);
		}
		
		/// <summary>
        /// Creates a new NewBaron.Entities.GameScreen.Hud.IconWithNumber and adds it to the argument Layer or Screen.
        /// </summary>
        /// <returns>The created NewBaron.Entities.GameScreen.Hud.IconWithNumber.</returns>
		public static NewBaron.Entities.GameScreen.Hud.IconWithNumber CreateNew(FlatRedBall.Graphics.Layer layer)
		{
			// An empty string counts as uninitialized here, the same as null.
			if(string.IsNullOrEmpty(mContentManagerName))
			{
				throw new System.Exception("You must first initialize the factory to use it.");
			}
			NewBaron.Entities.GameScreen.Hud.IconWithNumber returnValue = null;
            returnValue = new IconWithNumber(mContentManagerName, false);
            IconWithNumber asPositionedObject = returnValue as IconWithNumber;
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

        public static void Initialize(FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.Hud.IconWithNumber> listFromScreen, string contentManager)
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

            // Preallocates 20 icons into the pool using mContentManagerName. It depends on
            // Initialize having set that name beforehand.
            for (int i = 0; i < 20; i++)
            {
                NewBaron.Entities.GameScreen.Hud.IconWithNumber newEntity = new IconWithNumber(mContentManagerName, false);
                mPool.AddToPool(newEntity);
            }

        }

        public static void MakeUnused(NewBaron.Entities.GameScreen.Hud.IconWithNumber objectToMakeUnused)
		{
            MakeUnused(objectToMakeUnused, true);
		}

        /// <summary>
        /// The object is destroyed only when callDestroy is true. Passing false leaves it as it is,
        /// without pooling it.
        /// </summary>
        public static void MakeUnused(NewBaron.Entities.GameScreen.Hud.IconWithNumber objectToMakeUnused, bool callDestroy)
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

        private static IconWithNumberFactory mSelf;
        /// <summary>
        /// Lazily creates the single instance on first read. Its explicit interface members forward
        /// to the static CreateNew overloads, so code holding an IEntityFactory gets the same
        /// registered, list-tracked icon.
        /// </summary>
        public static IconWithNumberFactory Self
        {
            get
            {
                if (mSelf == null)
                {
                    mSelf = new IconWithNumberFactory();
                }
                return mSelf;
            }
        }

    }
}
