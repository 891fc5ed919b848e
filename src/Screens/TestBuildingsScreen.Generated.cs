#if ANDROID || IOS || DESKTOP_GL
#define REQUIRES_PRIMARY_THREAD_LOADING
#endif
using System;


namespace NewBaron.Screens
{
	public partial class TestBuildingsScreen : FlatRedBall.Screens.Screen
	{
		#region Fields

		NewBaron.Entities.GameScreen.BuildingBase BuildingBaseInstance;
		#endregion

        #region Methods

        public TestBuildingsScreen() : base ("TestBuildingsScreen")
		{
		}

        public override void Initialize(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
            BuildingBaseInstance = new NewBaron.Entities.GameScreen.BuildingBase(ContentManagerName, false);
            BuildingBaseInstance.Name = "BuildingBaseInstance";

			PostInitialize();
			base.Initialize(addToManagers);
			if (addToManagers)
			{
			    AddToManagers();
			}
		}

		public override void AddToManagers()
		{
			BuildingBaseInstance.AddToManagers(mLayer);
			base.AddToManagers();
			AddToManagersBottomUp();
			CustomInitialize();
		}

        
        
        public override void Activity(bool firstTimeCalled)
		{
			if (!IsPaused)
			{
				BuildingBaseInstance.Activity();
			}
			base.Activity(firstTimeCalled);
			if (!IsActivityFinished)
			{
				CustomActivity(firstTimeCalled);
			}

		}

        public override void Destroy()
		{
			if (BuildingBaseInstance != null)
			{
				BuildingBaseInstance.Destroy();
				BuildingBaseInstance.Detach();
			}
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
			BuildingBaseInstance.RemoveFromManagers();
		}
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			if (callOnContainedElements)
			{
				BuildingBaseInstance.AssignCustomVariables(true);
			}
		}	
		public virtual void ConvertToManuallyUpdated()
		{
			BuildingBaseInstance.ConvertToManuallyUpdated();
		}
		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
            NewBaron.Entities.GameScreen.BuildingBase.LoadStaticContent(contentManagerName);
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
