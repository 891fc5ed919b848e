/*
 * Runs a two-sprite "sandwich" transition: two 1000-by-1000 sprites attached above and below the
 * entity slide vertically between an Open pair of offsets (±740) and a Closed pair (±499). The
 * Close and Open methods start a tween between the two states. The tweener is advanced by Activity
 * each frame and feeds its 0–1 progress into InterpolateBetween. When it ends, it sets
 * CurrentSandwichState to the target, whose setter places the sprites exactly. A second,
 * velocity-based InterpolateToState overload moves the sprites at a constant speed and schedules
 * StopStateInterpolation to halt and snap them. Construction loads static content, creates the
 * sprites and tweener, attaches the sprites in PostInitialize and, by default, adds everything to
 * the managers, which also resets sizes, colors, positions and times.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Localization;
using FlatRedBall.Audio;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.ManagedSpriteGroups;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Color = Microsoft.Xna.Framework.Color;
using Layer = FlatRedBall.Graphics.Layer;
using SoundEffect = Microsoft.Xna.Framework.Audio.SoundEffect;
using Sprite = FlatRedBall.Sprite;
#endregion

namespace NewBaron.Entities.GameScreen
{
	public class TransitionEntity : PositionedObject, IDestroyable, IVisible
	{

		#region Enums
		/// <summary>
		/// Only Open and Closed have positions. The state setter and the InterpolateToState
		/// switches give Uninitialized and Unknown no case, so those states leave the sprites where
		/// they are, and InterpolateBetween uses 0 for them.
		/// </summary>
		public enum Sandwich
		{
			Uninitialized = 0,
			Unknown = 1,
			Open = 2,
			Closed = 3
		}
		#endregion

		/// <summary>
		/// Set by CloseSandwichFast and never cleared in this class; once it is true, CloseSandwich
		/// starts no tween.
		/// </summary>
		private bool mPlayerSkippingCutscene;
		/// <summary>
		/// Set by both close methods; nothing in this class sets it back to false, so it stays true
		/// through later opens.
		/// </summary>
		private bool mIsSandwichClosing;
		/// <summary>
		/// Raw int behind CurrentSandwichState. InterpolateBetween writes it directly, which
		/// reports a state without moving the sprites.
		/// </summary>
		protected int mCurrentSandwichState;
		public bool IsSandwichClosing
		{
			get { return mIsSandwichClosing; }
		}

		private void CustomInitialize()
		{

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

        /// <summary>
        /// Starts the slow Open-to-Closed tween unless a fast close has already happened. It
        /// returns TransitionTime even when it starts nothing, so a caller waiting on the result
        /// waits 2.2 seconds by default either way.
        /// </summary>
        public float CloseSandwich()
        {
            if (!mPlayerSkippingCutscene)
            {
                Visible = true;
                mIsSandwichClosing = true;
                InterpolateToState(TransitionEntity.Sandwich.Open, TransitionEntity.Sandwich.Closed, TransitionTime, InterpolationType.Exponential, Easing.Out);
            }
            return TransitionTime;
        }

        /// <summary>
        /// Closes in FastTransitionTime (0.5 s by default) and sets the skip flag, after which
        /// CloseSandwich only returns the time.
        /// </summary>
        public float CloseSandwichFast()
        {
            Visible = true;
            mPlayerSkippingCutscene = true;
            mIsSandwichClosing = true;
            InterpolateToState(TransitionEntity.Sandwich.Open, TransitionEntity.Sandwich.Closed, FastTransitionTime, InterpolationType.Exponential, Easing.Out);
            return FastTransitionTime;
        }

        /// <summary>
        /// Both open methods begin from Closed because the tween overload snaps to its fromState
        /// first; if called while already open, the sprites jump to the closed positions and then
        /// slide out.
        /// </summary>
        public void OpenSandwich()
        {
            Visible = true;
            InterpolateToState(TransitionEntity.Sandwich.Closed, TransitionEntity.Sandwich.Open, TransitionTime, InterpolationType.Exponential, Easing.Out);
        }

        public void OpenSandwichFast()
        {
            Visible = true;
            InterpolateToState(TransitionEntity.Sandwich.Closed, TransitionEntity.Sandwich.Open, FastTransitionTime, InterpolationType.Exponential, Easing.Out);
        }



        public static string ContentManagerName { get; set; }

        public TransitionEntity.Sandwich CurrentSandwichState
        {
            get
            {
                // Invalid values may appear, like if a child object
                // set this.  We don't want to throw an exception here,
                // so return the uninitialized value.
                if (System.Enum.IsDefined(typeof(TransitionEntity.Sandwich), mCurrentSandwichState))
                {
                    return (TransitionEntity.Sandwich)mCurrentSandwichState;
                }
                else
                {
                    // Any int outside 0–3 is reported as Unknown.
                    return TransitionEntity.Sandwich.Unknown;
                }
            }
            set
            {
                mCurrentSandwichState = (int)value;
                // Switches on the getter, so an undefined int becomes Unknown and, like
                // Uninitialized, matches no case, leaving the sprites in place.
                switch(CurrentSandwichState)
                {
                    // We set both the RelativeTo and the Absolute values
                    // This causes problems if an object is using an absolute
                    // attachment, because its own version gets changed to 0, 
                    // but the "parent" position is not.  So we just need to add
                    // a check to see if we're at the root - if so, then we can 
                    // ignore the relative position and just set Y (or other absolute
                    // values as applicable).
                    // So for every Parented object we need to add this check.

                    case(TransitionEntity.Sandwich.Open):
                        // Open puts the sprite centres 740 above and below the entity. With
                        // heights of 1000 they span 240 to 1240 and -1240 to -240, leaving a
                        // 480-unit gap around the entity's Y.
                        if(BlackSprite1.Parent == null)
                        {
                            BlackSprite1Y = 740f;
                        }
                        else
                        {
                            BlackSprite1.RelativeY = 740f;
                        }
                        if(BlackSprite2.Parent == null)
                        {
                            BlackSprite2Y = -740f;
                        }
                        else
                        {
                            BlackSprite2.RelativeY = -740f;
                        }
                    break;
                    // Closed puts the centres at ±499, so the sprites span -1 to 999 and -999 to
                    // 1, overlapping by 2 units across the entity's Y.
                    case(TransitionEntity.Sandwich.Closed):
                        if(BlackSprite1.Parent == null)
                        {
                            BlackSprite1Y = 499f;
                        }
                        else
                        {
                            BlackSprite1.RelativeY = 499f;
                        }
                        if(BlackSprite2.Parent == null)
                        {
                            BlackSprite2Y = -499f;
                        }
                        else
                        {
                            BlackSprite2.RelativeY = -499f;
                        }
                    break;

                }
            }
        }

        /// <summary>
        /// Uses absolute Y when the sprite has no parent and the offset from the parent otherwise.
        /// PostInitialize attaches the sprite to this entity, so this is normally the relative
        /// offset.
        /// </summary>
        public float BlackSprite1Y
        {
            get
            {
                if (this.BlackSprite1.Parent == null)
                {
                    return this.BlackSprite1.Y;
                }
                else
                {
                    return this.BlackSprite1.RelativeY;
                }
            }
            set
            {
                if (this.BlackSprite1.Parent == null)
                {
                    this.BlackSprite1.Y = value;
                }
                else
                {
                    this.BlackSprite1.RelativeY = value;
                }
            }
        }


        /// <summary>
        /// Same rule as BlackSprite1Y, applied to the lower sprite.
        /// </summary>
        public float BlackSprite2Y
        {
            get
            {
                if (this.BlackSprite2.Parent == null)
                {
                    return this.BlackSprite2.Y;
                }
                else
                {
                    return this.BlackSprite2.RelativeY;
                }
            }
            set
            {
                if (this.BlackSprite2.Parent == null)
                {
                    this.BlackSprite2.Y = value;
                }
                else
                {
                    this.BlackSprite2.RelativeY = value;
                }
            }
        }

        /// <summary>
        /// Created in InitializeEntity, then attached and sized in PostInitialize.
        /// </summary>
        private FlatRedBall.Sprite BlackSprite1;
        private FlatRedBall.Sprite BlackSprite2;
        /// <summary>
        /// Seconds for the slow and fast moves. AssignCustomVariables puts these back to 2.2 and
        /// 0.5 each time AddToManagers runs, overwriting any earlier value.
        /// </summary>
        public float TransitionTime = 2.2f;
        public float FastTransitionTime = 0.5f;
        /// <summary>
        /// Layer given to AddToManagers, ReAddToManagers or MoveToLayer; MoveToLayer reads it to
        /// know which layer to take the sprites off. Null means no layer was given.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;


        #region Visibility
        protected bool mVisible = true;
        /// <summary>
        /// Only stores the flag and raises the two events around the change, even when the value is
        /// unchanged; nothing here shows or hides the sprites themselves.
        /// </summary>
        public virtual bool Visible
        {
            get { return mVisible; }
            set 
            {
                if (BeforeVisibleSet != null) this.BeforeVisibleSet(this, null);
                mVisible = value;
                if (AfterVisibleSet != null) this.AfterVisibleSet(this, null);
                
            }
        }
        public bool IgnoresParentVisibility { get; set; }
        /// <summary>
        /// True only if this entity is visible and every IVisible ancestor is too, unless
        /// IgnoresParentVisibility stops the walk. A parent that is not IVisible ends the check as
        /// visible.
        /// </summary>
        public bool AbsoluteVisible
        {
            get { return Visible &&
                (Parent == null || IgnoresParentVisibility ||
                    !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible); }
        }
        /// <summary>
        /// Exposes the parent only when it implements IVisible, and null otherwise.
        /// </summary>
        IVisible IVisible.Parent
        {
            get 
            {
                if (Parent != null && Parent is IVisible)
                    return Parent as IVisible;
                return null;
            }
        }
        #endregion

        #region Events
        #region BeforeVisibleSet
        public event EventHandler BeforeVisibleSet;
        #endregion

        #region AfterVisibleSet
        public event EventHandler AfterVisibleSet;
        #endregion

        #endregion

        /// <summary>
        /// Reads the current screen's content manager name, which the three-argument constructor
        /// then ignores.
        /// </summary>
        public TransitionEntity() 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

        public TransitionEntity(string contentManagerName) 
			: this(contentManagerName, true)
		{
		}
		
		// We pass in whether or not to addToManagers just in case
		// we want to create a brief entity, like for a menu.  If false,
		// we'll want to make sure to call AddToManagers later on.
		public TransitionEntity(string contentManagerName, bool addToManagers) 
			: base()
		{
			// The constructor argument is not used: the static name is always set to the global
			// content manager.
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			
			// Runs inside the base constructor, so overrides of these virtual methods in a
			// subclass run before that subclass's own constructor body.
			InitializeEntity(addToManagers);
		}


		protected virtual void InitializeEntity(bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			
			

			BlackSprite1 = new FlatRedBall.Sprite();
			BlackSprite1.Name = "BlackSprite1";
            
			BlackSprite2 = new FlatRedBall.Sprite();
			BlackSprite2.Name = "BlackSprite2";
            
			// The tweener only produces a 0–1 progress value; the two callbacks below turn it into
			// sprite positions.
			mSandwichTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            
			// Each tween step blends the stored from and to states. For example, Open to Closed at
			// 0.5 puts the top sprite at 740×0.5 + 499×0.5 = 619.5.
			mSandwichTweener.PositionChanged = (value) =>
			{
				InterpolateBetween(mFromSandwichTween, mToSandwichTween,
				value);
			};
			// On finish, the setter snaps both sprites to the exact target offsets, whatever the
			// last eased value was.
			mSandwichTweener.Ended += () =>
			{
				CurrentSandwichState = mToSandwichTween;
			};




			// Attaching happens here, before AddToManagers, so the sprites are already children of
			// the entity when they go onto a layer.
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// Unlike AddToManagers, this skips AddToManagersBottomUp and CustomInitialize, so sizes,
		/// positions and transition times keep their current values.
		/// </summary>
		public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(BlackSprite1, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(BlackSprite2, LayerProvidedByContainer);
		}		
		
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(BlackSprite1, LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(BlackSprite2, LayerProvidedByContainer);
			// Resets sprite settings and transition times, and puts both sprites at offset 0,
			// which is neither Open nor Closed; CurrentSandwichState is not updated to match.
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}
		
		
		
		/// <summary>
		/// Must run every frame: the tween advances only here, by the frame's elapsed seconds, so
		/// without this call the Open and Close methods never move the sprites.
		/// </summary>
		public virtual void Activity()
		{
			
			mSandwichTweener.Update(TimeManager.SecondDifference);
			CustomActivity();
		}
		
		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			
			if (BlackSprite1 != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BlackSprite1);
			}
			if (BlackSprite2 != null)
			{
				FlatRedBall.SpriteManager.RemoveSprite(BlackSprite2);
			}
			CustomDestroy();
		}
		

        public virtual void PostInitialize()
        {
            // The shape manager flag is saved and restored around the setup, so this method leaves
            // that global setting as it found it.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            if (BlackSprite1.Parent == null)
            {
                // Copying the absolute position into the relative one before attaching keeps the
                // sprite where it is, since AttachTo is told not to change relative values.
                BlackSprite1.CopyAbsoluteToRelative();
                BlackSprite1.AttachTo(this, false);
            }
            // These values repeat those in AssignCustomVariables, so both places must change
            // together.
            BlackSprite1.Height = 1000f;
            BlackSprite1.Width = 1000f;
            BlackSprite1.Blue = 0f;
            BlackSprite1.ColorOperation = FlatRedBall.Graphics.ColorOperation.Texture;
            BlackSprite1.Green = 0f;
            BlackSprite1.Red = 0f;
            if (BlackSprite2.Parent == null)
            {
                BlackSprite2.CopyAbsoluteToRelative();
                BlackSprite2.AttachTo(this, false);
            }
            BlackSprite2.Height = 1000f;
            BlackSprite2.Width = 1000f;
            BlackSprite2.Blue = 0f;
            BlackSprite2.ColorOperation = FlatRedBall.Graphics.ColorOperation.Texture;
            BlackSprite2.Green = 0f;
            BlackSprite2.Red = 0f;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			// AssignCustomVariables ignores its argument.
			AssignCustomVariables(false);
		}
		
		public virtual void RemoveFromManagers()
		{
			// Takes the entity out of automatic updating, then removes its sprites with the
			// one-way removal, whereas Destroy uses full removal.
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			
			
			if (BlackSprite1 != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(BlackSprite1);
			}
			if (BlackSprite2 != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(BlackSprite2);
			}
		}

        public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			BlackSprite1.Height = 1000f;
			BlackSprite1.Width = 1000f;
			BlackSprite1.Blue = 0f;
			BlackSprite1.ColorOperation = FlatRedBall.Graphics.ColorOperation.Texture;
			BlackSprite1.Green = 0f;
			BlackSprite1.Red = 0f;
			BlackSprite2.Height = 1000f;
			BlackSprite2.Width = 1000f;
			BlackSprite2.Blue = 0f;
			BlackSprite2.ColorOperation = FlatRedBall.Graphics.ColorOperation.Texture;
			BlackSprite2.Green = 0f;
			BlackSprite2.Red = 0f;
			// An offset of 0 for both puts the sprites on top of each other at the entity's
			// centre; open, close or set CurrentSandwichState to reach a real state.
			BlackSprite1Y = 0f;
			BlackSprite2Y = 0f;
			TransitionTime = 2.2f;
			FastTransitionTime = 0.5f;
		}
		
		public virtual void ConvertToManuallyUpdated()
		{
			// Brings positions up to date through the attachment tree first, so the objects stop
			// at their current positions once automatic updates end.
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BlackSprite1);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BlackSprite2);
		}
		/// <summary>
		/// The null-or-empty check applies to the caller's value, which is then replaced by the
		/// global manager name for everything that follows.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
			contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			// Each manager name is recorded once, so the block below runs only on the first call
			// for that name.
			if (LoadedContentManagers.Contains(contentManagerName) == false)
			{
				LoadedContentManagers.Add(contentManagerName);
				// The lock guards the list of managers that have the unload method registered.
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("TransitionEntityStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}

			
			CustomLoadStaticContent(contentManagerName);
		}
        static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static List<string> LoadedContentManagers = new List<string>();

		public static void UnloadStaticContent ()
		{
		}

        /// <summary>
        /// Velocity-based alternative to the tween: each sprite gets the constant speed that covers
        /// its remaining distance in secondsToTake. For example, closing from 740 over 2.2 s gives
        /// (499 - 740) / 2.2 ≈ -109.5 units per second for the top sprite. secondsToTake is a
        /// divisor, so it must be above zero. For Unknown or Uninitialized no velocity changes, but
        /// the stop instruction is still scheduled.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState(TransitionEntity.Sandwich stateToInterpolateTo, double secondsToTake)
		{
            switch(stateToInterpolateTo)
			{
				case(TransitionEntity.Sandwich.Open):
                    if (BlackSprite1.Parent != null)
                    {
					    BlackSprite1.RelativeYVelocity = (740f - BlackSprite1.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        BlackSprite1.YVelocity = (740f - BlackSprite1.Y) / (float)(secondsToTake);
                    }
                    if (BlackSprite2.Parent != null)
                    {
					    BlackSprite2.RelativeYVelocity = (-740f - BlackSprite2.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        BlackSprite2.YVelocity = (-740f - BlackSprite2.Y) / (float)(secondsToTake);
                    }
				break;
				case(TransitionEntity.Sandwich.Closed):
                    if (BlackSprite1.Parent != null)
                    {
					    BlackSprite1.RelativeYVelocity = (499f - BlackSprite1.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        BlackSprite1.YVelocity = (499f - BlackSprite1.Y) / (float)(secondsToTake);
                    }
                    if (BlackSprite2.Parent != null)
                    {
					    BlackSprite2.RelativeYVelocity = (-499f - BlackSprite2.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        BlackSprite2.YVelocity = (-499f - BlackSprite2.Y) / (float)(secondsToTake);
                    }
				break;
			}
			// The instruction runs StopStateInterpolation at the arrival time, which zeroes the
			// velocities and snaps to the exact target, removing drift from frame-by-frame
			// movement.
			FlatRedBall.Instructions.DelegateInstruction<TransitionEntity.Sandwich> instruction = new FlatRedBall.Instructions.DelegateInstruction<TransitionEntity.Sandwich>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}

        /// <summary>
        /// Both cases zero the same velocities, and for Unknown or Uninitialized they are left as
        /// they are; the argument mainly chooses the final snap.
        /// </summary>
        public void StopStateInterpolation(TransitionEntity.Sandwich stateToStop)
        {
            switch(stateToStop)
            {
                case(TransitionEntity.Sandwich.Open):
                    if (BlackSprite1.Parent != null)
                    {
                        BlackSprite1.RelativeYVelocity = 0;
                    }
                    else
                    {
                        BlackSprite1.YVelocity = 0;
                    }
                    if (BlackSprite2.Parent != null)
                    {
                        BlackSprite2.RelativeYVelocity = 0;
                    }
                    else
                    {
                        BlackSprite2.YVelocity = 0;
                    }
                break;
                case(TransitionEntity.Sandwich.Closed):
                    if (BlackSprite1.Parent != null)
                    {
                        BlackSprite1.RelativeYVelocity = 0;
                    }
                    else
                    {
                        BlackSprite1.YVelocity = 0;
                    }
                    if (BlackSprite2.Parent != null)
                    {
                        BlackSprite2.RelativeYVelocity = 0;
                    }
                    else
                    {
                        BlackSprite2.YVelocity = 0;
                    }
                break;
            }
            CurrentSandwichState = stateToStop;
        }

        /// <summary>
        /// Linear blend of the two states' offsets, where 0 gives firstState and 1 gives
        /// secondState, and a state with no case contributes 0. The reported state stays firstState
        /// until the value reaches 1. It writes mCurrentSandwichState directly because the property
        /// setter would snap the sprites and undo the blend.
        /// </summary>
        public void InterpolateBetween(TransitionEntity.Sandwich firstState, TransitionEntity.Sandwich secondState, float interpolationValue)
		{
            // Both flags are always true, so both sprites are always set.
            bool canInterpolateBlackSprite1 = true;
            float sandwichVariable = 0.0f;
            float sandwichSecondVariable = 0.0f;

            bool canInterpolateBlackSprite2 = true;
            float sandwichVariable2 = 0.0f;
            float sandwichSecondVariable2 = 0.0f;

			switch (firstState)
            {
				case(TransitionEntity.Sandwich.Open): 
					sandwichVariable = 740f; 
					sandwichVariable2 = -740f; 
                break;
				case(TransitionEntity.Sandwich.Closed): 
					sandwichVariable = 499f; 
					sandwichVariable2 = -499f; 
                break;
			}

			switch (secondState)
            {
				case(TransitionEntity.Sandwich.Open): 
					sandwichSecondVariable = 740f; 
					sandwichSecondVariable2 = -740f; 
                break;
				case(TransitionEntity.Sandwich.Closed): 
					sandwichSecondVariable = 499f; 
					sandwichSecondVariable2 = -499f; 
                break;
			}

			if (canInterpolateBlackSprite1)
			{
                if (BlackSprite1.Parent != null)
                {
					BlackSprite1.RelativeY = sandwichVariable * (1 - interpolationValue) + sandwichSecondVariable * interpolationValue;
                }
                else
                {
                    BlackSprite1Y = sandwichVariable * ( 1 -  interpolationValue) + sandwichSecondVariable * interpolationValue;
                }

                if (canInterpolateBlackSprite2)
                {
                    if (BlackSprite2.Parent != null)
                    {
					    BlackSprite2.RelativeY = sandwichVariable2 * (1 - interpolationValue) + sandwichSecondVariable2 * interpolationValue;
                    }
                    else
                    {
                        BlackSprite2Y = sandwichVariable2 * ( 1 -  interpolationValue) + sandwichSecondVariable2 * interpolationValue;
                    }
				if (interpolationValue < 1)
				{
					mCurrentSandwichState = (int)firstState;
				}
				else
				{
					mCurrentSandwichState = (int)(int)secondState;
				}
                }
            }
		}


        /// <summary>
        /// Neither case does any work; the only effect is resetting ContentManagerName to the
        /// global manager.
        /// </summary>
        public static void PreloadStateContent(TransitionEntity.Sandwich state, string contentManagerName)
		{
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

			switch(state)
			{
				case(TransitionEntity.Sandwich.Open): 
				break;
				case(TransitionEntity.Sandwich.Closed): 
				break;
			}
		}

		/// <summary>
		/// Returns null for every name, as do GetFile and GetMember below.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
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
		
		
		public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause (instructions);
			mIsPaused = true;
		}
		
		/// <summary>
		/// Registers the entity and both sprites with the instruction manager as exempt from
		/// pausing.
		/// </summary>
		public virtual void SetToIgnorePausing()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BlackSprite1);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BlackSprite2);
		}

		protected bool mIsPaused;

		/// <summary>
		/// Advanced only in Activity; its callbacks read the two endpoint fields below.
		/// </summary>
		private FlatRedBall.Glue.StateInterpolation.Tweener mSandwichTweener;
		private TransitionEntity.Sandwich mFromSandwichTween;
		private TransitionEntity.Sandwich mToSandwichTween;
		
		/// <summary>
		/// With secondsToTake zero or negative, the target state is set at once. Otherwise the
		/// sprites first snap to fromState so the tween starts from that state's exact position,
		/// and the endpoints are stored for the tweener's callbacks. Calling again mid-tween
		/// replaces those endpoints.
		/// </summary>
		public void InterpolateToState (TransitionEntity.Sandwich fromState, TransitionEntity.Sandwich toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
		{
			if (secondsToTake <= 0)
			{
				CurrentSandwichState = toState;
			}
			else
			{
				
				CurrentSandwichState = fromState;
				
				mFromSandwichTween = fromState;
				mToSandwichTween = toState;
				
				mSandwichTweener.Start(0, 1, (float)secondsToTake, 
				FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
			
			}
		}
		
		/// <summary>
		/// Takes the sprites off the old layer only when one was recorded, adds them to the new
		/// layer and records it for the next move.
		/// </summary>
		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(BlackSprite1);
			}
			FlatRedBall.SpriteManager.AddToLayer(BlackSprite1, layerToMoveTo);
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(BlackSprite2);
			}
			FlatRedBall.SpriteManager.AddToLayer(BlackSprite2, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}

	}

	public static class TransitionEntityExtensionMethods
	{
		public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<TransitionEntity> list, bool value)
		{
			int count = list.Count;
			for(int i = 0; i < count; i++)
			{
				// Setting Visible raises each entity's BeforeVisibleSet and AfterVisibleSet
				// events.
				list[i].Visible = value;
			}
		}

	}
}
