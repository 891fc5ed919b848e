/*
 * Makes one clickable level marker on the overworld map: a Sprite that is its own animated image,
 * showing a large bronze, silver or gold star, a small star, an outline, or nothing, depending on
 * the level's progress. The animation lists are loaded once into static fields by
 * LoadStaticContent, which InitializeEntity runs before any instance touches them. Setting
 * CurrentState, directly or from a LevelPlayStatus, chooses visibility, animation list and chain
 * name for that state. InterpolateBetween and InterpolateToState switch between states in one step
 * rather than blending. AddToManagers, MoveToLayer and Destroy handle the sprite's registration
 * with SpriteManager and layers.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Instructions;
using FlatRedBall.Input;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Debugging;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.DataTypes;
using NewBaron.Data;
using System;
using System.Collections.Generic;
using FlatRedBall.Screens;
namespace NewBaron.Entities.Overworld
{
    /// <summary>
    /// Inherits Sprite directly, so the entity is its own drawable; SpriteObject is pointed back at
    /// this instance, making every SpriteObject* property act on the same Sprite.
    /// </summary>
    public class OverworldLevel : Sprite, FlatRedBall.Graphics.IDestroyable
    {
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        #region State Enum
		        /// <summary>
		        /// Each state maps to a fixed set of property values applied in the CurrentState
		        /// setter. Uninitialized is the starting value and Unknown is what CurrentState
		        /// reports when the stored int matches no member.
		        /// </summary>
		        public enum VariableState
        {
            Uninitialized = 0, 
            Unknown = 1, 
            Locked = 2, 
            Bronze = 3, 
            Silver = 4, 
            Gold = 5, 
            Available = 6, 
            Outline = 7, 
            SmallOutline = 8, 
            SmallBronze = 9, 
            SmallSilver = 10, 
            SmallGold = 11
        }
        #endregion

        #region Fields

        public FlatRedBall.AI.Pathfinding.PositionedNode PositionedNode { get; set;}
        /// <summary>
        /// Backing field for LevelInfo; its setter also copies the level's name onto the Sprite.
        /// </summary>
        LevelInfo mLevelInfo;

        // This is protected since instances may want to make it strongly-typed
        protected int mCurrentState = (int)VariableState.Uninitialized;
        
        /// <summary>
        /// These static fields are shared by all instances and filled only by LoadStaticContent.
        /// CurrentState, AssignCustomVariables and the lookup methods read them, so they are null
        /// until that load has run.
        /// </summary>
        protected static Microsoft.Xna.Framework.Graphics.Texture2D creatures_full;
        protected static AnimationChainList GoldStar_Large;
        protected static AnimationChainList SilverStar_Large;
        protected static AnimationChainList BronzeStar_Large;
        protected static Microsoft.Xna.Framework.Graphics.Texture2D masterUI;
        protected static AnimationChainList SmallStarAnimations;
        /// <summary>
        /// Set to this in InitializeEntity, before PostInitialize, which is the first code to
        /// dereference it.
        /// </summary>
        protected FlatRedBall.Sprite SpriteObject;


        /// <summary>
        /// Serializes access to mRegisteredUnloads, the list of content manager names that already
        /// have an unload callback attached.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();

        
        /// <summary>
        /// Remembers the layer passed to AddToManagers, ReAddToManagers or MoveToLayer so
        /// MoveToLayer can remove the sprite from it before adding it to the new one.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

        /// <summary>
        /// Names of content managers whose static content has already been loaded;
        /// LoadStaticContent checks it so the animation files are loaded at most once per name.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();
        /// <summary>
        /// Static value behind LoadingState; nothing else in this class reads or writes it.
        /// </summary>
        private static OverworldLevel.VariableState mLoadingState = OverworldLevel.VariableState.Uninitialized;


        /// <summary>
        /// Set to true by Pause; no code here sets it back to false.
        /// </summary>
        protected bool mIsPaused;
        #endregion

        #region Properties
        public LevelInfo LevelInfo
        {
            get
            {
                return mLevelInfo;
            }
            set
            {
                // A null value is stored, but the Sprite's Name is left as it was.
                mLevelInfo = value;
                if(mLevelInfo != null)
                {
                    Name = mLevelInfo.Name;
                }
            }
        }

        public OverworldLevel.VariableState CurrentState
        {
            get
            {
                // Because mCurrentState is an int that subclasses can write, a value outside the
                // enum, for example 42, is reported as Unknown instead of being cast to an
                // undefined member.
                if (System.Enum.IsDefined(typeof(OverworldLevel.VariableState), this.mCurrentState))
                {
                    return (OverworldLevel.VariableState)mCurrentState;
                }
                else
                {
                    return OverworldLevel.VariableState.Unknown;
                }
            }
            set
            {
                // The raw value is stored first, so the switch below reads back the state just
                // set. Uninitialized and Unknown have no case, so setting them changes nothing
                // visible.
                this.mCurrentState = (int)value;
                switch(CurrentState)
                {
                    case OverworldLevel.VariableState.Locked:
                        // Locked only hides the sprite and leaves its animation as it was.
                        Visible  = false;
                        break;
                    // The three large-star states share the "Shining" chain name and differ only
                    // in which animation list they swap in.
                    case OverworldLevel.VariableState.Bronze:
                        Visible  = true;
                        SpriteObjectVisible  = true;
                        SpriteObjectAnimationChains  = BronzeStar_Large;
                        SpriteObjectCurrentChainName  = "Shining";
                        break;
                    case OverworldLevel.VariableState.Silver:
                        Visible  = true;
                        SpriteObjectVisible  = true;
                        SpriteObjectAnimationChains  = SilverStar_Large;
                        SpriteObjectCurrentChainName  = "Shining";
                        break;
                    case OverworldLevel.VariableState.Gold:
                        Visible  = true;
                        SpriteObjectVisible  = true;
                        SpriteObjectAnimationChains  = GoldStar_Large;
                        SpriteObjectCurrentChainName  = "Shining";
                        break;
                    case OverworldLevel.VariableState.Available:
                        // Visible and SpriteObjectVisible write the same Sprite.Visible, so the
                        // second assignment decides the result: the sprite ends up hidden in this
                        // state.
                        Visible  = true;
                        SpriteObjectVisible  = false;
                        break;
                    case OverworldLevel.VariableState.Outline:
                        Visible  = true;
                        SpriteObjectVisible  = true;
                        break;
                    // The small-star states leave visibility alone and only select a chain within
                    // SmallStarAnimations, so they show only if something else already made the
                    // sprite visible.
                    case OverworldLevel.VariableState.SmallOutline:
                        SpriteObjectAnimationChains  = SmallStarAnimations;
                        SpriteObjectCurrentChainName  = "SmallOutline";
                        break;
                    case OverworldLevel.VariableState.SmallBronze:
                        SpriteObjectAnimationChains  = SmallStarAnimations;
                        SpriteObjectCurrentChainName  = "SmallBronze";
                        break;
                    case OverworldLevel.VariableState.SmallSilver:
                        SpriteObjectAnimationChains  = SmallStarAnimations;
                        SpriteObjectCurrentChainName  = "SmallSilver";
                        break;
                    case OverworldLevel.VariableState.SmallGold:
                        SpriteObjectAnimationChains  = SmallStarAnimations;
                        SpriteObjectCurrentChainName  = "SmallGold";
                        break;
                }
            }
        }
        public bool SpriteObjectVisible
        {
            get
            {
                // SpriteObject is this instance, so these reads and writes go through the
                // overridden Visible below and raise BeforeVisibleSet and AfterVisibleSet too.
                return SpriteObject.Visible;
            }
            set
            {
                SpriteObject.Visible = value;
            }
        }
        public AnimationChainList SpriteObjectAnimationChains
        {
            get
            {
                // Replacing the list and then setting CurrentChainName, in that order, is how
                // every state picks its animation; the name is looked up in whichever list is
                // current.
                return SpriteObject.AnimationChains;
            }
            set
            {
                SpriteObject.AnimationChains = value;
            }
        }
        public string SpriteObjectCurrentChainName
        {
            get
            {
                return SpriteObject.CurrentChainName;
            }
            set
            {
                SpriteObject.CurrentChainName = value;
            }
        }

        /// <summary>
        /// Acts on this Sprite's own Alpha; AssignCustomVariables resets it to 1.
        /// </summary>
        public float Alpha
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


        /// <summary>
        /// Wraps the base setter so listeners are told before and after every visibility change,
        /// including changes made through SpriteObjectVisible and the SetVisible extension method.
        /// </summary>
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                // The events are raised with null EventArgs, so handlers must not rely on that
                // argument.
                if (BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                base.Visible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }
        #endregion

        #region Events

        public event EventHandler BeforeVisibleSet;

        public event EventHandler AfterVisibleSet;

        #endregion

        #region Methods

        #region Constructor
        /// <summary>
        /// Takes its content manager name from the current screen, so a screen must be active when
        /// this runs.
        /// </summary>
        public OverworldLevel()
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

		public OverworldLevel(string contentManagerName): 
			this(contentManagerName, true)
		{
		}

		/// <summary>
		/// Whatever name is passed, ContentManagerName is set to the global content manager, so
		/// static content always loads into that manager.
		/// </summary>
		public OverworldLevel(string contentManagerName, bool addToManagers) 
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		/// <summary>
		/// The order matters: static content must be loaded before AddToManagers, because
		/// AssignCustomVariables assigns SmallStarAnimations, and SpriteObject must be set before
		/// PostInitialize uses it. With addToManagers false the caller must call AddToManagers
		/// later for the sprite to be drawn and for CustomInitialize to run.
		/// </summary>
		protected virtual void InitializeEntity(bool addToManagers)
		{
            LoadStaticContent(ContentManagerName);
            SpriteObject = this; 
            PostInitialize();
            if(addToManagers)
			{
				AddToManagers(null);
			}
		}
		 
        #endregion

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
        /// Takes the highest completed mode, with index 2 as gold, 1 as silver and 0 as bronze. For
        /// example, ModesCompleted of [true, true, false] gives Silver. If no mode is completed the
        /// current state is left unchanged, and the array must hold at least three entries.
        /// </summary>
        internal void SetStateFromLevelPlayStatus(LevelPlayStatus levelPlayStatus)
        {
            if (levelPlayStatus.ModesCompleted[2])
            {
                CurrentState = OverworldLevel.VariableState.Gold;
            }
            else if (levelPlayStatus.ModesCompleted[1])
            {
                CurrentState = OverworldLevel.VariableState.Silver;
            }
            else if (levelPlayStatus.ModesCompleted[0])
            {
                CurrentState = OverworldLevel.VariableState.Bronze;
            }
        }

		/// <summary>
		/// Puts the sprite back on a layer without rerunning AssignCustomVariables or
		/// CustomInitialize, so positions and state set since the first add are kept.
		/// </summary>
		public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddToLayer(this, layerToAddTo);
		}

		/// <summary>
		/// Adds the sprite to SpriteManager on the given layer (null for no layer), resets the
		/// defaults through AddToManagersBottomUp, and only then runs CustomInitialize, so custom
		/// setup sees the defaults already applied.
		/// </summary>
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddToLayer(this, layerToAddTo);
			AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
		}


        /// <summary>
        /// Runs no engine logic of its own; per-frame work goes in CustomActivity.
        /// </summary>
        public virtual void Activity()
        {


            CustomActivity();

        }

        /// <summary>
        /// Removes the sprite from SpriteManager, the same as RemoveFromManagers, and then runs
        /// CustomDestroy. The shared static content stays loaded.
        /// </summary>
        public virtual void Destroy()
        {

			FlatRedBall.SpriteManager.RemoveSprite(this);


            CustomDestroy();


        }

		/// <summary>
		/// The SuppressAddingOnVisibilityTrue flag is saved, forced on while properties are set,
		/// and then restored, so this setup cannot change the global setting for other code.
		/// </summary>
		public virtual void PostInitialize ()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// PixelSize 1 sizes the sprite from its texture at one unit per pixel, and switching
			// off animation-relative positions keeps frame offsets from moving it.
			SpriteObject.PixelSize = 1f;
			SpriteObject.UseAnimationRelativePosition = false;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;

		}

		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);

		}


		public virtual void RemoveFromManagers ()
		{
			FlatRedBall.SpriteManager.RemoveSprite(this);
		}


		/// <summary>
		/// Restores the default values: visible, no offset from its position, alpha 1, and the
		/// small-star animation list with no chain name chosen. It writes absolute coordinates when
		/// the sprite has no parent and relative ones when it is attached. The
		/// callOnContainedElements argument is not used.
		/// </summary>
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			SpriteObject.PixelSize = 1f;
			SpriteObject.UseAnimationRelativePosition = false;
			Visible = true;
			SpriteObjectVisible = true;
			if (Parent == null)
			{
				X = 0f;
			}
			else
			{
				RelativeX = 0f;
			}
			if (Parent == null)
			{
				Y = 0f;
			}
			else
			{
				RelativeY = 0f;
			}
			if (Parent == null)
			{
				Z = 0f;
			}
			else if (Parent is FlatRedBall.Camera)
			{
				RelativeZ = -40f + 0f;
			}
			else
			{
				RelativeZ = 0f;
			}
			// Setting Visible and SpriteObjectVisible above raises the visibility events twice
			// during every add.
			SpriteObjectAnimationChains = SmallStarAnimations;
			Alpha = 1f;
		}


		/// <summary>
		/// Dependencies are updated first so the position and attachments are current when
		/// SpriteManager stops updating this sprite each frame.
		/// </summary>
		public virtual void ConvertToManuallyUpdated ()
		{
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
		}


		/// <summary>
		/// A null or empty name throws even though the argument is then replaced by the global
		/// content manager's name. The LoadedContentManagers check makes the file loads run only on
		/// the first call, while CustomLoadStaticContent runs on every call.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
        {
			if (string.IsNullOrEmpty(contentManagerName))
			{
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}

            
            // Both the local argument and the static property are set to the global manager, so
            // the membership check below and the loads use the same name.
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				// The name is recorded before loading, so a load that throws still leaves the name
				// marked as loaded and a later call will not retry it.
				LoadedContentManagers.Add(contentManagerName);
            
                lock (mLockObject)
                {
                    // see if this particular instance has already been loaded.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        // hasn't been loaded, so let's load it.
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("OverworldLevelStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                    
                }


                                // The two textures come from GlobalContent rather than being
                                // loaded here, so GlobalContent must already be initialized.
                                creatures_full = GlobalContent.creatures_full;
                GoldStar_Large = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/overworld/overworldlevel/goldstar_large.achx", ContentManagerName);
                SilverStar_Large = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/overworld/overworldlevel/silverstar_large.achx", ContentManagerName);
                BronzeStar_Large = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/overworld/overworldlevel/bronzestar_large.achx", ContentManagerName);
                masterUI = GlobalContent.masterUI;
                SmallStarAnimations = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/overworld/overworldlevel/smallstaranimations.achx", ContentManagerName);
            }
            CustomLoadStaticContent(contentManagerName);

        }
        
        public static void UnloadStaticContent()
        {
        }
        /// <summary>
        /// Static and shared by all instances; this class only stores and returns the value.
        /// </summary>
        public static OverworldLevel.VariableState LoadingState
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
        /// Does not blend over time. It schedules one instruction at the current time plus
        /// secondsToTake which, when run, calls StopStateInterpolation and so sets CurrentState in
        /// a single step. With 2 seconds at time 10.0, the state changes at time 12.0. The
        /// instruction goes in this sprite's Instructions list, so pausing the sprite delays it as
        /// well.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (OverworldLevel.VariableState stateToInterpolateTo, double secondsToTake)
        {
			var instruction =new FlatRedBall.Instructions.DelegateInstruction<OverworldLevel.VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Every case is empty; the only effect is the final assignment, which applies the target
        /// state through the CurrentState setter.
        /// </summary>
        public void StopStateInterpolation (OverworldLevel.VariableState stateToStop)
        {
			switch(stateToStop)
            {
                case OverworldLevel.VariableState.Locked:
                    break;
                case OverworldLevel.VariableState.Bronze:
                    break;
                case OverworldLevel.VariableState.Silver:
                    break;
                case OverworldLevel.VariableState.Gold:
                    break;
                case OverworldLevel.VariableState.Available:
                    break;
                case OverworldLevel.VariableState.Outline:
                    break;
                case OverworldLevel.VariableState.SmallOutline:
                    break;
                case OverworldLevel.VariableState.SmallBronze:
                    break;
                case OverworldLevel.VariableState.SmallSilver:
                    break;
                case OverworldLevel.VariableState.SmallGold:
                    break;
            }
            this.CurrentState = stateToStop;
        
        }
        /// <summary>
        /// Treats each property as a step: values below 1 apply firstState's values and values of 1
        /// or more apply secondState's. For example, 0.99 between Bronze and Gold gives the bronze
        /// star, and 1.0 gives the gold star. Because the two conditions exclude each other, each
        /// property is written by only one of the two switches.
        /// </summary>
        public void InterpolateBetween (OverworldLevel.VariableState firstState, OverworldLevel.VariableState secondState, float interpolationValue)
        {
            #region State Interpolate
				switch(firstState)
            {
                case OverworldLevel.VariableState.Locked:
                    if (interpolationValue < 1)
                    {
                        this.Visible  = false;
                    }
                    break;
                case OverworldLevel.VariableState.Bronze:
                    if (interpolationValue < 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectVisible  = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectAnimationChains  = BronzeStar_Large;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectCurrentChainName  = "Shining";
                    }
                    break;
                case OverworldLevel.VariableState.Silver:
                    if (interpolationValue < 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectVisible  = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectAnimationChains  = SilverStar_Large;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectCurrentChainName  = "Shining";
                    }
                    break;
                case OverworldLevel.VariableState.Gold:
                    if (interpolationValue < 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectVisible  = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectAnimationChains  = GoldStar_Large;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectCurrentChainName  = "Shining";
                    }
                    break;
                case OverworldLevel.VariableState.Available:
                    if (interpolationValue < 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectVisible  = false;
                    }
                    break;
                case OverworldLevel.VariableState.Outline:
                    if (interpolationValue < 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectVisible  = true;
                    }
                    break;
                case OverworldLevel.VariableState.SmallOutline:
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectAnimationChains  = SmallStarAnimations;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectCurrentChainName  = "SmallOutline";
                    }
                    break;
                case OverworldLevel.VariableState.SmallBronze:
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectAnimationChains  = SmallStarAnimations;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectCurrentChainName  = "SmallBronze";
                    }
                    break;
                case OverworldLevel.VariableState.SmallSilver:
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectAnimationChains  = SmallStarAnimations;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectCurrentChainName  = "SmallSilver";
                    }
                    break;
                case OverworldLevel.VariableState.SmallGold:
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectAnimationChains  = SmallStarAnimations;
                    }
                    if (interpolationValue < 1)
                    {
                        this.SpriteObjectCurrentChainName  = "SmallGold";
                    }
                    break;
            }
            switch(secondState)
            {
                case OverworldLevel.VariableState.Locked:
                    if (interpolationValue >= 1)
                    {
                        this.Visible  = false;
                    }
                    break;
                case OverworldLevel.VariableState.Bronze:
                    if (interpolationValue >= 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectVisible  = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectAnimationChains  = BronzeStar_Large;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectCurrentChainName  = "Shining";
                    }
                    break;
                case OverworldLevel.VariableState.Silver:
                    if (interpolationValue >= 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectVisible  = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectAnimationChains  = SilverStar_Large;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectCurrentChainName  = "Shining";
                    }
                    break;
                case OverworldLevel.VariableState.Gold:
                    if (interpolationValue >= 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectVisible  = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectAnimationChains  = GoldStar_Large;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectCurrentChainName  = "Shining";
                    }
                    break;
                case OverworldLevel.VariableState.Available:
                    if (interpolationValue >= 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectVisible  = false;
                    }
                    break;
                case OverworldLevel.VariableState.Outline:
                    if (interpolationValue >= 1)
                    {
                        this.Visible  = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectVisible  = true;
                    }
                    break;
                case OverworldLevel.VariableState.SmallOutline:
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectAnimationChains  = SmallStarAnimations;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectCurrentChainName  = "SmallOutline";
                    }
                    break;
                case OverworldLevel.VariableState.SmallBronze:
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectAnimationChains  = SmallStarAnimations;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectCurrentChainName  = "SmallBronze";
                    }
                    break;
                case OverworldLevel.VariableState.SmallSilver:
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectAnimationChains  = SmallStarAnimations;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectCurrentChainName  = "SmallSilver";
                    }
                    break;
                case OverworldLevel.VariableState.SmallGold:
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectAnimationChains  = SmallStarAnimations;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.SpriteObjectCurrentChainName  = "SmallGold";
                    }
                    break;
            }

			#endregion
			// mCurrentState is written directly rather than through CurrentState, so the values
			// applied above are not applied a second time.
			if(interpolationValue < 1)
            {
                this.mCurrentState = (int)firstState;
            }
            else
            {
                this.mCurrentState = (int)secondState;
            }
            

        }
        
        /// <summary>
        /// Reads the static field behind the state's animation list; nothing is loaded here.
        /// Locked, Available and Outline have no case because they bring no animation list of their
        /// own. The contentManagerName argument is not used.
        /// </summary>
        public static void PreloadStateContent (OverworldLevel.VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			switch(state)
            {
                case OverworldLevel.VariableState.Bronze:
                    var throwaway0 = BronzeStar_Large;
                    break;
                case OverworldLevel.VariableState.Silver:
                    var throwaway1 = SilverStar_Large;
                    break;
                case OverworldLevel.VariableState.Gold:
                    var throwaway2 = GoldStar_Large;
                    break;
                case OverworldLevel.VariableState.SmallOutline:
                    var throwaway3 = SmallStarAnimations;
                    break;
                case OverworldLevel.VariableState.SmallBronze:
                    var throwaway4 = SmallStarAnimations;
                    break;
                case OverworldLevel.VariableState.SmallSilver:
                    var throwaway5 = SmallStarAnimations;
                    break;
                case OverworldLevel.VariableState.SmallGold:
                    var throwaway6 = SmallStarAnimations;
                    break;
            }
        }
        
        /// <summary>
        /// Same name lookup as GetFile; names are case-sensitive and an unknown name returns null.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
			switch(memberName)
            {
				case "creatures_full":
					return creatures_full;
				case "GoldStar_Large":
					return GoldStar_Large;
				case "SilverStar_Large":
					return SilverStar_Large;
				case "BronzeStar_Large":
					return BronzeStar_Large;
				case "masterUI":
					return masterUI;
				case "SmallStarAnimations":
					return SmallStarAnimations;
            }
			return null;
        }
        
        /// <summary>
        /// Looks up a static content field by its exact field name and returns null for any other
        /// string, or if LoadStaticContent has not yet filled that field.
        /// </summary>
        public static object GetFile (string memberName)
        {
			switch(memberName)
            {
				case "creatures_full":
					return creatures_full;
				case "GoldStar_Large":
					return GoldStar_Large;
				case "SilverStar_Large":
					return SilverStar_Large;
				case "BronzeStar_Large":
					return BronzeStar_Large;
				case "masterUI":
					return masterUI;
				case "SmallStarAnimations":
					return SmallStarAnimations;
            }
			return null;
        }
		/// <summary>
		/// Private copy of the same lookup; this class itself never calls it.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case "creatures_full":
					return creatures_full;
				case "GoldStar_Large":
					return GoldStar_Large;
				case "SilverStar_Large":
					return SilverStar_Large;
				case "BronzeStar_Large":
					return BronzeStar_Large;
				case "masterUI":
					return masterUI;
				case "SmallStarAnimations":
					return SmallStarAnimations;
			}
			return null;
		}
		#region Extra Methods
        /// <summary>
        /// Pauses this sprite's instructions through the base class, which includes any pending
        /// InterpolateToState instruction, and then records the paused flag.
        /// </summary>
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

		/// <summary>
		/// Excludes this sprite from InstructionManager's pausing, so a later pause of instructions
		/// leaves it running.
		/// </summary>
		public virtual void SetToIgnorePausing ()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
		}
		/// <summary>
		/// Removes the sprite from the recorded layer only when one was recorded, then adds it to
		/// the new layer and records that layer for the next move.
		/// </summary>
		public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(this);
            }
			FlatRedBall.SpriteManager.AddToLayer(this, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
		}
		#endregion

		#endregion




    }
		/// <summary>
		/// Helper for lists of level markers on the overworld.
		/// </summary>
		public static class OverworldLevelExtensionMethods
	{
        /// <summary>
        /// The count is read once before the loop, and each element's Visible setter raises that
        /// element's visibility events.
        /// </summary>
        public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<OverworldLevel> list, bool value) 
        {
			int count = list.Count;
			for (int i = 0; i < count; i++)
            {
                list[i].Visible = value;
            }
        }

	}
}
