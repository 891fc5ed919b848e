/*
 * Runs a placed plant through a short state sequence with two sprites, the plant and its cloud,
 * attached to the entity. AddToManagers ends with CustomInitialize, which sets Activating, stamps
 * the pause-adjusted placement time into mTimeIdleStarted and sets Duration to infinity until it
 * is given a real value. Each Activity runs CustomActivity: Activating becomes Idle once the
 * growing chain cycles, showing the cloud. When Idle has lasted past Duration from placement,
 * InterpolateToState gives both sprites a negative AlphaRate and queues an instruction that sets
 * Dead after InterpolateToDeadTime seconds. The next Activity in Dead calls Destroy. Both chain
 * lists are static and loaded once into the global content manager.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// The plant of the Plant ability: it grows where it is placed, stands giving off its stink
    /// cloud for Duration seconds from its placement, then fades away and removes itself. The
    /// damage to creeps near it is done by the ability cast along with it.
    /// </summary>
    public class StinkPlant : PersistentAbilityEntity, IDestroyable
    {
        #region Enums

        /// <summary>
        /// Activating, Idle and Dead form the plant's life in that order; CustomActivity moves it
        /// forward one step at a time.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Activating = 2,
            Idle = 3,
            Dead = 4
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static new string ContentManagerName
        {
            get { return PersistentAbilityEntity.ContentManagerName; }
            set { PersistentAbilityEntity.ContentManagerName = value; }
        }

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of content managers this class has already loaded into; since the global manager
        /// is always substituted, at most one name is stored.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        protected static FlatRedBall.Graphics.Animation.AnimationChainList StinkPlantAnimations;
        /// <summary>
        /// The cloud's chains, loaded alongside the plant's and shared by every instance.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList StinkCloudAnims;

        private Sprite SpriteObject;
        /// <summary>
        /// Attached to the entity like SpriteObject and kept on the same layer; its chain is always
        /// "Idle" and the states only change its visibility and alpha.
        /// </summary>
        private Sprite CloudSprite;

        /// <summary>
        /// Stored as an int so an undefined value can be held; the getter reports it as Unknown.
        /// </summary>
        protected int mCurrentState;

        /// <summary>
        /// Set when the fade starts; without it each Idle frame past Duration would start the fade
        /// again, recomputing AlphaRate from the partly faded alpha and queueing another Dead
        /// instruction.
        /// </summary>
        private bool mIsFading;

        /// <summary>
        /// Seconds the plant takes to fade away.
        /// </summary>
        public float InterpolateToDeadTime = 1f;

        #endregion

        #region Properties

        public VariableState CurrentState
        {
            get
            {
                if (Enum.IsDefined(typeof(VariableState), mCurrentState))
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
                // The value just stored is read back through the getter, so an undefined state
                // matches no case and changes nothing.
                switch (CurrentState)
                {
                    case VariableState.Activating:
                        // Names a chain in StinkPlantAnimations, which PostInitialize assigns to
                        // this sprite.
                        SpriteObject.CurrentChainName = "Activating";
                        SpriteObject.Alpha = 1;
                        // The cloud stays hidden while the plant is still growing.
                        CloudSprite.Visible = false;
                        break;
                    case VariableState.Idle:
                        SpriteObject.CurrentChainName = "Idle";
                        SpriteObject.Alpha = 1;
                        // The cloud appears once the plant has grown, and its alpha is restored in
                        // case an earlier fade had lowered it.
                        CloudSprite.Visible = true;
                        CloudSprite.Alpha = 1;
                        break;
                    case VariableState.Dead:
                        // Dead snaps both alphas to 0, so whatever the AlphaRate left over after
                        // the fade is cleared when the Dead instruction runs.
                        SpriteObject.Alpha = 0;
                        CloudSprite.Alpha = 0;
                        break;
                }
            }
        }

        #endregion

        #region Methods

        #region Constructor

        public StinkPlant(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public StinkPlant(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
        }

        #endregion

        protected override void InitializeEntity(bool addToManagers)
        {
            // Loads both static chain lists before the sprites are created, so PostInitialize has
            // lists to assign.
            LoadStaticContent(ContentManagerName);

            SpriteObject = new Sprite();
            SpriteObject.Name = "SpriteObject";
            // Both sprites are created before the base step runs, so any of this class's overrides
            // reached from there find them set.
            CloudSprite = new Sprite();
            CloudSprite.Name = "CloudSprite";

            base.InitializeEntity(addToManagers);
        }

        public override void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
            // The cloud goes on the same layer as the plant, which MoveToLayer relies on when it
            // moves both.
            SpriteManager.AddToLayer(CloudSprite, LayerProvidedByContainer);
            base.AddToManagers(layerToAddTo);

            // Runs each time AddToManagers runs, so adding the plant again restarts it at
            // Activating with a new placement time.
            CustomInitialize();
        }

        public override void Activity()
        {
            base.Activity();
            // The state machine runs after the base class's own per-frame work.
            CustomActivity();
        }

        public override void Destroy()
        {
            base.Destroy();

            // Each sprite is checked separately so a Destroy before InitializeEntity does not
            // dereference null.
            if (SpriteObject != null)
            {
                SpriteManager.RemoveSprite(SpriteObject);
            }
            if (CloudSprite != null)
            {
                SpriteManager.RemoveSprite(CloudSprite);
            }
        }

        public override void PostInitialize()
        {
            base.PostInitialize();

            if (SpriteObject.Parent == null)
            {
                // Keeps each sprite's current absolute position as its offset before it is
                // attached to the entity.
                SpriteObject.CopyAbsoluteToRelative();
                SpriteObject.AttachTo(this, false);
            }
            SpriteObject.AnimationChains = StinkPlantAnimations;
            // At 0.0625 units per pixel a 256 pixel frame gets ScaleX 16, 32 units wide; the cloud
            // below uses the same factor so the two line up.
            SpriteObject.PixelSize = 16 / 256f;
            SpriteObject.Animate = true;

            if (CloudSprite.Parent == null)
            {
                CloudSprite.CopyAbsoluteToRelative();
                CloudSprite.AttachTo(this, false);
            }
            CloudSprite.AnimationChains = StinkCloudAnims;
            CloudSprite.CurrentChainName = "Idle";
            CloudSprite.PixelSize = 16 / 256f;
            // Puts the cloud at a different depth from the plant, so the two sprites do not share
            // the same Z.
            CloudSprite.RelativeZ = .01f;
            CloudSprite.Animate = true;
        }

        public override void RemoveFromManagers()
        {
            base.RemoveFromManagers();
            if (SpriteObject != null)
            {
                SpriteManager.RemoveSpriteOneWay(SpriteObject);
            }
            if (CloudSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(CloudSprite);
            }
        }

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(SpriteObject);
            SpriteManager.ConvertToManuallyUpdated(CloudSprite);
        }

        /// <summary>
        /// Any non-empty name passes the check; the content always goes to the global content
        /// manager, like the other ability entities'.
        /// </summary>
        public static new void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // Both the parameter and the shared static become the global content manager, whatever
            // the caller passed.
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            PersistentAbilityEntity.LoadStaticContent(contentManagerName);

            // Only the first call loads; later calls find the global name already recorded.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);

                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("StinkPlantStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                StinkPlantAnimations = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/stinkplant/stinkplantanimations.achx", ContentManagerName);
                // Loaded under the same check as the plant's chains, so the two lists are always
                // loaded together.
                StinkCloudAnims = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/stinkplant/stinkcloudanims.achx", ContentManagerName);
            }
        }

        public static new void UnloadStaticContent()
        {
        }

        /// <summary>
        /// Only Dead is tweened: each alpha gets a per-second rate that reaches 0 in secondsToTake,
        /// for example alpha 1 over 1 second gives AlphaRate -1; any other state just waits and is
        /// then set. A secondsToTake of 0 gives a float division by zero, which yields an infinite
        /// rate rather than an exception.
        /// </summary>
        public Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case VariableState.Dead:
                    SpriteObject.AlphaRate = (0f - SpriteObject.Alpha) / (float)secondsToTake;
                    CloudSprite.AlphaRate = (0f - CloudSprite.Alpha) / (float)secondsToTake;
                    break;
            }
            var instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            // Due on TimeManager's clock, not the pause-adjusted screen time that CustomActivity
            // uses for Duration.
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            // Added to this object's own instruction list, so the state change is tied to this
            // plant.
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(VariableState stateToStop)
        {
            switch (stateToStop)
            {
                case VariableState.Dead:
                    // The rates are stopped before the state is set, so Dead's alpha of 0 is not
                    // moved on by a remaining rate.
                    SpriteObject.AlphaRate = 0;
                    CloudSprite.AlphaRate = 0;
                    break;
            }
            CurrentState = stateToStop;
        }

        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            InstructionManager.IgnorePausingFor(SpriteObject);
            InstructionManager.IgnorePausingFor(CloudSprite);
        }

        public override void MoveToLayer(Layer layerToMoveTo)
        {
            base.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                // Both sprites were added to the recorded layer together, so both are taken off it
                // together.
                LayerProvidedByContainer.Remove(SpriteObject);
                LayerProvidedByContainer.Remove(CloudSprite);
            }
            SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
            SpriteManager.AddToLayer(CloudSprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        private void CustomInitialize()
        {
            // Setting Activating starts the growing chain and hides the cloud.
            CurrentState = VariableState.Activating;
            // Like the mine's, the plant's time runs from its placement; Duration is set by the
            // caster right after.
            mTimeIdleStarted = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
            // A finite elapsed time is never greater than positive infinity, so the Idle check
            // cannot start the fade until Duration has a real value.
            Duration = float.PositiveInfinity;
        }

        private void CustomActivity()
        {
            switch (CurrentState)
            {
                case VariableState.Activating:
                    // The growing chain plays once.
                    if (SpriteObject.JustCycled)
                    {
                        // Switching to Idle shows the cloud; the placement time in
                        // mTimeIdleStarted is kept, so time spent growing counts toward Duration.
                        CurrentState = VariableState.Idle;
                    }
                    break;
                case VariableState.Idle:
                    // For example, placed at time 10 with Duration 5: at 15.1 the elapsed 5.1 is
                    // greater than 5, the fade starts, and with InterpolateToDeadTime 1 the Dead
                    // instruction falls due about one second later.
                    if (!mIsFading &&
                        FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mTimeIdleStarted) > Duration)
                    {
                        mIsFading = true;
                        InterpolateToState(VariableState.Dead, InterpolateToDeadTime);
                    }
                    break;
                case VariableState.Dead:
                    // Reached on the first Activity after the queued instruction has set Dead,
                    // once the fade has run.
                    Destroy();
                    break;
            }
        }

        #endregion
    }
}
