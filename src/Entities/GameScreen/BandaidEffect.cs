/*
 * A short-lived effect: a sprite cut from the shared creatures_full texture that, once added to
 * the managers, starts in FadedStart (rotated 1.5, transparent, pixel size .1), moves toward
 * OpaqueEnd over TimeToFadeInAndRotate seconds and destroys itself TimeToDestroyAfterFadeIn
 * seconds later. Construction goes through the base constructor, which calls the overridden
 * InitializeEntity, PostInitialize and AddToManagers in that order, so the sprite and circle are
 * created before they are configured, attached and layered. InterpolateToState turns a target
 * state into per-second rates, and a timed instruction later calls StopStateInterpolation to zero
 * them and snap to the exact state values. Activity applies the pixel-size rate itself each frame,
 * and static content loading is redirected to the global content manager.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Graphics;
namespace NewBaron.Entities.GameScreen
{
	/// <summary>
	/// Shares PersistentAbilityEntity's static ContentManagerName and collision circle, and adds
	/// its own sprite and a two-state look.
	/// </summary>
	public class BandaidEffect : PersistentAbilityEntity, IDestroyable
	{
		#region Enums
		
        // Enum for specifying state
        public enum VariableState
        {
            /// <summary>
            /// Zero is the default of mCurrentState, so a new instance reports Uninitialized until
            /// a state is set; the setter applies values only for FadedStart and OpaqueEnd.
            /// </summary>
            Uninitialized = 0,
            /// <summary>
            /// Returned by CurrentState for any stored integer that is not a member of this enum.
            /// </summary>
            Unknown = 1,
            FadedStart = 2,
            OpaqueEnd = 3,
        }

		#endregion

        #region Fields
        // This is made global so that static lazy-loaded content can access it.
        public static new string ContentManagerName
        {
            get
            {
                // Forwards to the base class's static property, so BandaidEffect and
                // PersistentAbilityEntity read and write one shared value.
                return PersistentAbilityEntity.ContentManagerName;
            }
            set
            {
                PersistentAbilityEntity.ContentManagerName = value;
            }
        }

        /// <summary>
        /// Seconds for the FadedStart-to-OpaqueEnd move started in CustomInitialize; it is read
        /// when each instance is added to the managers, so a change affects effects added
        /// afterwards.
        /// </summary>
        public static float TimeToFadeInAndRotate = .4f;

        /// <summary>
        /// Extra seconds the effect stays at OpaqueEnd; with both defaults the effect is destroyed
        /// .4 + .4 = .8 seconds after CustomInitialize.
        /// </summary>
        public static float TimeToDestroyAfterFadeIn = .4f;

        /// <summary>
        /// These static lists shadow the base class's private ones of the same names, so
        /// BandaidEffect tracks loaded content managers separately.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        /// <summary>
        /// Held as an int so values outside VariableState can be stored; InterpolateBetween writes
        /// it directly, skipping the setter's value changes.
        /// </summary>
        protected int mCurrentState;

        /// <summary>Exposes the stored VariableState value. For more information about the value,
        /// see the associated enumeration: VariableState.</summary>
        public VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(VariableState), mCurrentState))
                {
                    return (VariableState)mCurrentState;
                }
                else
                {
                    return VariableState.Unknown;
                }
            }
            set
            {
                mCurrentState = (int)value;
                // The switch reads back through the getter, so an undefined value maps to Unknown
                // and, like Uninitialized, changes nothing but the stored number.
                switch(CurrentState)
                {
                    case VariableState.FadedStart:
                        // Both branches set the same rotation SpriteObjectRotationZ would:
                        // absolute while the sprite is unattached, relative once PostInitialize
                        // has attached it to this entity.
                        if (SpriteObject.Parent == null)
                        {
                            this.SpriteObjectRotationZ = 1.5f;
                        }
                        else
                        {
                            SpriteObject.RelativeRotationZ = 1.5f;
                        }
                        this.SpriteObjectAlpha = 0f;
                        this.SpriteObjectPixelSize = .1f;
                        break;
                    case VariableState.OpaqueEnd:
                        if (SpriteObject.Parent == null)
                        {
                            this.SpriteObjectRotationZ = 0f;
                        }
                        else
                        {
                            SpriteObject.RelativeRotationZ = 0f;
                        }
                        this.SpriteObjectAlpha = 1f;
                        this.SpriteObjectPixelSize = .0625f;
                        break;
                }
            }
        }

        /// <summary>
        /// Created in InitializeEntity before base.InitializeEntity runs, because PostInitialize,
        /// which that call triggers, reads and configures it.
        /// </summary>
        private FlatRedBall.Sprite SpriteObject;
        /// <summary>
        /// Uses absolute rotation while the sprite has no parent and rotation relative to the
        /// parent once attached, so callers need not check which applies.
        /// </summary>
        public float SpriteObjectRotationZ
        {
             get
             {
                 if (SpriteObject.Parent == null)
                 {
                     return SpriteObject.RotationZ;
                 }
                 else
                 {
                     return SpriteObject.RelativeRotationZ;
                 }
             }
             set
             {
                 if (SpriteObject.Parent == null)
                 {
                     SpriteObject.RotationZ = value;
                 }
                 else
                 {
                     SpriteObject.RelativeRotationZ = value;
                 }
             }
        }
        public float SpriteObjectAlpha
        {
             get
             {
                 return SpriteObject.Alpha;
             }
             set
             {
                 SpriteObject.Alpha = value;
             }
        }
        public float SpriteObjectPixelSize
        {
             get
             {
                 return SpriteObject.PixelSize;
             }
             set
             {
                 SpriteObject.PixelSize = value;
             }
        }
        /// <summary>
        /// Per-second change of PixelSize; unlike rotation and alpha, which use the sprite's own
        /// rates, this one is applied in Activity. Set by InterpolateToState and zeroed by
        /// StopStateInterpolation.
        /// </summary>
        public float SpriteObjectPixelSizeVelocity;
        #endregion

        #region Events
        /// <summary>
        /// PostInitialize subscribes a no-op handler, so the event has a handler by the time
        /// CustomInitialize raises it without a null check.
        /// </summary>
        public event EventHandler InitializeEvent;

        #endregion

        #region Methods

        #region Custom

        private void CustomInitialize()
        {
            // Setting FadedStart here overrides the opaque, unrotated values AssignCustomVariables
            // applied moments earlier inside base.AddToManagers.
            CurrentState = VariableState.FadedStart;
            // Rates come from the FadedStart values just set: rotation (0 - 1.5) / .4 = -3.75 per
            // second, alpha (1 - 0) / .4 = 2.5 per second, pixel size (.0625 - .1) / .4 = -.09375
            // per second.
            InterpolateToState(VariableState.OpaqueEnd, TimeToFadeInAndRotate);
            // Timed from now, not from the end of the interpolation; with the defaults this fires
            // at .8 seconds, .4 after the stop instruction has snapped the sprite to OpaqueEnd.
            this.Call(Destroy).After(TimeToFadeInAndRotate + TimeToDestroyAfterFadeIn);
            InitializeEvent(null, null);
        }

        private void CustomActivity()
        {
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        private void OnInitializeEvent(object sender, EventArgs e)
        {
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Needs ScreenManager.CurrentScreen to be set, since its content manager name is read
        /// here.
        /// </summary>
        public BandaidEffect()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

		public BandaidEffect(string contentManagerName) :
			this(contentManagerName, true)
		{
		}


		public BandaidEffect(string contentManagerName, bool addToManagers)
			: base(contentManagerName, addToManagers)
		{
			// Runs only after the base constructor has already called InitializeEntity,
			// PostInitialize and, when addToManagers is true, AddToManagers.
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
		}

        #endregion

		protected override void InitializeEntity(bool addToManagers)
		{

            // Called explicitly because base.InitializeEntity calls only the base class's loader;
            // that base loader then runs again with the global name already stored.
            LoadStaticContent(ContentManagerName);


            // Both objects must exist before base.InitializeEntity, since it calls PostInitialize
            // and AddToManagers, which attach and layer them.
            SpriteObject = new FlatRedBall.Sprite();
            SpriteObject.Name = "SpriteObject";
            mCircle = new FlatRedBall.Math.Geometry.Circle();
            mCircle.Name = "mCircle";



			base.InitializeEntity(addToManagers);
            
		}

		/// <summary>
		/// Re-registers the entity, sprite and circle on the given layer without calling
		/// CustomInitialize, so no new fade or self-destroy is scheduled.
		/// </summary>
		public override void ReAddToManagers (Layer layerToAddTo)
		{

			base.ReAddToManagers(layerToAddTo);
			{
				FlatRedBall.SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
			}
			{
				FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mCircle, LayerProvidedByContainer);

			}

        }

        /// <summary>
        /// Layers the sprite and circle first; base.AddToManagers then registers the entity and
        /// resets the sprite through AssignCustomVariables, and only after that does
        /// CustomInitialize start the effect.
        /// </summary>
        public override void AddToManagers (Layer layerToAddTo)
		{

			LayerProvidedByContainer = layerToAddTo;
			{
				FlatRedBall.SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
			}
			{
				FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(mCircle, LayerProvidedByContainer);

			}
			base.AddToManagers(layerToAddTo);
            CustomInitialize();
		}


		public override void Activity()
		{
            // We do this first so that objects may override any of the behaviors here in the inheriting class
            
            base.Activity();

            

            // Example: at -.09375 per second and a 1/60 second frame, PixelSize drops by about
            // .0016 per frame, going from .1 to .0625 in .4 seconds.
            if (SpriteObjectPixelSizeVelocity != 0)
            {
                #region Set PixelSize
                SpriteObjectPixelSize = SpriteObjectPixelSizeVelocity * TimeManager.SecondDifference + SpriteObjectPixelSize;
                #endregion
            }


            CustomActivity();

		}
        public override void Destroy()
        {



            // base.Destroy removes the entity from the SpriteManager; the sprite and circle were
            // added to the managers on their own, so they are removed on their own.
            base.Destroy();
            if (SpriteObject != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(SpriteObject);
            }
            if (Circle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.Remove(Circle);
            }

            CustomDestroy();

        }


		public override void PostInitialize ()
		{
            // Shape additions on visibility are suppressed while the circle is set up and hidden
            // below, then the previous setting is restored.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            this.InitializeEvent += OnInitializeEvent;
            if (InitializeEvent != null) InitializeEvent(this, null);
            
            base.PostInitialize();
            #region Default Values
            // Attaching with false keeps the sprite's current absolute position as its offset from
            // this entity; from here on SpriteObjectRotationZ works on relative rotation.
            if (SpriteObject.Parent == null)
            {
                SpriteObject.CopyAbsoluteToRelative();
                SpriteObject.AttachTo(this, false);
            }
            SpriteObject.Texture = creatures_full;
            SpriteObject.PixelSize = .1f;
            // These coordinates select one sub-rectangle of the shared creatures_full texture;
            // AssignCustomVariables applies the same values again.
            SpriteObject.LeftTextureCoordinate = .9619141f;
            SpriteObject.RightTextureCoordinate = .9765625f;
            SpriteObject.BottomTextureCoordinate = .8974609f;
            SpriteObject.TopTextureCoordinate = .8828125f;
            #endregion

            #region Attach Shapes because they exist and do not have a Parent
            // base.PostInitialize has already attached mCircle, so on the normal construction path
            // this branch is skipped.
            if (mCircle.Parent == null)
            {
                mCircle.CopyAbsoluteToRelative();
                mCircle.AttachTo(this, false);
            }
            #region Default Values
            Circle.Visible = false;
            #endregion

            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
            #endregion



		}

		public override void AddToManagersBottomUp (Layer layerToAddTo)
		{
		    base.AddToManagersBottomUp(layerToAddTo);
		}

		public override void RemoveFromManagers()
		{
			// The base call switches the entity to manual updating rather than destroying it; the
			// sprite and circle are taken out with the one-way removals.
			base.RemoveFromManagers ();
			base.RemoveFromManagers ();
			if (SpriteObject != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(SpriteObject);
			}
			if (Circle != null)
			{
				FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(Circle);
			}
			
		}


		/// <summary>
		/// Runs through AddToManagersBottomUp during base.AddToManagers. Its rotation 0, alpha 1
		/// and pixel size .1 match neither state exactly; CustomInitialize replaces them with
		/// FadedStart right after.
		/// </summary>
		public override void AssignCustomVariables(bool callOnContainedElements)
		{
		    base.AssignCustomVariables(callOnContainedElements);
            SpriteObject.Texture = creatures_full;
            SpriteObject.PixelSize = .1f;
            SpriteObject.LeftTextureCoordinate = .9619141f;
            SpriteObject.RightTextureCoordinate = .9765625f;
            SpriteObject.BottomTextureCoordinate = .8974609f;
            SpriteObject.TopTextureCoordinate = .8828125f;
            mCircle.Visible = false;
            SpriteObjectRotationZ = 0f;
            SpriteObjectAlpha = 1f;
            SpriteObjectPixelSize = .1f;

        }

        public override void ConvertToManuallyUpdated()
        {
            // The base call already updates and converts the entity; the sprite is converted as
            // well so it stops being updated automatically along with it.
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(SpriteObject);




        }

        /// <summary>
        /// Shared by all instances; set from GlobalContent the first time LoadStaticContent runs.
        /// </summary>
        protected static Microsoft.Xna.Framework.Graphics.Texture2D creatures_full;

        public static new void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // Whatever name was passed, loading is redirected to the global content manager; the
            // null-or-empty check above still applies to the name as passed.
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            PersistentAbilityEntity.LoadStaticContent(contentManagerName);
            #region Register unload for this if applicable

            // The name here is the global one on every call, so the texture reference is copied on
            // the first call only.
            if (!LoadedContentManagers.Contains(contentManagerName))
			{
                LoadedContentManagers.Add(contentManagerName);

				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("BandaidEffectStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}

                creatures_full = GlobalContent.creatures_full;
			}

            #endregion

			CustomLoadStaticContent(contentManagerName);
        }
		
		public static new void UnloadStaticContent()
        {
		}

		public static VariableState LoadingState { get; set; } = VariableState.Uninitialized;
		
        /// <summary>
        /// Starts an interpolation between the current state and state to interpolate to.
        /// </summary>
        /// <param name="stateToInterpolateTo">The state which the interpolation is moving towards</param>
        /// <param name="secondsToTake">The amount of time to use to interpolate</param>
        /// <returns>The instruction that stops the interpolation once the time has passed.</returns>
		public Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
		{
			// Each rate is (target - current) / secondsToTake, using the values at the time of the
			// call. A secondsToTake of 0 gives infinite rates, or NaN where a value already equals
			// its target. Uninitialized and Unknown change no rate but still schedule the stop
			// instruction.
			switch (stateToInterpolateTo)
			{
				case VariableState.FadedStart:
                    if (SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeRotationZVelocity = (1.5f - SpriteObject.RelativeRotationZ) / (float)secondsToTake;
                    }
                    else
                    {
                        SpriteObject.RotationZVelocity = (1.5f - SpriteObject.RotationZ) / (float)secondsToTake;
                    }
                    SpriteObject.AlphaRate = (0f - SpriteObject.Alpha) / (float)secondsToTake;
                    SpriteObjectPixelSizeVelocity = (.1f - SpriteObject.PixelSize) / (float)secondsToTake;
                	break;
				case VariableState.OpaqueEnd:
                    if (SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeRotationZVelocity = (0f - SpriteObject.RelativeRotationZ) / (float)secondsToTake;
                    }
                    else
                    {
                        SpriteObject.RotationZVelocity = (0f - SpriteObject.RotationZ) / (float)secondsToTake;
                    }
                    SpriteObject.AlphaRate = (1f - SpriteObject.Alpha) / (float)secondsToTake;
                    SpriteObjectPixelSizeVelocity = (.0625f - SpriteObject.PixelSize) / (float)secondsToTake;
                	break;
			}
			// At CurrentTime + secondsToTake the instruction calls StopStateInterpolation with the
			// target, which sets the exact target values and removes any overshoot left by
			// frame-sized steps.
			DelegateInstruction<VariableState> instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
            return instruction;
		}

        /// <summary>
        /// Stops an interpolation.
        /// </summary>
        public void StopStateInterpolation(VariableState stateToStop)
        {
			// Both listed states zero the same three rates; the final CurrentState assignment then
			// writes that state's exact values. Uninitialized and Unknown only store the state.
			switch (stateToStop)
			{
				case VariableState.FadedStart:
                    if (SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeRotationZVelocity = 0f;
                    }
                    else
                    {
                        SpriteObject.RotationZVelocity = 0f;
                    }
                    SpriteObject.AlphaRate = 0f;
                    SpriteObjectPixelSizeVelocity = 0f;
                	break;
				case VariableState.OpaqueEnd:
                    if (SpriteObject.Parent != null)
                    {
                        SpriteObject.RelativeRotationZVelocity = 0f;
                    }
                    else
                    {
                        SpriteObject.RotationZVelocity = 0f;
                    }
                    SpriteObject.AlphaRate = 0f;
                    SpriteObjectPixelSizeVelocity = 0f;
                	break;
            }
        	CurrentState = stateToStop;
        }

        /// <summary>
        /// Sets the variables to a blend between two VariableStates.
        /// </summary>
        /// <param name="firstState">VariableState at an interpolation value of 0.</param>
        /// <param name="secondState">VariableState at an interpolation value of 1.</param>
        /// <param name="interpolationValue">How far the blend has moved from the first state towards the second.</param>
        public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
        {
			// Blends linearly: value = first * (1 - t) + second * t. Example, FadedStart to
			// OpaqueEnd at t = .5: rotation .75, alpha .5, pixel size .08125. A state without a
			// case contributes 0 for every value.
			bool setSpriteRotationZ = true;
			float SpriteRotationZFirstValue = 0;
			float SpriteRotationZSecondValue = 0;
			bool setSpriteAlpha = true;
			float SpriteAlphaFirstValue = 0;
			float SpriteAlphaSecondValue = 0;
			bool setSpritePixelSize = true;
			float SpritePixelSizeFirstValue = 0;
			float SpritePixelSizeSecondValue = 0;
			switch (firstState)
			{
				case VariableState.FadedStart:
					SpriteRotationZFirstValue = 1.5f;
					SpriteAlphaFirstValue = 0f;
					SpritePixelSizeFirstValue = .1f;
                	break;
				case VariableState.OpaqueEnd:
					SpriteRotationZFirstValue = 0f;
					SpriteAlphaFirstValue = 1f;
					SpritePixelSizeFirstValue = .0625f;
                	break;
			}
			switch (secondState)
			{
				case VariableState.FadedStart:
					SpriteRotationZSecondValue = 1.5f;
					SpriteAlphaSecondValue = 0f;
					SpritePixelSizeSecondValue = .1f;
                	break;
				case VariableState.OpaqueEnd:
					SpriteRotationZSecondValue = 0f;
					SpriteAlphaSecondValue = 1f;
					SpritePixelSizeSecondValue = .0625f;
                	break;
			}
			if (setSpriteRotationZ)
			{
                if (SpriteObject.Parent != null)
                {
                    SpriteObject.RelativeRotationZ = (float)SpriteRotationZFirstValue * (1 - interpolationValue) + SpriteRotationZSecondValue * interpolationValue;
                }
                else
                {
                    SpriteObjectRotationZ = (float)SpriteRotationZFirstValue * (1 - interpolationValue) + SpriteRotationZSecondValue * interpolationValue;
                }
			}
			if (setSpriteAlpha)
			{
                SpriteObjectAlpha = (float)SpriteAlphaFirstValue * (1 - interpolationValue) + SpriteAlphaSecondValue * interpolationValue;
			}
			if (setSpritePixelSize)
			{
                SpriteObjectPixelSize = (float)SpritePixelSizeFirstValue * (1 - interpolationValue) + SpritePixelSizeSecondValue * interpolationValue;
			}
    		// Written to the field, not the property, so the setter does not overwrite the blended
    		// values; the state stays firstState until t reaches 1.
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
		/// Only redirects the shared content manager name to the global one; neither state has
		/// content to preload.
		/// </summary>
		public static void PreloadStateContent(VariableState state, string contentManagerName)
        {
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			switch (state)
			{
				case VariableState.FadedStart:
                	break;
				case VariableState.OpaqueEnd:
                	break;
			}
		}

        [System.Obsolete("Use GetFile instead")]
		public static new object GetStaticMember(string memberName)
		{
			switch(memberName)
			{
				case  "creatures_full":
					return creatures_full;
			}
            return null;
		}

        /// <summary>
        /// Returns the shared texture for the name creatures_full and null for any other name;
        /// GetStaticMember and GetMember behave the same.
        /// </summary>
        public static new object GetFile(string memberName)
        {
			switch(memberName)
			{
				case  "creatures_full":
					return creatures_full;
			}
            return null;
        }

        object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "creatures_full":
					return creatures_full;
			}
            return null;
		}


		#region Pause
		/// <summary>
		/// The base call already covers this entity and the circle; the sprite is added so pausing
		/// does not stop it either.
		/// </summary>
		public override void SetToIgnorePausing()
		{
            base.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SpriteObject);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(Circle);

		}
		#endregion
		#region MoveToLayer
		/// <summary>
		/// Moves only the sprite between layers here; LayerProvidedByContainer is set again after
		/// base.MoveToLayer, which also sets it.
		/// </summary>
		public override void MoveToLayer (Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(SpriteObject);

			}
			FlatRedBall.SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);

			base.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
		#endregion



		#endregion

	}
}
