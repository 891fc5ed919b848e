/*
 * Runs the mind-control flower ability entity. Once added to the managers it falls at FallSpeed
 * until it reaches FinalYPosition, then checks every frame while idle for an enemy creep touching
 * its collision circle. A creep it finds is moved from CreepListToCollideAgainst into
 * FriendlyUnits at its X-sorted place and switched to TeamIndex. After that, or once the idle time
 * passes Duration, an alpha fade to Dead starts; an instruction calls StopStateInterpolation when
 * the fade ends. The frame after the state becomes Dead, Activity destroys the entity along with
 * the sprite and circle it owns.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// The flower of the MindControlFlower ability. It drops from where it is placed down to
    /// FinalYPosition, then waits there up to Duration seconds. The first living creep of
    /// CreepListToCollideAgainst that walks into it and is not immune to mind control changes
    /// sides: it joins FriendlyUnits, takes TeamIndex and turns to walk the other way. The flower
    /// then fades away, as it also does when Duration runs out.
    /// </summary>
    public class MindControlFlower : PersistentAbilityEntity, IDestroyable
    {
        #region Enums

        /// <summary>
        /// Stored as an int in mCurrentState; any value outside these five reads back as Unknown.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Falling = 2,
            Idle = 3,
            Dead = 4
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static new string ContentManagerName
        {
            // Forwards to the base class's static, so setting it here changes the name that
            // PersistentAbilityEntity itself reads.
            get { return PersistentAbilityEntity.ContentManagerName; }
            set { PersistentAbilityEntity.ContentManagerName = value; }
        }

        /// <summary>
        /// Guards the registration of the unload method in LoadStaticContent.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Content manager names already loaded; the animation file loads only on the first call
        /// for a name.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        /// <summary>
        /// Shared by every flower; loaded once in LoadStaticContent and handed to each sprite in
        /// PostInitialize.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList MindControlFlowerAnimations;

        private Sprite SpriteObject;

        /// <summary>
        /// Kept as an int so CurrentState can map undefined values to Unknown instead of casting
        /// blindly.
        /// </summary>
        protected int mCurrentState;

        /// <summary>
        /// Set by FadeAway so that, after the first capture or timeout, the Idle branch stops
        /// searching and the fade is not started again.
        /// </summary>
        private bool mIsFading;

        /// <summary>
        /// Units per second.
        /// </summary>
        public float FallSpeed = 20f;

        /// <summary>
        /// Seconds the flower takes to fade away.
        /// </summary>
        public float InterpolateToDeadTime = 1f;

        #endregion

        #region Properties

        /// <summary>
        /// The Y the flower lands on.
        /// </summary>
        public float FinalYPosition { get; set; }

        /// <summary>
        /// The side a controlled creep joins.
        /// </summary>
        public int TeamIndex { get; set; }

        /// <summary>
        /// Receives controlled creeps; TakeControlOf inserts them so the list stays ordered by X.
        /// </summary>
        public FlatRedBall.Math.PositionedObjectList<CreepBase> FriendlyUnits { get; set; }

        public VariableState CurrentState
        {
            get
            {
                // Enum.IsDefined checks the raw value: for example 2 reads as Falling and 7 as
                // Unknown.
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
                // The value is stored before the switch so CurrentState reads the new state.
                // Falling and Idle pick their chain and make the sprite fully opaque. Dead only
                // hides the sprite and keeps its current chain. Uninitialized and Unknown leave
                // the sprite untouched.
                mCurrentState = (int)value;
                switch (CurrentState)
                {
                    case VariableState.Falling:
                        SpriteObject.CurrentChainName = "Falling";
                        SpriteObject.Alpha = 1;
                        break;
                    case VariableState.Idle:
                        SpriteObject.CurrentChainName = "Idle";
                        SpriteObject.Alpha = 1;
                        break;
                    case VariableState.Dead:
                        SpriteObject.Alpha = 0;
                        break;
                }
            }
        }

        #endregion

        #region Methods

        #region Constructor

        public MindControlFlower(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public MindControlFlower(string contentManagerName, bool addToManagers)
            : base(contentManagerName, addToManagers)
        {
            // Points the shared static name at the global content manager, whatever name the
            // caller passed.
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
        }

        #endregion

        protected override void InitializeEntity(bool addToManagers)
        {
            // Loads the shared animations before the sprite exists, so PostInitialize can hand
            // them to it.
            LoadStaticContent(ContentManagerName);

            // Sprite and circle are owned by this entity; Destroy and RemoveFromManagers take them
            // out of the managers again.
            SpriteObject = new Sprite();
            SpriteObject.Name = "SpriteObject";
            Circle = new FlatRedBall.Math.Geometry.Circle();
            Circle.Name = "Circle";

            base.InitializeEntity(addToManagers);
        }

        public override void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            // Sprite and circle go on the same layer as the entity.
            SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
            FlatRedBall.Math.Geometry.ShapeManager.AddToLayer(Circle, LayerProvidedByContainer);
            base.AddToManagers(layerToAddTo);

            // The fall starts only here, so a flower never added to the managers gets no Falling
            // state, velocity or Duration default from CustomInitialize.
            CustomInitialize();
        }

        public override void Activity()
        {
            base.Activity();
            // Custom per-frame logic runs after the base activity.
            CustomActivity();
        }

        public override void Destroy()
        {
            // The base is torn down first, then the sprite and circle leave their managers.
            base.Destroy();

            if (SpriteObject != null)
            {
                SpriteManager.RemoveSprite(SpriteObject);
            }
            if (Circle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.Remove(Circle);
            }
        }

        public override void PostInitialize()
        {
            // The old flag is saved so that shape changes made during setup do not add the circle
            // to the ShapeManager; it is restored at the end.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;

            base.PostInitialize();

            // Only an unattached sprite is attached. Its current absolute position becomes its
            // offset, so it keeps its place and then follows the entity.
            if (SpriteObject.Parent == null)
            {
                SpriteObject.CopyAbsoluteToRelative();
                SpriteObject.AttachTo(this, false);
            }
            SpriteObject.AnimationChains = MindControlFlowerAnimations;
            // 16/256 = 0.0625 world units per texture pixel.
            SpriteObject.PixelSize = 16 / 256f;
            SpriteObject.Animate = true;

            Circle.Radius = 2f;
            // The circle only serves for collision in GetCreepToControl and is never drawn.
            Circle.Visible = false;

            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public override void RemoveFromManagers()
        {
            base.RemoveFromManagers();
            if (SpriteObject != null)
            {
                // One-way removals here, unlike the full removals in Destroy.
                SpriteManager.RemoveSpriteOneWay(SpriteObject);
            }
            if (Circle != null)
            {
                FlatRedBall.Math.Geometry.ShapeManager.RemoveOneWay(Circle);
            }
        }

        public override void ConvertToManuallyUpdated()
        {
            base.ConvertToManuallyUpdated();
            // After the base, the sprite also stops being updated by the SpriteManager.
            SpriteManager.ConvertToManuallyUpdated(SpriteObject);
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
            // The name passed in is only checked for null or empty above; from here on the global
            // content manager is used. Because of that, the unload-registration branch below is
            // never taken.
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            PersistentAbilityEntity.LoadStaticContent(contentManagerName);

            // After the first call LoadedContentManagers holds the global name, so later calls
            // skip the file load.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);

                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("MindControlFlowerStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                MindControlFlowerAnimations = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/mindcontrolflower/mindcontrolfloweranimations.achx", ContentManagerName);
            }
        }

        /// <summary>
        /// Empty; LoadStaticContent never registers it, since it only uses the global content
        /// manager.
        /// </summary>
        public static new void UnloadStaticContent()
        {
        }

        /// <summary>
        /// Only Dead has an interpolation: the alpha rate is chosen so alpha reaches 0 in
        /// secondsToTake, e.g. alpha 1 over 1 s gives a rate of -1 per second. For any state, the
        /// instruction queued on this entity fires at CurrentTime + secondsToTake and sets the
        /// state through StopStateInterpolation.
        /// </summary>
        public Instruction InterpolateToState(VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case VariableState.Dead:
                    SpriteObject.AlphaRate = (0f - SpriteObject.Alpha) / (float)secondsToTake;
                    break;
            }
            var instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// For Dead the fade rate is zeroed first. Setting the state then snaps alpha to exactly 0
        /// and lets the next CustomActivity destroy the entity.
        /// </summary>
        public void StopStateInterpolation(VariableState stateToStop)
        {
            switch (stateToStop)
            {
                case VariableState.Dead:
                    SpriteObject.AlphaRate = 0;
                    break;
            }
            CurrentState = stateToStop;
        }

        public override void SetToIgnorePausing()
        {
            base.SetToIgnorePausing();
            // The sprite's own instructions also keep running while the game is paused.
            InstructionManager.IgnorePausingFor(SpriteObject);
        }

        public override void MoveToLayer(Layer layerToMoveTo)
        {
            // The base moves its own objects; here the sprite leaves its old layer, if it had one,
            // and joins the new one.
            base.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SpriteObject);
            }
            SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        private void CustomInitialize()
        {
            // Setting Falling selects the Falling chain with full opacity.
            CurrentState = VariableState.Falling;
            YVelocity = -FallSpeed;
            // Duration is set by the caster right after.
            Duration = float.PositiveInfinity;
        }

        private void CustomActivity()
        {
            switch (CurrentState)
            {
                case VariableState.Falling:
                    // Landing is tested with <=, so a step that overshoots, or a flower placed
                    // below FinalYPosition, snaps to it. For example, from 30 units above at
                    // FallSpeed 20 the flower lands after about 1.5 s.
                    if (Y <= FinalYPosition)
                    {
                        Y = FinalYPosition;
                        YVelocity = 0;
                        CurrentState = VariableState.Idle;
                        // Pause-adjusted time, so time spent paused does not count toward
                        // Duration.
                        mTimeIdleStarted = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                    }
                    break;
                case VariableState.Idle:
                    // Once fading, no further creep is taken and the fade is not restarted; the
                    // flower only waits for the instruction to set Dead.
                    if (!mIsFading)
                    {
                        CreepBase creep = GetCreepToControl();

                        if (creep != null)
                        {
                            // The creep changes sides before the fade starts; a capture ends the
                            // wait early, whatever Duration says.
                            TakeControlOf(creep);
                            FadeAway();
                        }
                        else if (FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mTimeIdleStarted) > Duration)
                        {
                            // Duration is infinite until the caster sets it, so this timeout can
                            // only fire after that.
                            FadeAway();
                        }
                    }
                    break;
                case VariableState.Dead:
                    // Reached on the frame after StopStateInterpolation sets Dead.
                    Destroy();
                    break;
            }
        }

        private CreepBase GetCreepToControl()
        {
            // An empty list returns null without computing a radius or range.
            if (CreepListToCollideAgainst.Count != 0)
            {
                // The largest creep radius, together with the flower's radius, goes to
                // GetStartAndEndIndexForLoop. That call yields the index range [startIndex,
                // endIndex) searched below.
                float maxCreepRadius = 0;
                foreach (CreepBase creep in CreepListToCollideAgainst)
                {
                    maxCreepRadius = System.Math.Max(creep.Circle.Radius, maxCreepRadius);
                }

                int startIndex;
                int endIndex;
                GetStartAndEndIndexForLoop(Circle.Radius, maxCreepRadius, out startIndex, out endIndex);

                for (int i = startIndex; i < endIndex; i++)
                {
                    CreepBase creep = CreepListToCollideAgainst[i];

                    // Dead, launched and immune creeps are skipped; the first remaining creep in
                    // list order whose circle overlaps the flower's is chosen.
                    if (!creep.IsDead && !creep.IsBeingLaunched && !creep.EnemyInfo.ImmuneToMindControl &&
                        Circle.CollideAgainst(creep.Circle))
                    {
                        return creep;
                    }
                }
            }
            return null;
        }

        private void TakeControlOf(CreepBase creep)
        {
            // Removed from the enemy list so no later search finds it again.
            CreepListToCollideAgainst.Remove(creep);

            creep.TeamIndex = TeamIndex;
            // Its current target belongs to its old side, so it is cleared.
            creep.TargetCreepThisFrame = null;
            // Team 0 walks right and any other team walks left; for example, a creep taken for
            // team 1 turns Left.
            if (TeamIndex == 0)
            {
                creep.Direction = Direction.Right;
            }
            else
            {
                creep.Direction = Direction.Left;
            }

            // The creep lists are kept sorted by X.
            int insertionIndex = FriendlyUnits.GetFirstAfter(creep.X, FlatRedBall.Math.Axis.X, 0, FriendlyUnits.Count);
            FriendlyUnits.Insert(insertionIndex, creep);
        }

        private void FadeAway()
        {
            // The flag is set before the fade is queued, so from the next frame the Idle branch
            // skips every check.
            mIsFading = true;
            InterpolateToState(VariableState.Dead, InterpolateToDeadTime);
        }

        #endregion
    }
}
