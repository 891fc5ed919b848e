/*
 * Holds the per-instance state and runtime behavior of the objective HUD element. VariableState
 * switches between a countdown layout, a kill-count layout with the icon frame, and hidden;
 * ClockAnimationSpeed picks the normal or fast clock chain. Each enum has a setter, a delayed
 * switch through InterpolateToState and a stepped InterpolateBetween. Each frame CustomActivity,
 * for a Time objective, reads the current GameScreen's end time, rewrites the minutes:seconds text
 * when the whole second changes and switches the clock to fast near the end. For kill objectives,
 * assigning EnemyInfo feeds the icon frame and ReactToKilledUnit refreshes the count text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Instructions.Reflection;
using FlatRedBall.Input;
using FlatRedBall.Gui;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.IO;
using FlatRedBall.IO.Csv;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Screens;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Entities.GeneralGui.BuildMenu;
using Microsoft.Xna.Framework;
using Color = Microsoft.Xna.Framework.Color;
using NewBaron.DataTypes;

namespace NewBaron.Entities.GameScreen.Hud
{
	public partial class ObjectiveStatus : PositionedObject, IDestroyable, IVisible
	{
        // This is made globally
        // accessible so that entities can
        // decide their own load/unload behavior.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Uninitialized and Unknown have no case in the setter, so setting either one only stores
        /// the number and leaves the clock chain unchanged.
        /// </summary>
        public enum ClockAnimationSpeed
        {
            Uninitialized = 0,
            Unknown = 1,
            Normal = 2,
            Fast = 3
        }
        
        /// <summary>
        /// Setting Uninitialized or Unknown stores the value without changing any visuals.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Countdown = 2,
            NumberObjective = 3,
            Hidden = 4
        }
        /// <summary>
        /// Last whole-second value written to the text. It starts at 0, so the first frame with a
        /// nonzero time always writes the text.
        /// </summary>
        private int mLastIntValue;
        /// <summary>
        /// Kept as an int so any number can be stored; the getter maps numbers outside the enum to
        /// Unknown.
        /// </summary>
        protected int mCurrentState;
        
        public VariableState CurrentState
        {
            get
            {
                // For example, a stored 7 is not a defined member, so the getter returns Unknown
                // instead of casting.
                if (System.Enum.IsDefined(typeof(VariableState), mCurrentState) == false)
                {
                   return VariableState.Unknown;
                }
                else
                {
                    return (VariableState)mCurrentState;
                }
            }
            set
            {
                mCurrentState = (int)value;
                // Countdown and NumberObjective each set the same three visuals to opposite
                // values. Hidden only sets Visible to false, and the other two cases leave Visible
                // alone, so leaving Hidden needs Visible set separately.
                switch(CurrentState)
                {
                    case  VariableState.Countdown:
                        IconFrameInstanceVisible = false;
                        CurrentAnimation = "TimeBox";
                        AnimatedClockSpriteVisible = true;
                        break;
                    case  VariableState.NumberObjective:
                        IconFrameInstanceVisible = true;
                        CurrentAnimation = "KillBox";
                        AnimatedClockSpriteVisible = false;
                        break;
                    case  VariableState.Hidden:
                        Visible = false;
                        break;
                }
            }
        }


        /// <summary>
        /// Kept as an int; the getter maps numbers outside the enum to Unknown.
        /// </summary>
        protected int mCurrentClockAnimationSpeedState;
        
        public ClockAnimationSpeed CurrentClockAnimationSpeedState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(ClockAnimationSpeed), mCurrentClockAnimationSpeedState) == false)
                {
                   return ClockAnimationSpeed.Unknown;
                }
                else
                {
                    return (ClockAnimationSpeed)mCurrentClockAnimationSpeedState;
                }
            }
            set
            {
                mCurrentClockAnimationSpeedState = (int)value;
                switch(CurrentClockAnimationSpeedState)
                {
                    case  ClockAnimationSpeed.Normal:
                        AnimatedClockSpriteCurrentChainName = "Clock";
                        break;
                    case  ClockAnimationSpeed.Fast:
                        AnimatedClockSpriteCurrentChainName = "ClockFast";
                        break;
                }
            }
        }
        
        #region Fields

        /// <summary>
        /// Static and shared by every instance; LoadStaticContent fills it and both sprites take
        /// their chains from it.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimationChainListFile;
        NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextAlphaBetaInstance;
		/// <summary>
		/// Passes straight through to the text child, so it throws a NullReferenceException if used
		/// before InitializeEntity creates that child.
		/// </summary>
		public string DisplayText
		{
			get { return TextAlphaBetaInstance.DisplayText; }
			set { TextAlphaBetaInstance.DisplayText = value; }
		}
        FlatRedBall.Sprite SpriteObject;
        NewBaron.Entities.GeneralGui.BuildMenu.IconFrame IconFrameInstance;
		public bool IconFrameInstanceVisible
		{
			get { return IconFrameInstance.Visible; }
			set { IconFrameInstance.Visible = value; }
		}
        FlatRedBall.Sprite AnimatedClockSprite;
        EnemyInfo mEnemyInfo;
        #endregion

        #region Properties

        private double mEndOfTime = -1;
        /// <summary>
        /// Raises BeforeEnemyInfoSet and AfterEnemyInfoSet around the store, even when the value
        /// does not change. The After handler wired in PostInitialize copies the value into the
        /// icon frame. Both events pass null as their EventArgs.
        /// </summary>
        public EnemyInfo EnemyInfo
        {
            get { return mEnemyInfo; }
            set
            {
                if (BeforeEnemyInfoSet != null)
                    BeforeEnemyInfoSet(this, null);
                mEnemyInfo = value;
                if (AfterEnemyInfoSet != null)
                    AfterEnemyInfoSet(this, null);

            }
        }
		/// <summary>
		/// Chain name of the box sprite: the states use TimeBox for the countdown and KillBox for
		/// kill counts.
		/// </summary>
		public string CurrentAnimation
		{
			get { return SpriteObject.CurrentChainName; }
			set { SpriteObject.CurrentChainName = value;}
		}
		public bool AnimatedClockSpriteVisible
		{
			get { return AnimatedClockSprite.Visible; }
			set { AnimatedClockSprite.Visible = value;}
		}
		public string AnimatedClockSpriteCurrentChainName
		{
			get { return AnimatedClockSprite.CurrentChainName; }
			set { AnimatedClockSprite.CurrentChainName = value;}
		}
        /// <summary>
        /// Modulate multiplies the texture color by red 1, green 0 and blue 0, so only the red
        /// channel stays.
        /// </summary>
        public bool ShowRed
        {
            set
            {
                if (value)
                {
                    SpriteObject.ColorOperation = FlatRedBall.Graphics.ColorOperation.Modulate;
                    SpriteObject.Red = 1f;
                    SpriteObject.Green = 0f;
                    SpriteObject.Blue = 0f;
                }
            }
        }
        /// <summary>
        /// Target shown after the slash by UpdateKilledText, and the cap on the kill count shown
        /// before it.
        /// </summary>
        public int KillRequirement { get; set; }
        public ObjectiveType ObjectiveType 
        {
            get { return mObjectiveType; }
            set 
            {
                mObjectiveType = value;
            }
        }
        /// <summary>
        /// Seconds threshold: when the countdown's whole-second value is at or below this,
        /// CustomActivity switches the clock to Fast. AssignCustomVariables resets it to 60.
        /// </summary>
        public int TimeLeftToSwitchClockAnimation = 60;
        #endregion
        
        #region Events
        
        public event EventHandler BeforeEnemyInfoSet;
        public event EventHandler AfterEnemyInfoSet;
        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;
        ObjectiveType mObjectiveType;
        #endregion

        #region Methods

        /// <summary>
        /// Reads the current screen's content manager name, so a screen must be active; the
        /// three-argument constructor then sets the global manager regardless.
        /// </summary>
        public ObjectiveStatus()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {

        }

        public ObjectiveStatus(string contentManagerName)
            : this(contentManagerName, true)
        {

        }

        /// <summary>
        /// Every constructor ends here. It sets the static ContentManagerName, which all instances
        /// share, before initializing.
        /// </summary>
        public ObjectiveStatus(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }


        //custom methods

        private void CustomInitialize()
        {
        }

        /// <summary>
        /// For a Time objective the current screen must be a GameScreen, or the cast throws
        /// InvalidCastException. Kill objectives do nothing here each frame; their text changes
        /// only through ReactToKilledUnit.
        /// </summary>
        private void CustomActivity()
        {
            Screen screen = FlatRedBall.Screens.ScreenManager.CurrentScreen;
            if (ObjectiveType == ObjectiveType.KillRequiredUnits)
            {

            }
            else if (ObjectiveType == ObjectiveType.Time)
            {
                NewBaron.Screens.GameScreen gameScreen = (NewBaron.Screens.GameScreen)screen;
                double timeLeft = (gameScreen.EndOfGameTime) - gameScreen.SecondsSince(0);
                // Adding 1 and then truncating toward zero rounds the display up. For example,
                // 59.2 seconds left gives 60 and 0.3 gives 1, so 0 appears only after the end time
                // has passed.
                int intTimeLeft = (int)(timeLeft + 1);

                // Rewrites the text only when the whole-second value changes, not on every frame.
                if (intTimeLeft != mLastIntValue)
                {
                    UpdateSecondsText(intTimeLeft);
                }
                // The check against Fast makes the switch happen once; this method never sets the
                // speed back to Normal.
                if (intTimeLeft <= TimeLeftToSwitchClockAnimation && CurrentClockAnimationSpeedState != ClockAnimationSpeed.Fast)
                {
                    CurrentClockAnimationSpeedState = ClockAnimationSpeed.Fast;
                }
            }
        }

        /// <summary>
        /// Formats the time as minutes and two-digit seconds: 125 gives 2 and 5, shown as 2:05. It
        /// stores the value so CustomActivity can skip seconds that have not changed.
        /// </summary>
        private void UpdateSecondsText(int seconds)
        {
            int minutes = seconds / 60;
            int remainderSeconds = seconds % 60;
            string text = minutes + ":" + remainderSeconds.ToString("00");
            DisplayText = text;
            mLastIntValue = seconds;
        }

        private void CustomDestroy()
        {


        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        /// <summary>
        /// Refreshes the text only when the killed unit's info equals this element's EnemyInfo
        /// under ==.
        /// </summary>
        public void ReactToKilledUnit(EnemyInfo enemyInfo, NewBaron.Screens.GameScreen gameScreen)
        {
            if (enemyInfo == this.EnemyInfo)
            {
                UpdateKilledText(gameScreen);
            }
        }

        /// <summary>
        /// Shows the kill count capped at KillRequirement, then a slash, then KillRequirement. With
        /// a requirement of 5 and 7 kills counted, the text reads 5/5. Throws if EnemyInfo is null,
        /// since its members are read.
        /// </summary>
        public void UpdateKilledText(NewBaron.Screens.GameScreen gameScreen)
        {
            FlatRedBall.Localization.LocalizationManager.Translate(this.EnemyInfo.DisplayName);
            DisplayText =

                Math.Min(KillRequirement,
                    gameScreen.GetActualKillCount(this.EnemyInfo.Name)).ToString() +
                "/" +
                KillRequirement;

        }


        /// <summary>
        /// On every EnemyInfo change, sets the icon frame to the CreateUnit action and hands it the
        /// same info.
        /// </summary>
        private void OnAfterEnemyInfoSet(object sender, EventArgs e)
        {
            this.IconFrameInstance.ButtonActionType = ButtonActionType.CreateUnit;
            this.IconFrameInstance.EnemyInfo = this.EnemyInfo;
        }
        /// <summary>
        /// This does not tween: it queues one instruction that calls StopStateInterpolation after
        /// secondsToTake, and that call jumps straight to the target state. The instruction is
        /// returned so the caller can keep hold of it.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            var instruction =
                new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            // Scheduled against TimeManager.CurrentTime: a delay of 2 seconds at a current time of
            // 10 runs at 12.
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// No case has anything to stop; the state is applied through CurrentState's setter, which
        /// updates the visuals.
        /// </summary>
        public void StopStateInterpolation(VariableState stateToStop)
        {
            switch(stateToStop)
            {
                case  VariableState.Countdown:
                    break;
                case  VariableState.NumberObjective:
                    break;
                case  VariableState.Hidden:
                    break;
            }

            this.CurrentState = stateToStop;
        }

        /// <summary>
        /// Stepped, not blended: below 1 the first state's visuals are applied and stored, and at 1
        /// or above the second state's are. For example, 0.99 keeps the Countdown look and 1.0
        /// switches to NumberObjective. Unlike the CurrentState setter, this writes mCurrentState
        /// directly.
        /// </summary>
        public void InterpolateBetween(VariableState firstState, VariableState secondState, float interpolationValue)
        {
            #region Interpolate to the first state

            switch(firstState)
            {
                case  VariableState.Countdown:
                if (interpolationValue < 1)
                {
                    this.IconFrameInstanceVisible = false;
                }
                
                    if (interpolationValue < 1)
                    {
                        this.CurrentAnimation = "TimeBox";
                    }
                    
                    if (interpolationValue < 1)
                    {
                        this.AnimatedClockSpriteVisible = true;
                    }
                    break;
                case  VariableState.NumberObjective:
                    if (interpolationValue < 1)
                    {
                        this.IconFrameInstanceVisible = true;
                    }
                    
                    if (interpolationValue < 1)
                    {
                        this.CurrentAnimation = "KillBox";
                    }
                    
                    if (interpolationValue < 1)
                    {
                        this.AnimatedClockSpriteVisible = false;
                    }
                    break;
                case  VariableState.Hidden:
                    if (interpolationValue < 1)
                    {
                        Visible = false;
                    }
                    break;
            }

            #endregion

            #region Interpolate to the second state

            switch(secondState)
            {
                case  VariableState.Countdown:
                if (interpolationValue >= 1)
                {
                    this.IconFrameInstanceVisible = false;
                }
                
                    if (interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "TimeBox";
                    }
                    
                    if (interpolationValue >= 1)
                    {
                        this.AnimatedClockSpriteVisible = true;
                    }
                    break;
                case  VariableState.NumberObjective:
                    if (interpolationValue >= 1)
                    {
                        this.IconFrameInstanceVisible = true;
                    }
                    
                    if (interpolationValue >= 1)
                    {
                        this.CurrentAnimation = "KillBox";
                    }
                    
                    if (interpolationValue >= 1)
                    {
                        this.AnimatedClockSpriteVisible = false;
                    }
                    break;
                case  VariableState.Hidden:
                    if (interpolationValue >= 1)
                    {
                        Visible = false;
                    }
                    break;
            }

            #endregion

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
        /// The same delayed switch as the VariableState overload, applied to the clock speed.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (ClockAnimationSpeed stateToInterpolateTo, double secondsToTake)
        {
            var instruction =
                new DelegateInstruction<ClockAnimationSpeed>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(ClockAnimationSpeed stateToStop)
        {
            switch(stateToStop)
            {
                case  ClockAnimationSpeed.Normal:
                    break;
                case  ClockAnimationSpeed.Fast:
                    break;
            }

            this.CurrentClockAnimationSpeedState = stateToStop;
        }

        /// <summary>
        /// Stepped the same way: below 1 picks firstState's chain and at 1 or above picks
        /// secondState's, with the backing field written directly.
        /// </summary>
        public void InterpolateBetween(ClockAnimationSpeed firstState, ClockAnimationSpeed secondState, float interpolationValue)
        {
            #region Interpolate to the first state

            switch(firstState)
            {
                case  ClockAnimationSpeed.Normal:
                    if (interpolationValue < 1)
                    {
                        this.AnimatedClockSpriteCurrentChainName = "Clock";
                    }
                    break;
                case  ClockAnimationSpeed.Fast:
                    if (interpolationValue < 1)
                    {
                        this.AnimatedClockSpriteCurrentChainName = "ClockFast";
                    }
                    break;
            }

            #endregion

            #region Interpolate to the second state

            switch(secondState)
            {
                case  ClockAnimationSpeed.Normal:
                    if (interpolationValue >= 1)
                    {
                        this.AnimatedClockSpriteCurrentChainName = "Clock";
                    }
                    break;
                case  ClockAnimationSpeed.Fast:
                    if (interpolationValue >= 1)
                    {
                        this.AnimatedClockSpriteCurrentChainName = "ClockFast";
                    }
                    break;
            }

            #endregion

            if (interpolationValue < 1)
            {
                mCurrentClockAnimationSpeedState = (int)firstState;
            }
            else
            {
                mCurrentClockAnimationSpeedState = (int)secondState;
            }
        }

        
        /// <summary>
        /// Stores the flag and raises the before and after events around the store; the setter
        /// itself changes no child's visibility.
        /// </summary>
        public virtual bool Visible
        {
            get 
            {
                return mVisible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                    BeforeVisibleSet(this, null);
                mVisible = value;
                if (AfterVisibleSet != null)
                    AfterVisibleSet(this, null);

            }
        }
        
        public bool IgnoresParentVisibility
        {
            get;
            set;
        }

        /// <summary>
        /// True only when this object is visible and either it has no IVisible parent,
        /// IgnoresParentVisibility is set, or that parent is itself absolutely visible. The check
        /// therefore walks up the chain of IVisible parents.
        /// </summary>
        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }
        /// <summary>
        /// Explicit interface member: it returns Parent when Parent implements IVisible, and null
        /// otherwise.
        /// </summary>
        IVisible IVisible.Parent
        {
            get 
            {
                if (Parent != null && Parent is IVisible)
                {
                    return Parent as IVisible;
                }
                return null;
            }
        }
        /// <summary>
        /// Sets the shared ContentManagerName to the global manager. No state loads extra content,
        /// so every case is empty.
        /// </summary>
        public static void PreloadStateContent(VariableState state, string contentManagerName)
        {
            ObjectiveStatus.ContentManagerName = FlatRedBallServices.GlobalContentManager;



            switch(state)
            {
                case  VariableState.Countdown:
                    break;
                case  VariableState.NumberObjective:
                    break;
                case  VariableState.Hidden:
                    break;
            }
        }
        /// <summary>
        /// Same as the VariableState overload: it sets the global manager and loads nothing for
        /// either speed.
        /// </summary>
        public static void PreloadStateContent(ClockAnimationSpeed state, string contentManagerName)
        {
            ObjectiveStatus.ContentManagerName = FlatRedBallServices.GlobalContentManager;



            switch(state)
            {
                case  ClockAnimationSpeed.Normal:
                    break;
                case  ClockAnimationSpeed.Fast:
                    break;
            }
        }



        /// <summary>
        /// Looks up the shared animation file by name; any other name returns null.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            switch(memberName)
            {
                case  "AnimationChainListFile":
                    return ObjectiveStatus.AnimationChainListFile;
            }
            return null;
        }
        /// <summary>
        /// Same lookup as GetStaticMember: only AnimationChainListFile is known, and any other name
        /// gives null.
        /// </summary>
        public static object GetFile(string memberName)
        {
            switch(memberName)
            {
                case  "AnimationChainListFile":
                    return ObjectiveStatus.AnimationChainListFile;
            }
            return null;
        }
        /// <summary>
        /// Instance form of the same name lookup; it returns the static animation file or null.
        /// </summary>
        object GetMember(string memberName)
        {
            switch(memberName)
            {
                case  "AnimationChainListFile":
                    return AnimationChainListFile;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Pauses through the base class first, then records the pause in mIsPaused.
        /// </summary>
        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            this.mIsPaused = true;
        }

        /// <summary>
        /// Marks this object, both child entities and both sprites so that InstructionManager
        /// pausing skips them.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            TextAlphaBetaInstance.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SpriteObject);
            IconFrameInstance.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(AnimatedClockSprite);
        }

        /// <summary>
        /// The two child entities move themselves. The two sprites are removed from the recorded
        /// layer when there is one, then added to the new layer. The new layer is stored last, so
        /// the next move knows where to remove them from.
        /// </summary>
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            this.TextAlphaBetaInstance.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                 LayerProvidedByContainer.Remove(SpriteObject);
            }
            FlatRedBall.SpriteManager.AddToLayer(SpriteObject, layerToMoveTo);
            this.IconFrameInstance.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                 LayerProvidedByContainer.Remove(AnimatedClockSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(AnimatedClockSprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
    }
}
