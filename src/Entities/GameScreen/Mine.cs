/*
 * Runs a land mine entity that arms, waits for a creep to touch it, then explodes and damages the
 * creeps inside a larger radius. Static content is loaded once and shared by every mine: a scene
 * holding the template sprite, two animation sets and an explosion sound. InitializeEntity loads
 * that content and builds the sprite and two circles. PostInitialize attaches them to the mine.
 * AddToManagers adds them to a layer and then starts the Activating state, which switches to Idle
 * after ActivatingTime. Each frame Activity checks for a trigger, finishes the explosion when its
 * animation cycles, and destroys a Dead mine; MineColor picks the animation set through MineType.
 */
namespace NewBaron.Entities.GameScreen
{
	public class Mine : PersistentAbilityEntity, FlatRedBall.Graphics.IDestroyable
	{
		#region Enums

		/// <summary>
		/// Drives the sprite's animation chain, Z and alpha. Uninitialized is the starting value,
		/// and Unknown is what the getter reports for a stored int outside the enum.
		/// </summary>
		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Activating = 2,
			Idle = 3,
			Exploding = 4,
			Dead = 5
		}
		/// <summary>
		/// Chooses the animation set: Player uses the green chains and Enemy uses MineAnimations.
		/// </summary>
		public enum MineType
		{
			Uninitialized = 0,
			Unknown = 1,
			Player = 2,
			Enemy = 3
		}

		#endregion

		#region Fields

		/// <summary>
		/// Written only through the MineColor setter, which also updates CurrentMineTypeState.
		/// </summary>
		MineColor mMineColor;

		// This is made static so that static lazy-loaded content can access it.
		public static new string ContentManagerName
		{
			// Both accessors forward to PersistentAbilityEntity's static, so a value set through
			// Mine is also seen by the base class.
			get { return PersistentAbilityEntity.ContentManagerName; }
			set { PersistentAbilityEntity.ContentManagerName = value; }
		}

		// Made static so that static lazy-loaded content can access it.
		static object mLockObject = new object();
		/// <summary>
		/// Content manager names that already have an unload method registered; read and written
		/// only inside lock (mLockObject).
		/// </summary>
		static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Content manager names whose assets are already loaded; LoadStaticContent adds a name
		/// before loading so later calls skip the loads.
		/// </summary>
		static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();

		/// <summary>
		/// Kept as an int so the getter can map an undefined value to Unknown instead of returning
		/// an invalid enum.
		/// </summary>
		protected int mCurrentState = (int)VariableState.Uninitialized;


		protected int mCurrentMineTypeState = (int)MineType.Uninitialized;

		/// <summary>
		/// These four statics are shared by all mines and stay null until LoadStaticContent runs,
		/// so InitializeEntity loads them before it uses SceneFile or small_explode.
		/// </summary>
		protected static FlatRedBall.Scene SceneFile;
		protected static FlatRedBall.Graphics.Animation.AnimationChainList MineAnimations;
		protected static Microsoft.Xna.Framework.Audio.SoundEffect small_explode;
		protected static FlatRedBall.Graphics.Animation.AnimationChainList GreenMineAnimations;

		/// <summary>
		/// A per-mine clone of the scene's template sprite, attached to the mine in PostInitialize.
		/// </summary>
		FlatRedBall.Sprite SpriteObject;
		/// <summary>
		/// Damage area tested in Explode; the inherited Circle is the smaller trigger area.
		/// </summary>
		FlatRedBall.Math.Geometry.Circle ExplodeCircle;

		/// <summary>
		/// Static and shared by all mines; only the LoadingState property reads or writes it.
		/// </summary>
		static VariableState mLoadingState = VariableState.Uninitialized;
		/// <summary>
		/// Each mine has its own instance, created from the shared effect, which OnExplodeEvent
		/// plays.
		/// </summary>
		Microsoft.Xna.Framework.Audio.SoundEffectInstance SmallExplodeInstance;

		/// <summary>
		/// Seconds for the fade to Dead, passed to InterpolateToState from SpriteCycleActivity.
		/// </summary>
		public float InterpolateToDeadTime = 1f;
		/// <summary>
		/// Seconds from the start of Activating until the scheduled switch to Idle in
		/// CustomInitialize.
		/// </summary>
		public float ActivatingTime = 4.5f;

		#endregion

		#region Properties

		public MineColor MineColor
		{
			get { return mMineColor; }
			// Every assignment recomputes the mine type, even when the color is unchanged.
			set
			{
				mMineColor = value;
				UpdateToMineColor();
			}
		}

		float ExplodeDamage
		{
			// Read from the LandMine entry on each access, so a change to that table affects the
			// next explosion.
			get { return GlobalContent.AbilityInfo["LandMine"].BaseDamage; }
		}

		public VariableState CurrentState
		{
			get
			{
				// For example, a stored value of 9 is not a VariableState member, so Unknown is
				// returned.
				if (System.Enum.IsDefined(typeof(VariableState), mCurrentState) == false)
				{
					return VariableState.Unknown;
				}
				else
				{
					return (VariableState)mCurrentState;
				}
			}
			// Stores the int first, then switches on the getter. Uninitialized and Unknown change
			// nothing visible. Exploding is the only state that puts the sprite at Z 2. Dead hides
			// the sprite at once by setting alpha to 0 but keeps the current chain.
			set
			{
				mCurrentState = (int)value;
				switch(CurrentState)
				{
					case  VariableState.Activating:
						CurrentChain = "Activating";
						if (SpriteObject.Parent == null)
						{
							SpriteObjectZ = 0f;
						}
						else
						{
							SpriteObject.RelativeZ = 0f;
						}
						break;
					case  VariableState.Idle:
						CurrentChain = "Idle";
						if (SpriteObject.Parent == null)
						{
							SpriteObjectZ = 0f;
						}
						else
						{
							SpriteObject.RelativeZ = 0f;
						}
						break;
					case  VariableState.Exploding:
						CurrentChain = "Explode";
						if (SpriteObject.Parent == null)
						{
							SpriteObjectZ = 2f;
						}
						else
						{
							SpriteObject.RelativeZ = 2f;
						}
						break;
					case  VariableState.Dead:
						SpriteObjectAlpha = 0f;
						if (SpriteObject.Parent == null)
						{
							SpriteObjectZ = 0f;
						}
						else
						{
							SpriteObject.RelativeZ = 0f;
						}
						break;
				}
			}
		}
		public MineType CurrentMineTypeState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(MineType), mCurrentMineTypeState) == false)
				{
					return MineType.Unknown;
				}
				else
				{
					return (MineType)mCurrentMineTypeState;
				}
			}
			// Swaps the whole AnimationChainList; Uninitialized and Unknown leave the sprite's
			// current chains in place.
			set
			{
				mCurrentMineTypeState = (int)value;
				switch(CurrentMineTypeState)
				{
					case  MineType.Player:
						SpriteObjectAnimationChains = GreenMineAnimations;
						break;
					case  MineType.Enemy:
						SpriteObjectAnimationChains = MineAnimations;
						break;
				}
			}
		}
        
        public string CurrentChain
        {
            get { return SpriteObject.CurrentChainName; }
            set { SpriteObject.CurrentChainName = value; }
        }
        public float SpriteObjectAlpha
        {
            get { return SpriteObject.Alpha; }
            set { SpriteObject.Alpha = value; }
        }
        public float SpriteObjectZ
        {
            // Z is relative when the sprite is attached and absolute when it is not; every Z write
            // in this class follows the same rule.
            get { return (SpriteObject.Parent == null ? SpriteObject.Z : SpriteObject.RelativeZ); }
            set { if (SpriteObject.Parent == null) SpriteObject.Z = value; else SpriteObject.RelativeZ = value; }
        }
        public float TriggerRadius
        {
            // TriggerRadius maps to Circle and ExplodeRadius to ExplodeCircle, so they are the
            // radii used for triggering and for damage.
            get { return Circle.Radius; }
            set { Circle.Radius = value; }
        }
        public float ExplodeRadius
        {
            get { return ExplodeCircle.Radius; }
            set { ExplodeCircle.Radius = value; }
        }
        public FlatRedBall.Graphics.Animation.AnimationChainList SpriteObjectAnimationChains
        {
            get { return SpriteObject.AnimationChains; }
            set { SpriteObject.AnimationChains = value; }
        }
		#endregion

		#region Events

		/// <summary>
		/// Raised by ExplosionActivity with a null sender and null args; PostInitialize subscribes
		/// OnExplodeEvent, which plays the explosion sound.
		/// </summary>
		public event System.EventHandler ExplodeEvent;

		#endregion

		#region Methods
		/// <summary>
		/// Takes the current screen's content manager name, but the three-argument constructor then
		/// sets the shared static name to the global manager.
		/// </summary>
		public Mine()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{

		}
		public Mine(string contentManagerName) :
			this(contentManagerName, true)
		{
		}
		public Mine(string contentManagerName, bool addToManagers) : 
			base(contentManagerName, addToManagers)
		{
			// Runs after the base constructor, and because the setter is static it changes the
			// name for every mine.
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
		}
		protected override void InitializeEntity(bool addToManagers = true)
		{
			// Must come first, because SceneFile and small_explode are dereferenced on the next
			// lines.
			LoadStaticContent(ContentManagerName);
		
			SmallExplodeInstance = small_explode.CreateInstance();
			
			// Cloning gives each mine its own sprite, so changing one mine's chain or alpha does
			// not affect the template or other mines.
			SpriteObject = SceneFile.Sprites.FindByName("mineplaceholder1").Clone();
			Circle = new FlatRedBall.Math.Geometry.Circle();
			Circle.Name = "Circle";
			ExplodeCircle = new FlatRedBall.Math.Geometry.Circle();
			ExplodeCircle.Name = "ExplodeCircle";
			base.InitializeEntity(addToManagers);
		}
		public override void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.ReAddToManagers(layerToAddTo);
			// Uses the layer recorded by AddToManagers or MoveToLayer, not the layerToAddTo
			// argument.
			FlatRedBall.SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(Circle, LayerProvidedByContainer);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(ExplodeCircle, LayerProvidedByContainer);
		}
		public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// Recorded so that ReAddToManagers and MoveToLayer can find the layer later.
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(Circle, LayerProvidedByContainer);
			FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(ExplodeCircle, LayerProvidedByContainer);
			base.AddToManagers(layerToAddTo);

		
			// Runs last, after the sprite is on a layer and has its chains, because it sets the
			// Activating chain and schedules the switch to Idle.
			CustomInitialize();

		}
		public override void Activity()
		{
			base.Activity ();
			CustomActivity();
		}
		public override void Destroy()
		{
			// Removes the sprite and both circles. The null checks cover a mine destroyed before
			// InitializeEntity created them. Destroy is reached from SpriteCycleActivity after an
			// explosion and from DeadActivity after the fade.
			base.Destroy();
            if (SpriteObject != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(SpriteObject);
            }
            if (Circle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.Remove(Circle);
            }
            if (ExplodeCircle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.Remove(ExplodeCircle);
            }

			CustomDestroy();
		}
		public override void PostInitialize ()
		{
		    // The old value is saved here and restored at the end, so the Visible = false writes
		    // below follow the suppressed-adding rule and the caller's setting is not changed.
		    bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
		    FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// Until this subscription runs, ExplodeEvent has no handler in this class.
			ExplodeEvent += OnExplodeEvent;
			base.PostInitialize ();
			if (SpriteObject.Parent == null)
			{
				// Copying absolute to relative before attaching keeps the sprite where it is, now
				// as an offset from the mine.
				SpriteObject.CopyAbsoluteToRelative();
				SpriteObject.AttachTo(this, false);
			}
			SpriteObject.AnimationChains = MineAnimations;
			SpriteObject.CurrentChainName = "Activating";

			if (Circle.Parent == null)
			{
				Circle.CopyAbsoluteToRelative();
				Circle.AttachTo(this, false);
			}
			// Starting radii; CustomInitialize later replaces ExplodeCircle.Radius with the
			// LandMine Radius value.
			Circle.Radius = 3f;
			Circle.Visible = false;

			if (ExplodeCircle.Parent == null)
			{
				ExplodeCircle.CopyAbsoluteToRelative();
				ExplodeCircle.AttachTo(this, false);
			}
			ExplodeCircle.Radius = 6f;
			ExplodeCircle.Visible = false;

		    FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp (layerToAddTo);
		}
		public override void RemoveFromManagers ()
		{
			// Uses the one-way removal calls rather than the full removal calls used in Destroy.
			base.RemoveFromManagers ();
			base.RemoveFromManagers();
			if (SpriteObject != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(SpriteObject);
            }
            if (Circle != null)
			{
				FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(Circle);
            }
            if (ExplodeCircle != null)
			{
				FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(ExplodeCircle);
            }
		}
		public override void AssignCustomVariables (bool callOnContainedElements)
		{
			base.AssignCustomVariables (callOnContainedElements);
			// Restores the default look and radii. Some values are written twice, and the last
			// write wins: ExplodeCircle gets 6 and then 7 through ExplodeRadius, so it ends at 7,
			// and Circle ends at 3.
			SpriteObject.AnimationChains = MineAnimations;
			SpriteObject.CurrentChainName = "Activating";
			Circle.Radius = 3f;
			Circle.Visible = false;
			ExplodeCircle.Radius = 6f;
			ExplodeCircle.Visible = false;
			CurrentChain = "Activating";
			SpriteObjectAlpha = 1f;
			InterpolateToDeadTime = 1f;
			SpriteObjectZ = 0f;
			ActivatingTime = 4.5f;
			TriggerRadius = 3f;
			ExplodeRadius = 7f;
			SpriteObjectAnimationChains = MineAnimations;
		}
		public override void ConvertToManuallyUpdated ()
		{
			base.ConvertToManuallyUpdated ();
			// Positions are brought up to date first, so the mine and its sprite are converted to
			// manual updating at their current placement.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(SpriteObject);
		}
		public static void LoadStaticContent(string contentManagerName)
		{
			// The argument must be non-empty even though the next line replaces it with the global
			// manager name.
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			
			
			PersistentAbilityEntity.LoadStaticContent(contentManagerName);
			
			// The name is always the global manager, so the four loads below run only on the first
			// call.
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MineStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				// Paths are relative to the content root: a .scnx scene, two .achx animation chain
				// lists and a sound asset.
				SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/gamescreen/mine/scenefile.scnx", ContentManagerName);
				MineAnimations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/mine/mineanimations.achx", ContentManagerName);
				small_explode = FlatRedBall.FlatRedBallServices.Load<Microsoft.Xna.Framework.Audio.SoundEffect>(@"content/entities/gamescreen/mine/small_explode", ContentManagerName);
				GreenMineAnimations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/mine/greenmineanimations.achx", ContentManagerName);
			}
			// Runs on every call, including calls that skipped the loads.
			CustomLoadStaticContent(contentManagerName);
		}
		public static void UnloadStaticContent ()
		{
		}
		public static VariableState LoadingState
		{
			get
			{
				return mLoadingState;
			}
			set
			{
				mLoadingState = value;
			}
		}
		/// <summary>
		/// Sets velocities so the sprite reaches the target Z, and for Dead also the target alpha,
		/// in secondsToTake, then schedules StopStateInterpolation. Example: for Dead over 1 s from
		/// RelativeZ 2 and alpha 1, RelativeZVelocity is -2 and AlphaRate is -1.
		/// </summary>
		public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case  VariableState.Activating:
					
					if (SpriteObject.Parent != null)
					{
						SpriteObject.RelativeZVelocity = (0f - SpriteObject.RelativeZ) / (float)(secondsToTake);
					}
					else
					{
						SpriteObject.ZVelocity = (0f - SpriteObject.Z) / (float)(secondsToTake);
					}
					break;
				case  VariableState.Idle:
					
					if (SpriteObject.Parent != null)
					{
						SpriteObject.RelativeZVelocity = (0f - SpriteObject.RelativeZ) / (float)(secondsToTake);
					}
					else
					{
						SpriteObject.ZVelocity = (0f - SpriteObject.Z) / (float)(secondsToTake);
					}
					break;
				case  VariableState.Exploding:
					
					if (SpriteObject.Parent != null)
					{
						SpriteObject.RelativeZVelocity = (2f - SpriteObject.RelativeZ) / (float)(secondsToTake);
					}
					else
					{
						SpriteObject.ZVelocity = (2f - SpriteObject.Z) / (float)(secondsToTake);
					}
					break;
				case  VariableState.Dead:
					SpriteObject.AlphaRate = (0f - SpriteObject.Alpha) / (float)(secondsToTake);
					if (SpriteObject.Parent != null)
					{
						SpriteObject.RelativeZVelocity = (0f - SpriteObject.RelativeZ) / (float)(secondsToTake);
					}
					else
					{
						SpriteObject.ZVelocity = (0f - SpriteObject.Z) / (float)(secondsToTake);
					}
					break;
			}
			// The instruction runs through the mine's Instructions list at CurrentTime plus
			// secondsToTake.
			FlatRedBall.Instructions.DelegateInstruction<VariableState> instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		public void StopStateInterpolation (VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case  VariableState.Activating:
					
					if (SpriteObject.Parent != null)
					{
						SpriteObject.RelativeZVelocity = 0;
					}
					else
					{
						SpriteObject.ZVelocity = 0;
					}
					break;
				case  VariableState.Idle:
					
					if (SpriteObject.Parent != null)
					{
						SpriteObject.RelativeZVelocity = 0;
					}
					else
					{
						SpriteObject.ZVelocity = 0;
					}
					break;
				case  VariableState.Exploding:
					
					if (SpriteObject.Parent != null)
					{
						SpriteObject.RelativeZVelocity = 0;
					}
					else
					{
						SpriteObject.ZVelocity = 0;
					}
					break;
				case  VariableState.Dead:
					SpriteObject.AlphaRate = 0;
					if (SpriteObject.Parent != null)
					{
						SpriteObject.RelativeZVelocity = 0;
					}
					else
					{
						SpriteObject.ZVelocity = 0;
					}
					break;
			}
			// Setting the state last sets the exact Z, chain or alpha for that state, so any
			// overshoot from the rates is corrected.
			CurrentState = stateToStop;
		}
		/// <summary>
		/// Blends Z linearly. The chain comes from firstState while interpolationValue is below 1
		/// and from secondState at 1 or above. Example: Idle to Exploding at 0.5 gives Z = 0*0.5 +
		/// 2*0.5 = 1, the Idle chain and state Idle.
		/// </summary>
		public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
		{
			bool setZ = true;
			float zOne = 0f;
			float zTwo = 0f;
			bool setAlpha = true;
			float alphaOne = 0f;
			float alphaTwo = 0f;

			switch(firstState)
			{
				case  VariableState.Activating:
					if (interpolationValue < 1)
					{
						this.CurrentChain = "Activating";
					}
					zOne = 0;
					break;
				case  VariableState.Idle:
					if (interpolationValue < 1)
					{
						this.CurrentChain = "Idle";
					}
					zOne = 0;
					break;
				case  VariableState.Exploding:
					if (interpolationValue < 1)
					{
						this.CurrentChain = "Explode";
					}
					zOne = 2;
					break;
				case  VariableState.Dead:
					alphaOne = 0;
					zOne = 0;
					break;
			}

			switch(secondState)
			{
				case  VariableState.Activating:
					if (interpolationValue >= 1)
					{
						this.CurrentChain = "Activating";
					}
					zTwo = 0;
					break;
				case  VariableState.Idle:
					if (interpolationValue >= 1)
					{
						this.CurrentChain = "Idle";
					}
					zTwo = 0;
					break;
				case  VariableState.Exploding:
					if (interpolationValue >= 1)
					{
						this.CurrentChain = "Explode";
					}
					zTwo = 2;
					break;
				case  VariableState.Dead:
					alphaTwo = 0;
					zTwo = 0;
					break;
			}

			if (setZ)
			{
				if (SpriteObject.Parent != null)
				{
					SpriteObject.RelativeZ = zOne * (1 - interpolationValue) + zTwo * interpolationValue;
				}
				else
				{
					this.SpriteObjectZ = zOne * (1 - interpolationValue) + zTwo * interpolationValue;
				}
			}
			if (setAlpha)
			{
				this.SpriteObjectAlpha = alphaOne * (1 - interpolationValue) + alphaTwo * interpolationValue;
			}

			// Writes the field directly, bypassing the CurrentState setter so it does not
			// overwrite the blended Z.
			if (interpolationValue < 1)
			{
				mCurrentState = (int)firstState;
			}
			else
			{
				mCurrentState = (int)secondState;
			}
		}
		/// <summary>
		/// MineType has no gradual change; this only schedules StopStateInterpolation after
		/// secondsToTake, and that call swaps the chains.
		/// </summary>
		public FlatRedBall.Instructions.Instruction InterpolateToState (MineType stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case  MineType.Player:
					break;
				case  MineType.Enemy:
					break;
			}
			FlatRedBall.Instructions.DelegateInstruction<MineType> instruction = new FlatRedBall.Instructions.DelegateInstruction<MineType>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		public void StopStateInterpolation (MineType stateToStop)
		{
			switch(stateToStop)
			{
				case  MineType.Player:
					break;
				case  MineType.Enemy:
					break;
			}
			CurrentMineTypeState = stateToStop;
		}
		/// <summary>
		/// Swaps the chain list at the same threshold as the VariableState version: firstState
		/// below 1 and secondState at 1 or above.
		/// </summary>
		public void InterpolateBetween (MineType firstState, MineType secondState, float interpolationValue)
		{
			switch(firstState)
			{
				case  MineType.Player:
					if (interpolationValue < 1)
					{
						SpriteObjectAnimationChains = GreenMineAnimations;
					}
					break;
				case  MineType.Enemy:
					if (interpolationValue < 1)
					{
						SpriteObjectAnimationChains = MineAnimations;
					}
					break;
			}
			switch(secondState)
			{
				case  MineType.Player:
					if (interpolationValue >= 1)
					{
						SpriteObjectAnimationChains = GreenMineAnimations;
					}
					break;
				case  MineType.Enemy:
					if (interpolationValue >= 1)
					{
						SpriteObjectAnimationChains = MineAnimations;
					}
					break;
			}

			if (interpolationValue < 1)
			{
				// Writes the field directly so the setter's chain swap does not repeat the work
				// done above.
				mCurrentMineTypeState = (int)firstState;
			}
			else
			{
				mCurrentMineTypeState = (int)secondState;
			}
		}
		public static void PreloadStateContent (VariableState state, string contentManagerName)
		{
			// Sets the shared name to the global manager for every state; no state has content to
			// preload.
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				case  VariableState.Activating:
					break;
				case  VariableState.Idle:
					break;
				case  VariableState.Exploding:
					break;
				case  VariableState.Dead:
					break;
			}
		}
		public static void PreloadStateContent (MineType state, string contentManagerName)
		{
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				
				case  MineType.Player:
					object throwaway1 = GreenMineAnimations;
					break;
				case  MineType.Enemy:
					object throwaway2 = MineAnimations;
					break;
			}
		}
		/// <summary>
		/// Returns the same values as GetFile; any unknown name returns null.
		/// </summary>
		[System.ObsoleteAttribute("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "MineAnimations":
					return MineAnimations;
				case  "small_explode":
					return small_explode;
				case  "GreenMineAnimations":
					return GreenMineAnimations;
			}
			return null;
		}
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "MineAnimations":
					return MineAnimations;
				case  "small_explode":
					return small_explode;
				case  "GreenMineAnimations":
					return GreenMineAnimations;
			}
			return null;
		}
		/// <summary>
		/// Private instance version of the same name lookup.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "MineAnimations":
					return MineAnimations;
				case  "small_explode":
					return small_explode;
				case  "GreenMineAnimations":
					return GreenMineAnimations;
			}
			return null;
		}
		public override void SetToIgnorePausing ()
		{
			base.SetToIgnorePausing ();
			// Instructions on the sprite and both circles keep running while the game is paused.
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.SpriteObject);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.Circle);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.ExplodeCircle);
		}
		public override void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			base.MoveToLayer (layerToMoveTo);
			// Only the sprite changes layers here, and the old layer is left alone if none was
			// recorded.
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(SpriteObject);
			}
			FlatRedBall.SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
		private void CustomInitialize()
		{
			// Duration is infinite, so the check in SpriteCycleActivity never passes unless
			// Duration is changed. The idle clock starts at placement, not at Idle. The Idle
			// switch is scheduled by the property name "CurrentState", so renaming that property
			// breaks it; the default delay is 4.5 s.
			CurrentState = VariableState.Activating;
			mTimeIdleStarted = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
			Duration = float.PositiveInfinity;
			ExplodeCircle.Radius = GlobalContent.AbilityInfo["LandMine"].Radius;
			FlatRedBall.Instructions.InstructionExtensionMethods.Set(this, "CurrentState").To(VariableState.Idle).After(ActivatingTime);
		}
		private void CustomActivity()
		{
			// Cycle handling comes first, so a mine destroyed there then goes through the
			// explosion and dead checks in the same frame.
			SpriteCycleActivity();
			ExplosionActivity();
			DeadActivity();
		}
		private void ExplosionActivity()
		{
			CreepBase creep;
			// Only an Idle mine triggers, so a mine that is still arming or already exploding
			// ignores creeps. Short-circuiting means creep is read only after CollisionActivity
			// returned true, and creeps being launched or already dead do not set it off.
			if (CurrentState == VariableState.Idle && CollisionActivity(out creep) && !creep.IsBeingLaunched && !creep.IsDead)
			{
				Explode();
				// Raised after the damage has been applied, with no sender or args.
				ExplodeEvent(null, null);
			}
		}
		private void DeadActivity()
		{
			// Dead is reached when the StopStateInterpolation scheduled by the fade sets it, and
			// the mine is destroyed on the next Activity.
			if (CurrentState == VariableState.Dead)
			{
				Destroy();
			}
		}
		private void Explode()
		{
			// Leaving Idle first means ExplosionActivity cannot trigger again on later frames.
			CurrentState = VariableState.Exploding;
			if (CreepListToCollideAgainst.Count != 0)
			{
				int startIndex;
				int endIndex;
				// The Count check keeps index 0 valid. The loop then covers only [startIndex,
				// endIndex), a range computed from the explode radius and the first creep's circle
				// radius.
				GetStartAndEndIndexForLoop(ExplodeCircle.Radius, CreepListToCollideAgainst[0].Circle.Radius, out startIndex, out endIndex);
				for (int i = startIndex; i < endIndex; i++)
				{
					if (ExplodeCircle.CollideAgainst(CreepListToCollideAgainst[i].Circle))
					{
						// Each creep whose circle overlaps the explode circle takes ExplodeDamage
						// once, with a null second argument.
						CreepListToCollideAgainst[i].TakeDamage(ExplodeDamage, null);
					}
				}
			}
		}
		private void SpriteCycleActivity()
		{
			// JustCycled is true on the frame the animation wraps. An Exploding mine is destroyed
			// after one full explosion loop, and an Idle mine checks its lifetime once per loop.
			if (SpriteObject.JustCycled)
			{
				switch (CurrentState)
				{
					case VariableState.Exploding:
						Destroy();
						break;
					case VariableState.Idle:
						if (FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mTimeIdleStarted) > Duration)
						{
							InterpolateToState(VariableState.Dead, InterpolateToDeadTime);
						}
						break;
				}
			}
		}
		private void CustomDestroy()
		{
		}
		private static void CustomLoadStaticContent(string contentManagerName)
		{
		}
		private void UpdateToMineColor()
		{
			// Green maps to Player; every other color maps to Enemy.
			if (this.MineColor == MineColor.Green)
			{
				CurrentMineTypeState = MineType.Player;
			}
			else
			{
				CurrentMineTypeState = MineType.Enemy;
			}
		}
		private void OnExplodeEvent(object sender, System.EventArgs e)
		{
			// The mine's single SmallExplodeInstance plays only when sound effects are enabled.
			if (FlatRedBall.Audio.AudioManager.AreSoundEffectsEnabled)
			{
				SmallExplodeInstance.Play();
			}
		}


		#endregion

    }
}
