using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using StateInterpolationPlugin;
using Microsoft.Xna.Framework;
namespace NewBaron.Entities.GameScreen
{
	public class CameraController : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable
	{
        #region Fields

        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
        protected bool mIsPaused;

        #endregion

        #region Properties

        public static string ContentManagerName { get; set; }

        public float AdjustedCameraX
        {
            get
            {
                return MathFunctions.RoundToInt(FlatRedBall.Camera.Main.X);
            }
        }

        public bool IsScrollingEnabled
        {
            get
            {
                return
                    mObjectsBlockingScrolling.Count == 0 &&
                    mIsScrollingEnabledField;

            }
            set
            {
                mIsScrollingEnabledField = value;
            }

        }
        public bool HasScrolledThisFrame { get; set; }

        public bool IsShaking
        {
            get
            {
                return SpriteManager.Camera.Instructions.Count != 0;
            }
        }


        public float AbsoluteLeftEdge
        {
            get
            {
                return FlatRedBall.Camera.Main.AbsoluteLeftXEdgeAt(0);
            }
        }


        #endregion

        #region Methods

        //Methods:
        
        bool mIsScrollingToBuilding;
        FlatRedBall.Math.RollingAverage mRollingAverage;
        
        private void CustomInitialize()
        {
            SpriteManager.Camera.AttachTo(this, true);
            SpriteManager.Camera.RelativeX = 0;
            SpriteManager.Camera.RelativeY = 0;

            MakeCamera3D(SpriteManager.Camera);

            SpriteManager.Camera.NearClipPlane = 15;
            SpriteManager.Camera.FarClipPlane = 80;


            mRollingAverage = new RollingAverage(5);

        }


        public static void MakeCamera3D(Camera camera)
        {
            camera.RelativeX = 0;
            camera.RelativeY = 0;
            camera.RelativeZ = 40;

            camera.Orthogonal = true;
            camera.OrthogonalHeight = 30;
            camera.FixAspectRatioYConstant();
        }

        public static void MakeCamera2D(Camera camera)
        {
            camera.Orthogonal = true;
            camera.OrthogonalWidth = 800;
            camera.OrthogonalHeight = 480;

            camera.X = 0;
            camera.Y = 0;
        }

        private void CustomActivity()
        {
            ScrollingActivity();

            SwayingActivity();
        }

        private void SwayingActivity()
        {
            if (mSwayingY != null)
            {
                var timeInSeconds = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                var sinResult = System.Math.Sin(timeInSeconds);

                const float snapDistance = 1.0f / 8.0f;

                float y = (float)(mSwayingY.Value + sinResult);
                y = MathFunctions.RoundFloat(y, snapDistance);

                this.Y = y;
            }
        }

        private void CustomDestroy()
        {

        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }
		
		#region This is all core stuff that I don't want 
		// in the mainly modified cs file
		
		
        public float MinimumX = -200;
        public float MaximumX = 200;

        bool mIsScrollingEnabledField = true;
                
        System.Collections.Generic.List<object> mObjectsBlockingScrolling = 
            new System.Collections.Generic.List<object>();

        private void ScrollingActivity()
        {
            bool wasScrollingStopped = Instructions.Count == 0;
            if (wasScrollingStopped)
            {
                var cursor = FlatRedBall.Gui.GuiManager.Cursor;

                HasScrolledThisFrame = false;

                float oldX = UpdateRollingAverage(cursor);
                this.X -= mRollingAverage.Average;

                if (oldX != this.X)
                {
                    HasScrolledThisFrame = true;
                }


                if (cursor.PrimaryPush)
                {
                    this.XVelocity = 0;
                }

                if (cursor.PrimaryClick)
                {
                    this.XVelocity = -mRollingAverage.Average / TimeManager.SecondDifference;
                }

                if (XVelocity != 0)
                {
                    if (System.Math.Abs(XVelocity) > 20)
                    {
                        Drag = 1.6f;
                    }
                    else
                    {
                        Drag = 3;
                    }
                }
            }
            else
            {
                Drag = 0;
            }

            this.X = System.Math.Max(this.X, MinimumX);
            this.X = System.Math.Min(this.X, MaximumX);
        }

        private float UpdateRollingAverage(FlatRedBall.Gui.Cursor cursor)
        {
            bool shouldActivelyScroll =
                cursor.IsInWindow() &&
                cursor.PrimaryDown &&
                cursor.WindowPushed == null &&
                this.Instructions.Count == 0 &&
                IsScrollingEnabled &&
                mIsScrollingToBuilding == false;


            float oldX = this.X;
            if (shouldActivelyScroll)
            {
                float xChange = cursor.WorldXChangeAt(0);

                mRollingAverage.AddValue(xChange);
            }
            else
            {
                mRollingAverage.AddValue(0);
            }
            return oldX;
        }

        public void PerformShake(ShakeVariables variables)
        {
            if (variables.NumberOfPoints > 0 && variables.Magnitude > 0)
            {
                PerformShake(
                    variables.Magnitude,
                    variables.NumberOfPoints,
                    variables.TimeBetweenPoints);
            }
        }

        public void PerformShake(float pointMagnitude, int numberOfPoints, double timeBetweenPoints)
        {
            double shakeTime = TimeManager.CurrentTime;

            Vector2 previousRelativePosition = new Vector2();

            for (int i = 0; i < numberOfPoints; i++)
            {
                shakeTime += timeBetweenPoints;

                float random = (float)FlatRedBallServices.Random.NextDouble() * MathHelper.TwoPi;

                Vector2 relativePosition = new Vector2(
                    (float)System.Math.Cos(random) * pointMagnitude,
                    (float)System.Math.Sin(random) * pointMagnitude);

                MakeInstructionForRelativeVelocity(shakeTime, relativePosition, previousRelativePosition, timeBetweenPoints);

                previousRelativePosition = relativePosition;
               
            }

            shakeTime += timeBetweenPoints;

            MakeInstructionForRelativeVelocity(shakeTime, new Vector2(), previousRelativePosition, timeBetweenPoints);
        }

        private static void MakeInstructionForRelativeVelocity(double time, Vector2 relativePosition, Vector2 previousRelativePosition, double timeBetweenPoints)
        {
            Vector3 relativeVelocity = new Vector3((relativePosition - previousRelativePosition) / (float)timeBetweenPoints, 0);

            var instruction =
                new RelativeVelocityInstruction(SpriteManager.Camera, relativeVelocity, time);

            SpriteManager.Camera.Instructions.Add(instruction);

            instruction =
                new RelativeVelocityInstruction(SpriteManager.Camera, new Vector3(), time + timeBetweenPoints);

            SpriteManager.Camera.Instructions.Add(instruction);

            // Put the camera back - this prevents getting stuck in a cutscene if the
            // game is paused
            RelativePositionInstruction endInstruction =
                new RelativePositionInstruction(
                    SpriteManager.Camera,
                    new Vector3(0, 0, SpriteManager.Camera.RelativeZ),
                    time + timeBetweenPoints);

            SpriteManager.Camera.Instructions.Add(endInstruction);
        }

        public void AddScrollingBlocker(object objectToAdd)
        {
            if (mObjectsBlockingScrolling.Contains(objectToAdd) == false)
            {
                mObjectsBlockingScrolling.Add(objectToAdd);
            }
        }

        public void RemoveScrollingBlocker(object objectToRemove)
        {
            mObjectsBlockingScrolling.Remove(objectToRemove);
        }

        System.Nullable<float> mSwayingY;

        public void SetOceanSwaying()
        {
            mSwayingY = this.Y;
        }
        public void SetOceanSwaying(float averageY)
        {
            mSwayingY = averageY;
        }

        public void ShowBuildingDeath(PositionedObject target)
        {
            var tweener = this.Tween("X").To(target.X).During(1).Using(FlatRedBall.Glue.StateInterpolation.InterpolationType.Back, FlatRedBall.Glue.StateInterpolation.Easing.Out);
            tweener.Ended += () => mIsScrollingToBuilding = false;

            mIsScrollingToBuilding = true;
        }

        public override void UpdateDependencies(double currentTime)
        {
            if (mLastDependencyUpdate == currentTime) return;

            base.UpdateDependencies(currentTime);
            FlatRedBall.Camera.Main.UpdateDependencies(currentTime);
            FlatRedBall.Camera.Main.X = AdjustedCameraX;
        }
		
		
		
		
		
		
		// BEGIN NON-CUSTOM CODE // DO NOT EDIT!!! //
        //Constructors:
        static object mLockObject = new object();
        static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
        public CameraController() : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }
        public CameraController(string contentManagerName) : 
                this(contentManagerName, true)
        {
        }
        public CameraController(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            
            
            
            InitializeEntity(addToManagers);
        }
        //Methods:
        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            
            
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }
        public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            
        }
        
        public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
        public virtual void Activity()
        {
            
            CustomActivity();
        }
        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            
			
            CustomDestroy();
        }
        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }
        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
        }
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
			MinimumX = -200f;
			MaximumX = 200f;
			if (Parent == null)
			{
				this.Y = 7f;
			}
			else
			{
				RelativeY = 7f;
			}
			if (Parent == null)
			{
				this.Z = 4.5f;
			}
			else if (Parent is Camera)
			{
				RelativeZ = -35.5f;
			}
			else
			{
				RelativeZ = 4.5f;
			}
        }
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
        }
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("CameraControllerStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			
            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent()
        {
        }
        [System.ObsoleteAttribute("Use GetFile instead")]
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

		public override void Pause(InstructionList instructions)
		{
		    base.Pause(instructions);
		    this.mIsPaused = true;

		}

		public virtual void SetToIgnorePausing()
		{
		    FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
		}
		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			LayerProvidedByContainer = layerToMoveTo;
		}
        #endregion        
    }
}
