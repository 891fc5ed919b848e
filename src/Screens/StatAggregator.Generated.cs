#if ANDROID || IOS || DESKTOP_GL
#define REQUIRES_PRIMARY_THREAD_LOADING
#endif
using System;


namespace NewBaron.Screens
{
	public partial class StatAggregator : FlatRedBall.Screens.Screen
	{
        #region Methods

        public StatAggregator() : base ("StatAggregator")
		{
		}

        public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);

			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
			    AddToManagers();
			}
		}

		public override void AddToManagers()
		{
			base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
		}

        
        
        public override void Activity(bool firstTimeCalled)
		{
			base.Activity(firstTimeCalled);
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}

		}

        public override void Destroy()
		{
			base.Destroy();
			CustomDestroy();
		}

        public virtual void PostInitialize()
		{
			var oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public virtual void AddToManagersBottomUp()
		{
			CameraSetup.ResetCamera(FlatRedBall.SpriteManager.Camera);
			AssignCustomVariables(false);
		}
		public virtual void RemoveFromManagers()
		{
		}
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
		}	
		public virtual void ConvertToManuallyUpdated()
		{
		}
		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			CustomLoadStaticContent(contentManagerName);
		}
        #endregion


        #region Extra Methods
        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
		{
			return null;
		}
		public static object GetFile(string memberName)
		{
			return null;
		}
		object GetMember(string memberName)
		{
			return null;
		}
        #endregion
    }
}
