/*
 * Defines GiantNora's tunable values with their defaults, three state enums stored as ints, and
 * the lifecycle overrides that carry the boss health bar and stomp effect sprite along with the
 * entity. InitializeEntity creates both children and two tweeners. AddToManagers puts the children
 * on the container's layer and then runs CustomInitialize. Each frame, Activity advances the base,
 * the health bar and both tweeners before CustomActivity. AssignCustomVariables restores every
 * default and ends by applying DeathSize.Big, which drives DeathSizeMultiplyer and, through its
 * event, the sprite size. Static content loading records each content manager name so an unload
 * callback is registered once per manager.
 */
#region Using Statements
using FlatRedBall.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.IO;
using FlatRedBall.Instructions;
using FlatRedBall.Gui;
using FlatRedBall.Math;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using Cursor = FlatRedBall.Gui.Cursor;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework;

using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Matrix = Microsoft.Xna.Framework.Matrix;
using FlatRedBall.Instructions.Reflection;


using FlatRedBall.Graphics.Particle;
using FlatRedBall.Glue.StateInterpolation;
#endregion
// Generated Usings
using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Entities;
using NewBaron.Entities.GameScreen;
using NewBaron.Helpers;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using System.Xml.Serialization;
// End Generated Usings

namespace NewBaron.Entities.GameScreen
{
	public partial class GiantNora : CreepBase, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IClickable
	{

        // This is made static so that static lazy-loaded content can access it.
        public static new string ContentManagerName
        {
            get
            {
                // Reads and writes go straight to CreepBase's static value, so assigning it here
                // changes the name every reader of CreepBase.ContentManagerName sees.
                return CreepBase.ContentManagerName;
            }
            set
            {
                CreepBase.ContentManagerName = value;
            }
        }

        #region Sprite Fields
        #endregion
        #region Fields

        /// <summary>
        /// Frame index of the stomp chain on which the second splash hit lands; AnimationChainSetup
        /// throws if it is not below the chain's frame count.
        /// </summary>
        public int SecondDamageFrame = 24;

        /// <summary>
        /// Chain looked up in MainSprite.AnimationChains and made current by AnimationChainSetup,
        /// so its frames are the ones the damage and move frame indices refer to.
        /// </summary>
        public string StompAnimationName = "StompAttackLeft";

        /// <summary>
        /// Together with LocationOnGameScreenX, the position of the boss health bar relative to the
        /// main camera, applied in SetBossUIBar after the bar is attached to the camera.
        /// </summary>
        public float LocationOnGameScreenY = 100f;

        public float LocationOnGameScreenX = 320f;

        /// <summary>
        /// Divisor for a creep's walk speed in SetXBasedOnSpeedAndDistanceFromNearestBuilding; a
        /// speed of 5 with the default 10 places the creep halfway between the building and the
        /// boss.
        /// </summary>
        public float DistanceModifier = 10f;

        /// <summary>
        /// Backing field for FirstMoveFrame; on this frame and SecondMoveFrame, SetVelocityActivity
        /// gives the boss its walk velocity.
        /// </summary>
        private int mFirstMoveFrame = 23;

        public int SecondMoveFrame = 47;

        /// <summary>
        /// Copied into mCurrentStompOffset when the first damage frame hits, as the second offset
        /// is on the second damage frame.
        /// </summary>
        public float StompSpriteFirstFrameOffset = -3f;

        public float StompSpriteSecondFrameOffset = -15f;

        /// <summary>
        /// Raised before the new value is stored.
        /// </summary>
        public event System.EventHandler BeforeDeathSizeMultiplyerSet;

        /// <summary>
        /// PostInitialize subscribes OnAfterDeathSizeMultiplyerSet here, so every assignment to
        /// DeathSizeMultiplyer resizes the sprite and collision circle.
        /// </summary>
        public event System.EventHandler AfterDeathSizeMultiplyerSet;

        /// <summary>
        /// Starts at 2, the same value DeathSize.Big assigns.
        /// </summary>
        private float mDeathSizeMultiplyer = 2f;

        /// <summary>
        /// Seconds the Big-to-Zero DeathSize tween takes in StartDeathAnimation; the boss only
        /// really dies once that tween stops.
        /// </summary>
        public double DeathTime = 6;

        /// <summary>
        /// Applied together with DeathXVelocity and DeathYVelocity when the death animation starts,
        /// so the shrinking boss drifts and spins.
        /// </summary>
        public float DeathZRotationSpeed = 6f;

        public float DeathYVelocity = 4f;

        public float DeathXVelocity = 1f;

        #endregion

        /// <summary>
        /// Guards mRegisteredUnloads while unload callbacks are registered; LoadedContentManagers
        /// is checked outside the lock.
        /// </summary>
        private static System.Object mLockObject = new System.Object();
		/// <summary>
		/// Content manager names that already have GiantNora's unload callback, so a callback is
		/// added at most once per manager.
		/// </summary>
		private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Advances 0 to 1 over the tween time; its PositionChanged feeds InterpolateBetween with
        /// the two stored SpawnType endpoints.
        /// </summary>
        private FlatRedBall.Glue.StateInterpolation.Tweener mSpawnTypeTweener;
        private GiantNora.SpawnType mFromSpawnTypeTween;
        private GiantNora.SpawnType mToSpawnTypeTween;

        /// <summary>
        /// Death shrink tween; BossDeathActivity waits until it is no longer Running before calling
        /// the real death.
        /// </summary>
        private FlatRedBall.Glue.StateInterpolation.Tweener mDeathSizeTweener;
        private GiantNora.DeathSize mFromDeathSizeTween;
        private GiantNora.DeathSize mToDeathSizeTween;

        private static VariableState mLoadingState = VariableState.Uninitialized;


        #region State Fields

        /// <summary>
        /// Held as an int so an out-of-range value can be stored; the property getter then reports
        /// Unknown.
        /// </summary>
        protected int mCurrentSpawnTypeState = 0;

        protected int mCurrentDeathSizeState = 0;

        #region Variable State

        /// <summary>
        /// EndOfDeathState is the only member with an effect: applying it sets SunkRatio to 1.
        /// </summary>
        public enum VariableState
        {
            Uninitialized,
            Unknown,
            EndOfDeathState
        }

        #endregion

        #region SpawnType State

        /// <summary>
        /// Normal spawns at the boss's X on the fixed schedule; StartTimerAfterDefeat waits for
        /// every unit of a burst to be killed before restarting the burst clock; XBasedOnUnitSpeed
        /// places each spawned creep by its walk speed.
        /// </summary>
        public enum SpawnType
        {
            Uninitialized,
            Unknown,
            Normal,
            StartTimerAfterDefeat,
            XBasedOnUnitSpeed
        }

        #endregion

        #region DeathSize State

        /// <summary>
        /// Big sets DeathSizeMultiplyer to 2 and Zero to 0.001; the death animation tweens from one
        /// to the other.
        /// </summary>
        public enum DeathSize
        {
            Uninitialized,
            Unknown,
            Big,
            Zero
        }

        #endregion

        #region Instructions

        #endregion

        #endregion
        #region Properties

        public GiantNora.VariableState CurrentState
        {
            get
            {
                // An int that matches no member of this enum, including any value stored by
                // base-class states, is reported as Unknown.
                if (System.Enum.IsDefined(typeof(GiantNora.VariableState), mCurrentState))
                {
                    return (GiantNora.VariableState)mCurrentState;
                }
                else
                {
                    return GiantNora.VariableState.Unknown;
                }
            }
            set
            {
                // Stores the raw value first, then reads it back through the getter, so an
                // undefined value falls under Unknown and triggers nothing.
                mCurrentState = (int)value;
                var state = CurrentState;
                switch(state)
                {
                    case  VariableState.EndOfDeathState:
                        SunkRatio = 1;
                        break;
                    case  VariableState.Uninitialized:
                        break;
                    case  VariableState.Unknown:
                        break;
                    default:
                        base.CurrentState = base.CurrentState;
                        break;
                }
            }
        }

        public GiantNora.SpawnType CurrentSpawnTypeState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(GiantNora.SpawnType), mCurrentSpawnTypeState))
                {
                    return (GiantNora.SpawnType)mCurrentSpawnTypeState;
                }
                else
                {
                    return GiantNora.SpawnType.Unknown;
                }
            }
            set
            {
                // Only stores the value; the spawn logic reads CurrentSpawnTypeState each frame
                // instead of reacting here.
                mCurrentSpawnTypeState = (int)value;
                var state = value;
                switch(state)
                {
                }
            }
        }

        public GiantNora.DeathSize CurrentDeathSizeState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(GiantNora.DeathSize), mCurrentDeathSizeState))
                {
                    return (GiantNora.DeathSize)mCurrentDeathSizeState;
                }
                else
                {
                    return GiantNora.DeathSize.Unknown;
                }
            }
            set
            {
                // Big and Zero assign DeathSizeMultiplyer, whose events resize the sprite; other
                // values only change the stored state.
                mCurrentDeathSizeState = (int)value;
                var state = value;
                switch(state)
                {
                    case  DeathSize.Big:
                        DeathSizeMultiplyer = 2;
                        break;
                    case  DeathSize.Zero:
                        DeathSizeMultiplyer = .001f;
                        break;
                }
            }
        }
        /// <summary>
        /// Virtual so a derived entity can supply its own move frame; AssignCustomVariables resets
        /// it to 23 through this property.
        /// </summary>
        public virtual int FirstMoveFrame
        {
            get
            {
                return mFirstMoveFrame;
            }
            set
            {
                mFirstMoveFrame = value;
            }
        }

        public float DeathSizeMultiplyer
        {
            get
            {
                return mDeathSizeMultiplyer;
            }
            set
            {
                // Both events fire on every assignment, even when the value does not change, so
                // the resize handler runs once per tween step.
                if (BeforeDeathSizeMultiplyerSet != null)
                    BeforeDeathSizeMultiplyerSet(this, null);
                mDeathSizeMultiplyer = value;
                if (AfterDeathSizeMultiplyerSet != null)
                    AfterDeathSizeMultiplyerSet(this, null);
            }
        }
        /// <summary>
        /// Wraps the base Visible so subscribers hear about changes before and after the base
        /// setter runs.
        /// </summary>
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                    BeforeVisibleSet(this, null);
                base.Visible = value;
                if (AfterVisibleSet != null)
                    AfterVisibleSet(this, null);
            }
        }


        #endregion

        #region Events
        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;
        #endregion

        /// <summary>
        /// Uses the current screen's content manager, so a screen must already be active when this
        /// constructor runs.
        /// </summary>
        public GiantNora () 
        	: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        public GiantNora (string contentManagerName) 
        	: this(contentManagerName, true)
        {
        }
        
        public GiantNora (string contentManagerName, bool addToManagers) 
			: base(contentManagerName, addToManagers)
		{
            // Writes the shared static name, which LoadStaticContent also sets.
            ContentManagerName = contentManagerName;
		}
		protected override void InitializeEntity (bool addToManagers)
		{
		    // Static content is loaded before the children are built so their own loads use the
		    // same content manager.
		    LoadStaticContent(ContentManagerName);
			// The health bar is built with addToManagers false; AddToManagers adds it later on the
			// container's layer.
			BossCreepHealthBarInstance = new BossCreepHealthBar(ContentManagerName, false);
			BossCreepHealthBarInstance.Name = "BossCreepHealthBarInstance";
			StompEffectSprite = new FlatRedBall.Sprite();
			StompEffectSprite.Name = "StompEffectSprite";

			mSpawnTypeTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            // The tweener's 0..1 position is handed to InterpolateBetween, which snaps the state
            // to the destination once the position reaches 1.
            mSpawnTypeTweener.PositionChanged = (newPosition) => InterpolateBetween(mFromSpawnTypeTween, mToSpawnTypeTween, newPosition);
            // When the tween ends, the state is set through the property so its setter logic runs
            // with the final value.
            mSpawnTypeTweener.Ended += () =>
				{ CurrentSpawnTypeState = mToSpawnTypeTween;};

			mDeathSizeTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mDeathSizeTweener.PositionChanged = (newPosition) => InterpolateBetween(mFromDeathSizeTween, mToDeathSizeTween, newPosition);
            mDeathSizeTweener.Ended += () =>
				{ CurrentDeathSizeState = mToDeathSizeTween;};
			// Runs after the children and tweeners exist, so any override of this class that the
			// base call reaches can use them.
			base.InitializeEntity(addToManagers);
		}
		public override void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.ReAddToManagers(layerToAddTo);
			// Children are re-added on the stored container layer rather than on layerToAddTo.
			BossCreepHealthBarInstance.ReAddToManagers(LayerProvidedByContainer);
			FlatRedBall.SpriteManager.AddToLayer(StompEffectSprite, LayerProvidedByContainer);
		}
        public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // Stored before the children are added so they share the layer that HasCursorOver and
            // MoveToLayer later use.
            LayerProvidedByContainer = layerToAddTo;
            BossCreepHealthBarInstance.AddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(StompEffectSprite, LayerProvidedByContainer);
            base.AddToManagers(layerToAddTo);
            // CustomInitialize runs only after the base has been added, so it starts the burst
            // clock and colour deck once the entity is live.
            CustomInitialize();
        }
		public override void Activity ()
		{
			base.Activity();
			BossCreepHealthBarInstance.Activity();
			// Both tweeners use the frame's elapsed seconds; the DeathSize tweener's resize events
			// therefore fire during this call, before CustomActivity.
			mSpawnTypeTweener.Update(TimeManager.SecondDifference);
			mDeathSizeTweener.Update(TimeManager.SecondDifference);
			CustomActivity();
		}
		
		public override void Destroy()
		{
            base.Destroy();

            // Null checks let Destroy run even when the children were never created.
            if (BossCreepHealthBarInstance != null)
            {
                BossCreepHealthBarInstance.Destroy();
                BossCreepHealthBarInstance.Detach();
            }
            if (StompEffectSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(StompEffectSprite);
            }

            CustomDestroy();
		}
        public override void PostInitialize ()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            // Stops shapes from being added to the shape manager just because they become visible
            // while initialising; the previous value is restored at the end.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Subscribed before any DeathSizeMultiplyer assignment that follows, so later size
            // changes reach the sprite.
            AfterDeathSizeMultiplyerSet += this.OnAfterDeathSizeMultiplyerSet;
            base.PostInitialize();
            if (BossCreepHealthBarInstance.Parent == null)
            {
                // CopyAbsoluteToRelative keeps the child's current world position as its offset
                // before attaching to the boss.
                BossCreepHealthBarInstance.CopyAbsoluteToRelative();
                BossCreepHealthBarInstance.AttachTo(this, false);
            }
            if (StompEffectSprite.Parent == null)
            {
                StompEffectSprite.CopyAbsoluteToRelative();
                StompEffectSprite.AttachTo(this, false);
            }
            StompEffectSprite.AnimationChains = NoraAnims;
            StompEffectSprite.TextureScale = 0.5f;
            // The sprite was attached just above, so the relative branch is the one normally
            // taken, placing the effect at the boss's Y and one unit lower in Z.
            if (StompEffectSprite.Parent == null)
            {
                StompEffectSprite.Y = 0f;
            }
            else
            {
                StompEffectSprite.RelativeY = 0f;
            }
            if (StompEffectSprite.Parent == null)
            {
                StompEffectSprite.Z = -1f;
            }
            else
            {
                StompEffectSprite.RelativeZ = -1f;
            }
            // The stomp effect uses the same animation set as the boss, playing its StompEffect
            // chain.
            StompEffectSprite.CurrentChainName = "StompEffect";
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }
        public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            base.AddToManagersBottomUp(layerToAddTo);
        }
        /// <summary>
        /// Sprites are removed one way, so the entity keeps its reference to them for a later
        /// ReAddToManagers.
        /// </summary>
        public override void RemoveFromManagers ()
        {
            base.RemoveFromManagers();
            base.RemoveFromManagers();
            BossCreepHealthBarInstance.RemoveFromManagers();
            if (StompEffectSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(StompEffectSprite);
            }
        }
        /// <summary>
        /// Resets all fields to their defaults in order; the final DeathSize.Big assignment again
        /// sets the multiplier to 2 and reruns the resize handler after the fields it uses are set.
        /// </summary>
        public override void AssignCustomVariables (bool callOnContainedElements)
        {
            base.AssignCustomVariables(callOnContainedElements);
            if (callOnContainedElements)
            {
                BossCreepHealthBarInstance.AssignCustomVariables(true);
            }
            StompEffectSprite.AnimationChains = NoraAnims;
            StompEffectSprite.TextureScale = 0.5f;
            if (StompEffectSprite.Parent == null)
            {
                StompEffectSprite.Y = 0f;
            }
            else
            {
                StompEffectSprite.RelativeY = 0f;
            }
            if (StompEffectSprite.Parent == null)
            {
                StompEffectSprite.Z = -1f;
            }
            else
            {
                StompEffectSprite.RelativeZ = -1f;
            }
            StompEffectSprite.CurrentChainName = "StompEffect";
            // FirstDamageFrame is declared in GiantNora.cs but reset here with the other frame
            // indices.
            FirstDamageFrame = 0;
            SecondDamageFrame = 24;
            StompAnimationName = "StompAttackLeft";
            LocationOnGameScreenY = 100f;
            LocationOnGameScreenX = 320f;
            // Normal is the default spawn mode; a different mode must be assigned after this call.
            CurrentSpawnTypeState = GiantNora.SpawnType.Normal;
            DistanceModifier = 10f;
            FirstMoveFrame = 23;
            SecondMoveFrame = 47;
            StompSpriteFirstFrameOffset = -3f;
            StompSpriteSecondFrameOffset = -15f;
            DeathSizeMultiplyer = 2f;
            DeathTime = 6;
            DeathZRotationSpeed = 6f;
            DeathYVelocity = 4f;
            DeathXVelocity = 1f;
            ShowBossDeathAnimation = false;
            CurrentDeathSizeState = GiantNora.DeathSize.Big;
        }
        
        /// <summary>
        /// Refreshes dependencies first so positions are final before the entity and its children
        /// stop being updated automatically.
        /// </summary>
        public override void ConvertToManuallyUpdated ()
        {
            base.ConvertToManuallyUpdated();
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            BossCreepHealthBarInstance.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(StompEffectSprite);
        }

        /// <summary>
        /// Throws on a null or empty name; otherwise loads base and health bar content and records
        /// the name once.
        /// </summary>
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;

            CreepBase.LoadStaticContent(contentManagerName);
            bool registerUnload = false;
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
                // The global content manager is never given the unload callback.
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("GiantNoraStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

            BossCreepHealthBar.LoadStaticContent(contentManagerName);
            if (registerUnload && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
            {
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("GiantNoraStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
            }

            CustomLoadStaticContent(contentManagerName);
        }

        
        /// <summary>
        /// Removes the first entry of each list; when nothing has been recorded it does nothing.
        /// </summary>
        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }
        public static GiantNora.VariableState LoadingState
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

        #region State Interpolations


        /// <summary>
        /// Does not blend values: it schedules an instruction on this entity that applies the
        /// target state after secondsToTake, and returns it so a caller can keep or cancel it.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (GiantNora.VariableState stateToInterpolateTo, double secondsToTake)
        {
            var instruction = new DelegateInstruction<GiantNora.VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (GiantNora.VariableState stateToStop)
        {
            
            CurrentState = stateToStop;
        }

        /// <summary>
        /// Only the endpoint that is active applies SunkRatio: the first below 1, the second at 1
        /// or above. The stored state is written to the field directly, skipping the property
        /// setter.
        /// </summary>
        public void InterpolateBetween (GiantNora.VariableState firstState, GiantNora.VariableState secondState, float interpolationValue)
        {
            switch(firstState)
            {
                case VariableState.EndOfDeathState:
                    if(interpolationValue < 1)
                    {
                        SunkRatio = 1;
                    }

                    break;
            }
            switch(secondState)
            {
                case VariableState.EndOfDeathState:
                    if(interpolationValue >= 1)
                    {
                        SunkRatio = 1;
                    }

                    break;
            }
            if (interpolationValue < 1)
            {
                mCurrentState = (int)firstState;
            }
            else
            {
                mCurrentState = (int)secondState;
            }
        }

        public FlatRedBall.Instructions.Instruction InterpolateToState (GiantNora.SpawnType stateToInterpolateTo, double secondsToTake)
        {
            var instruction = new DelegateInstruction<GiantNora.SpawnType>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (GiantNora.SpawnType stateToStop)
        {
            
            CurrentSpawnTypeState = stateToStop;
        }

        /// <summary>
        /// SpawnType has no values to blend, so this only switches the stored state when the
        /// position reaches 1.
        /// </summary>
        public void InterpolateBetween (GiantNora.SpawnType firstState, GiantNora.SpawnType secondState, float interpolationValue)
        {
            switch(firstState)
            {
            }
            switch(secondState)
            {
            }
            if (interpolationValue < 1)
            {
                mCurrentSpawnTypeState = (int)firstState;
            }
            else
            {
                mCurrentSpawnTypeState = (int)secondState;
            }
        }

        public FlatRedBall.Instructions.Instruction InterpolateToState (GiantNora.DeathSize stateToInterpolateTo, double secondsToTake)
        {
            var instruction = new DelegateInstruction<GiantNora.DeathSize>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (GiantNora.DeathSize stateToStop)
        {
            
            CurrentDeathSizeState = stateToStop;
        }

        /// <summary>
        /// Blends the two multipliers linearly; Big to Zero at 0.5 gives 2 × 0.5 + 0.001 × 0.5 =
        /// 1.0005. States other than Big or Zero contribute 0.
        /// </summary>
        public void InterpolateBetween (GiantNora.DeathSize firstState, GiantNora.DeathSize secondState, float interpolationValue)
        {
            bool setDeathSizeMultiplyer = true;

            float DeathSizeMultiplyerFirstValue = 0;
            float DeathSizeMultiplyerSecondValue = 0;
            switch(firstState)
            {
                case DeathSize.Big:
                    DeathSizeMultiplyerFirstValue = 2f;
                    break;
                case DeathSize.Zero:
                    DeathSizeMultiplyerFirstValue = .001f;
                    break;
            }
            switch(secondState)
            {
                case DeathSize.Big:
                    DeathSizeMultiplyerSecondValue = 2f;
                    break;
                case DeathSize.Zero:
                    DeathSizeMultiplyerSecondValue = .001f;
                    break;
            }
            if (setDeathSizeMultiplyer)
            {
                // Assigned through the property so the resize handler runs on every tween step.
                DeathSizeMultiplyer = DeathSizeMultiplyerFirstValue * (1 - interpolationValue) + DeathSizeMultiplyerSecondValue * interpolationValue;
            }
            if (interpolationValue < 1)
            {
                mCurrentDeathSizeState = (int)firstState;
            }
            else
            {
                mCurrentDeathSizeState = (int)secondState;
            }
        }

        /// <summary>
        /// A non-positive duration sets the target at once; otherwise the start state is applied,
        /// the endpoints are stored for the tweener callbacks, and a 0-to-1 tween runs with the
        /// chosen easing.
        /// </summary>
        public void InterpolateToState (GiantNora.SpawnType fromState, GiantNora.SpawnType toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentSpawnTypeState = toState;
            }
            else
            {
                CurrentSpawnTypeState = fromState;
                mFromSpawnTypeTween = fromState;
                mToSpawnTypeTween = toState;
                mSpawnTypeTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        /// <summary>
        /// StartDeathAnimation uses this with Big to Zero, linear easing out, over DeathTime
        /// seconds.
        /// </summary>
        public void InterpolateToState (GiantNora.DeathSize fromState, GiantNora.DeathSize toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentDeathSizeState = toState;
            }
            else
            {
                CurrentDeathSizeState = fromState;
                mFromDeathSizeTween = fromState;
                mToDeathSizeTween = toState;
                mDeathSizeTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }


        /// <summary>
        /// These states load no content, so preloading only records the content manager name.
        /// </summary>
        public static void PreloadStateContent (GiantNora.VariableState state, string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }

        public static void PreloadStateContent (GiantNora.SpawnType state, string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }

        public static void PreloadStateContent (GiantNora.DeathSize state, string contentManagerName)
        {
            ContentManagerName = contentManagerName;
        }
        #endregion

        #region Extra Methods
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }

        /// <summary>
        /// No files belong to this entity, so each lookup returns null.
        /// </summary>
        public static object GetFile(string memberName)
        {
            return null;
        }

        object GetMember(string memberName)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Returns true on a base hit first; otherwise pause, visibility, layer visibility and the
        /// cursor's layer are checked before the stomp sprite, which counts only when it is visible
        /// and not fully transparent.
        /// </summary>
        public override bool HasCursorOver (FlatRedBall.Gui.Cursor cursor)
        {
            if (base.HasCursorOver(cursor))
            {
                return true;
            }
            if (mIsPaused)
            {
                return false;
            }
            if (!AbsoluteVisible)
            {
                return false;
            }
            if (LayerProvidedByContainer != null && LayerProvidedByContainer.Visible == false)
            {
                return false;
            }
            if (!cursor.IsOn(LayerProvidedByContainer))
            {
                return false;
            }
            if (StompEffectSprite.Alpha != 0 && StompEffectSprite.AbsoluteVisible && cursor.IsOn3D(StompEffectSprite, LayerProvidedByContainer))
            {
                return true;
            }
            return false;
        }

        public override bool WasClickedThisFrame (FlatRedBall.Gui.Cursor cursor)
        {
            // True only on the frame of a primary click made while the cursor is over the entity.
            return cursor.PrimaryClick && HasCursorOver(cursor);
        }

        public override void SetToIgnorePausing ()
        {
            base.SetToIgnorePausing();
            BossCreepHealthBarInstance.SetToIgnorePausing();
            // The sprite's instructions keep running while the game is paused.
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(StompEffectSprite);
        }

        /// <summary>
        /// Removes the stomp sprite from the old layer before adding it to the new one, and updates
        /// the stored layer last so later calls use the new one.
        /// </summary>
        public override void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            base.MoveToLayer(layerToMoveTo);
            BossCreepHealthBarInstance.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(StompEffectSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(StompEffectSprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
    }

}
