/*
 * Drives a tutorial pointer: a PositionedObject carrying one sprite cut from a shared texture that
 * either bounces in place or keeps travelling from StartingLocation to EndingLocation.
 * Construction loads the static texture, and PostInitialize builds and attaches the sprite. The
 * object then joins the SpriteManager, after which AddToManagersBottomUp reapplies the default
 * variables and the custom hooks run. Each Activity call runs the bounce check and then advances a
 * four-state movement machine, but only while the arrow is visible. Setting CurrentMovementState
 * at once places the arrow for the new state and records the time that the timed states measure
 * from; the travel state schedules its stop through the object's Instructions list.
 */
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Screens;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace NewBaron.Entities.GameScreen.Hud
{
	public class TutorialArrow : PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
		/// <summary>
		/// StaticLocation keeps the arrow in place and bounces the sprite along its local X axis;
		/// the other three states form a loop, ShowingStarting to MovingToEnd to ShowingEnd and
		/// back to ShowingStarting.
		/// </summary>
		public enum MovementState
		{
			StaticLocation,
			ShowingStarting,
			MovingToEnd,
			ShowingEnd
		}
		/// <summary>
		/// Both locations are applied as relative X and Y coordinates and Z is kept from the
		/// current RelativeZ, but the travel time is derived from the full 3D distance between
		/// them, Z included.
		/// </summary>
		public Vector3 StartingLocation;
		public Vector3 EndingLocation;
		
		/// <summary>
		/// Speed in units per second at which the sprite is kicked toward negative X whenever a
		/// bounce starts or StaticLocation is entered.
		/// </summary>
		public float BounceVelocity = 120; 
		
		/// <summary>
		/// Applied to the sprite as positive X acceleration every frame in StaticLocation. With 120
		/// and 330 the backward kick stops after 120/330, about 0.36 s, having gone about 21.8
		/// units, and the sprite is back after about 0.73 s.
		/// </summary>
		public float ArrowAcceleration = 330;
		
		/// <summary>
		/// TimeManager time of the last state change; ShowingStarting and ShowingEnd compare the
		/// elapsed time against it.
		/// </summary>
		double mLastMoveStateChange;
		/// <summary>
		/// Read directly by the per-frame and reaction code, but writes must go through
		/// CurrentMovementState so that the reaction runs.
		/// </summary>
		MovementState mCurrentMovementStateButUsePropertyPlease;
		
		/// <summary>
		/// Every set, even to the current value, repositions the arrow and restarts the state
		/// timer.
		/// </summary>
		public MovementState CurrentMovementState
		{
			get { return mCurrentMovementStateButUsePropertyPlease; }
			set 
			{ 
				mCurrentMovementStateButUsePropertyPlease = value;
				ReactToCurrentMoveStateChange();
			}
		}
		
		// This is made global so that static lazy-loaded content can access it.
		public static string ContentManagerName { get; set; }
		
		/// <summary>
		/// Shared by all instances and assigned from GlobalContent in LoadStaticContent.
		/// </summary>
		protected static Microsoft.Xna.Framework.Graphics.Texture2D creatures_full;
		
		private FlatRedBall.Sprite ArrowSprite;
		
		/// <summary>
		/// Layer last passed to AddToManagers, ReAddToManagers or MoveToLayer; null means no layer,
		/// which is what InitializeEntity passes.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
		
		protected bool mVisible = true;
		

		/// <summary>
		/// Constructor for TutorialArrow using the current screen's ContentManager.
		/// </summary>
		public TutorialArrow()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}
		

		/// <summary>
		/// Constructor for TutorialArrow.
		/// </summary>
		/// <param name="contentManagerName">The ContentManager used to load this entity's contents.</param>
		public TutorialArrow(string contentManagerName) 
			: this(contentManagerName, true)
		{
		}
		

		/// <summary>
		/// Constructor for TutorialArrow. This constructor has a boolean that can be 
		/// set to false so that objects can be created through the static Factory 
		/// and not be added to the SpriteManager.
		/// </summary>
		/// <param name="contentManagerName">The ContentManager used to load this entity's contents.</param>
		/// <param name="addToManagers">Whether or not to add this TutorialArrow to the managers.</param>
		public TutorialArrow(string contentManagerName, bool addToManagers)
			: base()
		{
			// The static ContentManagerName is set to the global content manager, and that name,
			// not contentManagerName, is what InitializeEntity hands to LoadStaticContent.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}
		

		/// <summary>
		/// Initializes the TutorialArrow. This method does not call any initialization 
		/// methods on contained elements. This means that things like CustomInitialize
		/// on contained elements aren't called, which could lead to this object 
		/// functioning incorrectly. As a result this constructor is protected - users of 
		/// TutorialArrow should use a constructor that automatically calls customer 
		/// Initialization in the correct order.
		/// </summary>
		/// <param name="addToManagers">Whether or not this object should be automatically 
		/// added to the global SpriteManager. This is set to false when objects are created
		/// by the FactoryManager.</param>
		protected virtual void InitializeEntity(bool addToManagers)
		{
			// The texture must be loaded before PostInitialize assigns it to the sprite.
			LoadStaticContent(ContentManagerName);
			ArrowSprite = new FlatRedBall.Sprite();
			ArrowSprite.Name = "ArrowSprite";
			
			
			
			// The sprite is attached and textured here, before AddToManagers puts it on a layer.
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}
		

		/// <summary>
		/// Registers the object and sprite again without AddToManagersBottomUp or CustomInitialize,
		/// so current variable values are kept.
		/// </summary>
		public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);

			FlatRedBall.SpriteManager.AddToLayer(ArrowSprite, LayerProvidedByContainer);
		}

        /// <summary>
        /// AddToManagersBottomUp resets the texture region, speeds and Visible, overwriting any
        /// values set before this call.
        /// </summary>
        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);

			FlatRedBall.SpriteManager.AddToLayer(ArrowSprite, LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
		}
		
		/// <summary>
		/// Updates the logic for this TutorialArrow.
		/// </summary>
		public virtual void Activity()
		{
			CustomActivity();
		}
		
		public virtual void Destroy()
		{
			// The sprite is removed separately because it is only attached as a child.
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			
			if (ArrowSprite != null)
				FlatRedBall.SpriteManager.RemoveSprite(ArrowSprite);
			CustomDestroy();
		}
		public virtual void PostInitialize ()
		{
			
			// The ShapeManager flag is saved and restored at the end of the method, so other code
			// sees it unchanged.
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// These handlers let any visibility change restart the bounce.
			this.AfterVisibleSet += OnAfterVisibleSet;
			this.BeforeVisibleSet += OnBeforeVisibleSet;
			// An unparented sprite keeps its current position as its offset when it is attached to
			// this object.
			if (ArrowSprite.Parent == null)
			{
				ArrowSprite.CopyAbsoluteToRelative();
				ArrowSprite.AttachTo(this, false);
			}
			ArrowSprite.Texture = creatures_full;
			ArrowSprite.PixelSize = 1;
			ArrowSprite.BottomTexturePixel = 2041;
			ArrowSprite.LeftTexturePixel = 763;
			ArrowSprite.TopTexturePixel = 2018;
			ArrowSprite.RightTexturePixel = 796;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}
		public virtual void RemoveFromManagers ()
		{
            // The object stays alive as a manually updated object instead of being removed, while
            // the sprite is dropped from the manager.
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			if (ArrowSprite != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(ArrowSprite);
			}
		}
		/// <summary>
		/// Sets the same sprite region as PostInitialize and restores the speed defaults; setting
		/// Visible raises the visibility events, which can restart the bounce.
		/// </summary>
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			ArrowSprite.Texture = creatures_full;
			ArrowSprite.PixelSize = 1;
			ArrowSprite.BottomTexturePixel = 2041;
			ArrowSprite.LeftTexturePixel = 763;
			ArrowSprite.TopTexturePixel = 2018;
			ArrowSprite.RightTexturePixel = 796;
			this.BounceVelocity = 120f;
			this.ArrowAcceleration = 330f;
			this.Visible = true;
		}
		public virtual void ConvertToManuallyUpdated ()
		{
			// Dependencies are updated before automatic updating stops, so the absolute positions
			// stay current.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.ArrowSprite);
		}
		public static void LoadStaticContent (string contentManagerName)
		{
			// Null or empty names throw even though the global content manager is used from here
			// on.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			// The texture is assigned once per content manager name, while CustomLoadStaticContent
			// runs on every call.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				// The lock guards mRegisteredUnloads; the LoadedContentManagers check before it is
				// outside the lock.
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("TutorialArrowStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				creatures_full = GlobalContent.creatures_full;
				
				
			}
			CustomLoadStaticContent(contentManagerName);
		}
		public static void UnloadStaticContent ()
		{
		}
		[Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "creatures_full":
					return creatures_full;
			}
			return null;
		}
		/// <summary>
		/// Returns the shared texture for its member name and null for any other name.
		/// </summary>
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "creatures_full":
					return creatures_full;
			}
			return null;
		}
		/// <summary>
		/// Instance lookup with the same mapping as GetFile.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "creatures_full":
					return creatures_full;
			}
			return null;
		}
		protected bool mIsPaused;
		public override void Pause (InstructionList instructions)
		{
			// The base call pauses the instructions, and the flag records that a pause happened.
			base.Pause(instructions);
			mIsPaused = true;
		}
		/// <summary>
		/// Covers both objects so the object's travel and the sprite's bounce keep running while
		/// the game is paused.
		/// </summary>
		public virtual void SetToIgnorePausing ()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(ArrowSprite);
		}
		/// <summary>
		/// Only the sprite changes layers, since it is the only visible part; it is first removed
		/// from the previously recorded layer.
		/// </summary>
		public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(ArrowSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(ArrowSprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
		
		private static object mLockObject = new object();
		private static List<string> mRegisteredUnloads = new List<string>();
		private static List<string> LoadedContentManagers = new List<string>();

		private void CustomInitialize()
		{
		}

		/// <summary>
		/// While hidden, neither the bounce check nor the state machine advances, but the state
		/// timers still count because they compare against absolute time.
		/// </summary>
		private void CustomActivity()
		{
			if (Visible)
			{
                BounceLogic();

                CurrentMoveStateActivity();
            }
		}

		private void CustomDestroy()
		{


		}

		private static void CustomLoadStaticContent(string contentManagerName)
		{

        }

        /// <summary>
        /// Points the arrow along its own offset from the parent's origin; for example RelativeX 0
        /// and RelativeY 50 give Atan2(50, 0), which is π/2.
        /// </summary>
        public void UpdateOrientation ()
        {
            if(RelativeY == 0 || RelativeY != 0)
            {
                RelativeRotationZ = (float)Math.Atan2(RelativeY, RelativeX);
            }
        }

        /// <summary>
        /// Once the sprite has swung forward past -ScaleX and is still moving forward, it is kicked
        /// back again, so it oscillates behind -ScaleX.
        /// </summary>
        private void BounceLogic()
        {
            if(Visible && CurrentMovementState == MovementState.StaticLocation && ArrowSprite.RelativeX > -ArrowSprite.ScaleX && ArrowSprite.RelativeXVelocity > 0)
            {
                RestartBounce();
            }
        }

        private void RestartBounce()
        {
            // Restarting at -ScaleX with a negative velocity begins each swing from the same
            // point.
            ArrowSprite.RelativeX = -ArrowSprite.ScaleX;
            ArrowSprite.RelativeXVelocity = -BounceVelocity;
        }

        private void CurrentMoveStateActivity()
        {
            switch(mCurrentMovementStateButUsePropertyPlease)
            {
                case MovementState.StaticLocation:
                    // The acceleration is reapplied each frame because ShowingStarting clears the
                    // sprite's acceleration.
                    ArrowSprite.RelativeXAcceleration = ArrowAcceleration;
                    break;
                case MovementState.ShowingStarting:
                    // Holds at the start for half a second before travelling.
                    if(TimeManager.SecondsSince(mLastMoveStateChange) > .5)
                    {
                        CurrentMovementState = MovementState.MovingToEnd;
                    }
                    break;
                case MovementState.MovingToEnd:
                    UpdateOrientation();

                    // The arrow arrives once all six scheduled instructions have fired. Any other
                    // instruction on the object also delays arrival, and a zero-length trip adds
                    // none, so the switch happens on the next frame.
                    if(Instructions.Count == 0)
                    {
                        CurrentMovementState = MovementState.ShowingEnd;
                    }
                    break;
                case MovementState.ShowingEnd:
                    // Holds at the end for one second, then loops back to the start.
                    if(TimeManager.SecondsSince(mLastMoveStateChange) > 1)
                    {
                        CurrentMovementState = MovementState.ShowingStarting;
                    }
                    break;
            }
        }

        private void ReactToCurrentMoveStateChange()
        {
            switch(mCurrentMovementStateButUsePropertyPlease)
            {
                case MovementState.StaticLocation:
                    // Pending travel instructions are cleared so an unfinished trip cannot snap
                    // the arrow later.
                    Instructions.Clear();
                    ArrowSprite.RelativeXVelocity = -BounceVelocity;
                    RelativeVelocity = new Vector3();
                    break;
                case MovementState.ShowingStarting:
                    RelativeVelocity = new Vector3();
                    RelativeX = StartingLocation.X;
                    RelativeY = StartingLocation.Y;

                    // The sprite is set at +ScaleX with all motion stopped, so it rests rather
                    // than bouncing while it travels.
                    ArrowSprite.RelativeX = ArrowSprite.ScaleX;

                    ArrowSprite.RelativeVelocity = new Vector3();
                    ArrowSprite.RelativeAcceleration = new Vector3();

                    UpdateOrientation();
                    break;
                case MovementState.MovingToEnd:
                    Vector3 diff = EndingLocation - StartingLocation;
                    float length = diff.Length();

                    // Travel runs at 100 units per second; for example a start of (0,0,0) and an
                    // end of (300,400,0) give a length of 500 and 5 seconds.
                    float time = length / 100;
                    // The current RelativeZ is passed in, so the Z position does not change.
                    RelativeMoveToAccurate(this, EndingLocation.X, EndingLocation.Y, RelativeZ, time);
                    break;
                case MovementState.ShowingEnd:
                    RelativeVelocity = new Vector3();
                    RelativeX = EndingLocation.X;
                    RelativeY = EndingLocation.Y;
                    UpdateOrientation();
                    break;
            }
            // The time is recorded after the reaction, so the timed states measure from the change
            // just made.
            mLastMoveStateChange = TimeManager.CurrentTime;
        }

        /// <summary>
        /// Sets velocities that cover the gap in the given time, for example from 0 to 300 in 5 s
        /// gives 60 units per second. At the end time, scheduled instructions zero each velocity
        /// and snap to the exact target, removing any per-frame overshoot.
        /// </summary>
        private void RelativeMoveToAccurate(PositionedObject positionedObject, float relativeX, float relativeY, float relativeZ, double secondsToTake)
        {
            // A zero time skips the division and moves the object at once.
            if (secondsToTake != 0)
            {
                positionedObject.RelativeXVelocity = (relativeX - positionedObject.RelativeX) / (float)secondsToTake;
                positionedObject.RelativeYVelocity = (relativeY - positionedObject.RelativeY) / (float)secondsToTake;
                positionedObject.RelativeZVelocity = (relativeZ - positionedObject.RelativeZ) / (float)secondsToTake;

                // All six instructions share one execute time so the stop and snap happen
                // together.
                double until = TimeManager.CurrentTime + secondsToTake;
                {
                    var instruction = new DelegateInstruction(() => { positionedObject.RelativeXVelocity = 0; });
                    instruction.TimeToExecute = until;
                    positionedObject.Instructions.Add(instruction);
                }
                {
                    var instruction = new DelegateInstruction(() => { positionedObject.RelativeYVelocity = 0; });
                    instruction.TimeToExecute = until;
                    positionedObject.Instructions.Add(instruction);
                }
                {
                    var instruction = new DelegateInstruction(() => { positionedObject.RelativeZVelocity = 0; });
                    instruction.TimeToExecute = until;
                    positionedObject.Instructions.Add(instruction);
                }
                {
                    var instruction = new DelegateInstruction(() => { positionedObject.RelativeX = relativeX; });
                    instruction.TimeToExecute = until;
                    positionedObject.Instructions.Add(instruction);
                }
                {
                    var instruction = new DelegateInstruction(() => { positionedObject.RelativeY = relativeY; });
                    instruction.TimeToExecute = until;
                    positionedObject.Instructions.Add(instruction);
                }
                {
                    var instruction = new DelegateInstruction(() => { positionedObject.RelativeZ = relativeZ; });
                    instruction.TimeToExecute = until;
                    positionedObject.Instructions.Add(instruction);
                }
            }
            else
            {
                positionedObject.RelativeX = relativeX;
                positionedObject.RelativeY = relativeY;
                positionedObject.RelativeZ = relativeZ;
            }
        }

        private void OnAfterVisibleSet(object sender, EventArgs e)
        {
            // Compared with the value captured by OnBeforeVisibleSet, so only a real change
            // restarts the bounce.
            if(Visible != mVisibleBeforeSet)
            {
                RestartBounce();
            }
        }

        private void OnBeforeVisibleSet(object sender, EventArgs e)
        {
            mVisibleBeforeSet = Visible;
        }
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                // The Before and After events fire on every set, even when the value does not
                // change.
                if (BeforeVisibleSet != null)
                    BeforeVisibleSet(this, null);
                mVisible = value;
                if (AfterVisibleSet != null)
                    AfterVisibleSet(this, null);
            }
        }
        bool mVisibleBeforeSet;
        public bool IgnoresParentVisibility{ get; set; }
        /// <summary>
        /// True only if this object is visible and, unless it ignores its parent or the parent is
        /// not IVisible, the parent chain is visible too.
        /// </summary>
        public bool AbsoluteVisible => Visible && (Parent == null || IgnoresParentVisibility || !(Parent is FlatRedBall.Graphics.IVisible) || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;
        /// <summary>
        /// Exposes the parent through the interface only when it implements IVisible, otherwise
        /// null.
        /// </summary>
        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent => Parent is FlatRedBall.Graphics.IVisible ? Parent as FlatRedBall.Graphics.IVisible : null;
    }
}
