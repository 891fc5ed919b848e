/*
 * Renders a FlatRedBall text object that serves as its own inner text instance, so each
 * TextInstance-prefixed property forwards to the base Text members. Construction loads two bitmap
 * fonts into static fields shared by all instances, applies fixed defaults in PostInitialize, and
 * records the resulting scale in a static reset value. When requested, it then adds the object to
 * the text manager and reapplies defaults through AssignCustomVariables. A size state and a color
 * state can be applied at once, ramped over time, or blended by a 0–1 factor; the color state also
 * picks an outlined or plain font.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using StateInterpolationPlugin;

using Cursor = FlatRedBall.Gui.Cursor;
using GuiManager = FlatRedBall.Gui.GuiManager;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using System.Reflection;
using BitmapFont = FlatRedBall.Graphics.BitmapFont;
using TextAlphaBetaState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.VariableState;
using TextAlphaBetaColorState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory;

namespace NewBaron.Entities.GeneralGui.Texts
{
    public partial class TextAlphaBeta : Text
	{
        #region Enums
        
        /// <summary>
        /// Size states; Size3D is implicitly 2. The current value is kept as a raw int in
        /// mCurrentState, so reordering or inserting members changes what stored numbers mean.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0, // This is the default value
            Unknown = 1, // This is used for any states that haven't been specified in Glue
            Size3D,
        }

        /// <summary>
        /// Color states, numbered implicitly from Black = 2 through Angry = 12. Each one chooses a
        /// tint and one of the two static fonts: White, Yellow and Red use the outlined font, and
        /// every other named color uses the no-outline font.
        /// </summary>
        public enum ColorCategory
        {
            Uninitialized = 0, // This is the default value
            Unknown = 1, // This is used for any states that haven't been specified in Glue
            Black,
            PineGreen,
            WhiteNoOutline,
            RedNoOutline,
            GrayNoOutline,
            White,
            Yellow,
            Red,
            Normal,
            Emphasize,
            Angry,
        }

        #endregion


        #region Fields
        /// <summary>
        /// Raw backing values for the two state properties. InterpolateBetween writes them
        /// directly, and the property getters map any number that isn't a defined enum member to
        /// Unknown.
        /// </summary>
        protected int mCurrentState;
        protected int mCurrentColorCategoryState;
        
        // This is made static so that static lazy-loaded content can access it.
        protected static BitmapFont alphabeta;
        /// <summary>
        /// Font without an outline, used by most color states. Like alphabeta, it is null until
        /// LoadStaticContent has run, and it is a single field shared by every instance.
        /// </summary>
        protected static BitmapFont alphabetaNoOutline;

        #endregion


        #region Properties

        /// <summary>
        /// Size state. The setter stores the value first and then switches on the getter, so an
        /// undefined cast value such as (VariableState)7 is treated as Unknown and changes nothing.
        /// </summary>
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
                switch(CurrentState)
                {
                    case VariableState.Uninitialized:
                        break;
                    case VariableState.Unknown:
                        break;
                    // Sets spacing and scale to the same value. With the defaults of 13, this
                    // shrinks text to 0.8125 / 13, which is one sixteenth of its default size.
                    case VariableState.Size3D:
                        Spacing = .8125F;
                        TextScale = .8125F;
                        break;
                }
            }
        }

        /// <summary>
        /// Color state. As with CurrentState, the raw int is stored and then read back through the
        /// getter, so Uninitialized, Unknown and undefined values leave color and font untouched.
        /// </summary>
        public ColorCategory CurrentColorCategoryState
        {
            get
            {
                if (Enum.IsDefined(typeof(ColorCategory), mCurrentColorCategoryState))
                {
                    return (ColorCategory)mCurrentColorCategoryState;
                }
                else
                {
                    return ColorCategory.Unknown;
                }
            }
            set
            {
                mCurrentColorCategoryState = (int)value;
                switch(CurrentColorCategoryState)
                {
                    case ColorCategory.Uninitialized:
                        break;
                    case ColorCategory.Unknown:
                        break;
                    // Each named case writes red, green, blue and a font together. Because
                    // PostInitialize sets ColorOperation to Modulate, these channels multiply the
                    // glyph colors: 1,1,1 keeps the font's own colors and 0,0,0 renders black.
                    case ColorCategory.Black:
                        TextInstanceRed = 0F;
                        TextInstanceGreen = 0F;
                        TextInstanceBlue = 0F;
                        TextInstanceFont = alphabetaNoOutline;
                        break;
                    case ColorCategory.PineGreen:
                        TextInstanceRed = .3058824F;
                        TextInstanceGreen = .3882353F;
                        TextInstanceBlue = .2705882F;
                        TextInstanceFont = alphabetaNoOutline;
                        break;
                    case ColorCategory.WhiteNoOutline:
                        TextInstanceRed = 1F;
                        TextInstanceGreen = 1F;
                        TextInstanceBlue = 1F;
                        TextInstanceFont = alphabetaNoOutline;
                        break;
                    case ColorCategory.RedNoOutline:
                        TextInstanceRed = 1F;
                        TextInstanceGreen = 0F;
                        TextInstanceBlue = 0F;
                        TextInstanceFont = alphabetaNoOutline;
                        break;
                    case ColorCategory.GrayNoOutline:
                        TextInstanceRed = .2F;
                        TextInstanceGreen = .2F;
                        TextInstanceBlue = .2F;
                        TextInstanceFont = alphabetaNoOutline;
                        break;
                    case ColorCategory.White:
                        TextInstanceRed = 1F;
                        TextInstanceGreen = 1F;
                        TextInstanceBlue = 1F;
                        TextInstanceFont = alphabeta;
                        break;
                    case ColorCategory.Yellow:
                        TextInstanceRed = 1F;
                        TextInstanceGreen = 1F;
                        TextInstanceBlue = 0F;
                        TextInstanceFont = alphabeta;
                        break;
                    case ColorCategory.Red:
                        TextInstanceRed = 1F;
                        TextInstanceGreen = 0F;
                        TextInstanceBlue = 0F;
                        TextInstanceFont = alphabeta;
                        break;
                    case ColorCategory.Normal:
                        TextInstanceRed = .29F;
                        TextInstanceGreen = .39F;
                        TextInstanceBlue = .26F;
                        TextInstanceFont = alphabetaNoOutline;
                        break;
                    case ColorCategory.Emphasize:
                        TextInstanceRed = .42F;
                        TextInstanceGreen = .26F;
                        TextInstanceBlue = .55F;
                        TextInstanceFont = alphabetaNoOutline;
                        break;
                    case ColorCategory.Angry:
                        TextInstanceRed = .52F;
                        TextInstanceGreen = 0F;
                        TextInstanceBlue = .26F;
                        TextInstanceFont = alphabetaNoOutline;
                        break;
                }
            }
        }

        #region member variables that were translated from element Text's
        /// <summary>
        /// Refers to this object once InitializeEntity has run; the forwarding properties below
        /// dereference it and would throw before that point.
        /// </summary>
        public Text TextInstance
        {
            get
            {
                return mTextInstance;
            }
            private set
            {
                mTextInstance = value;
            }
        }
        
        /// <summary>
        /// Channel accessors forward to the base Text color. Since TextInstance is typed as Text,
        /// calls through it reach the base members rather than the wrappers declared here, so
        /// wrappers that share a base name, such as Spacing or DisplayText, don't recurse.
        /// </summary>
        public float TextInstanceRed 
        { 
            get
            {
                return TextInstance.Red;
            }
            set
            {
                TextInstance.Red = value;
            }
        }
        
        public float TextInstanceGreen 
        { 
            get
            {
                return TextInstance.Green;
            }
            set
            {
                TextInstance.Green = value;
            }
        }
        
        public float TextInstanceBlue 
        { 
            get
            {
                return TextInstance.Blue;
            }
            set
            {
                TextInstance.Blue = value;
            }
        }
        
        public string DisplayText 
        { 
            get
            {
                return TextInstance.DisplayText;
            }
            set
            {
                TextInstance.DisplayText = value;
            }
        }
        
        public float TextInstanceAlpha 
        { 
            get
            {
                return TextInstance.Alpha;
            }
            set
            {
                TextInstance.Alpha = value;
            }
        }
        
        public float Spacing 
        { 
            get
            {
                return TextInstance.Spacing;
            }
            set
            {
                TextInstance.Spacing = value;
            }
        }
        
        public float ScaleY
        { 
            get
            {
                return TextInstance.ScaleY;
            }
        }
        
        /// <summary>
        /// Forwards to Text.Scale. CurrentState, InterpolateBetween, AssignCustomVariables and
        /// GrowUpAndDown all write this value.
        /// </summary>
        public float TextScale 
        { 
            get
            {
                return TextInstance.Scale;
            }
            set
            {
                TextInstance.Scale = value;
            }
        }
        
        public float TextScaleX
        { 
            get
            {
                return TextInstance.ScaleX;
            }
        }
        
        public float TextInstanceNewLineDistance 
        { 
            get
            {
                return TextInstance.NewLineDistance;
            }
            set
            {
                TextInstance.NewLineDistance = value;
            }
        }
        
        public VerticalAlignment VerticalAlignment 
        { 
            get
            {
                return TextInstance.VerticalAlignment;
            }
            set
            {
                TextInstance.VerticalAlignment = value;
            }
        }
        
        public HorizontalAlignment TextInstanceHorizontalAlignment 
        { 
            get
            {
                return TextInstance.HorizontalAlignment;
            }
            set
            {
                TextInstance.HorizontalAlignment = value;
            }
        }

        public float TextHorizontalCenter
        { 
            get
            {
                return TextInstance.HorizontalCenter;
            }
        }
        
        /// <summary>
        /// AssignCustomVariables sets this to positive infinity, so lines are never cut unless a
        /// caller narrows the width.
        /// </summary>
        public float TextInstanceMaxWidth 
        { 
            get
            {
                return TextInstance.MaxWidth;
            }
            set
            {
                TextInstance.MaxWidth = value;
            }
        }
        
        public MaxWidthBehavior TextInstanceMaxWidthBehavior 
        { 
            get
            {
                return TextInstance.MaxWidthBehavior;
            }
            set
            {
                TextInstance.MaxWidthBehavior = value;
            }
        }
        
        /// <summary>
        /// Color states swap the font through this setter, so assigning CurrentColorCategoryState
        /// can replace a font set by hand.
        /// </summary>
        public BitmapFont TextInstanceFont 
        { 
            get
            {
                return TextInstance.Font;
            }
            set
            {
                TextInstance.Font = value;
            }
        }
        #endregion


        /// <summary>
        /// Pool bookkeeping for IPoolable. Destroy checks Used to decide whether to hand the
        /// instance back to TextAlphaBetaFactory.
        /// </summary>
        public int Index { get; set; }
        public bool Used { get; set; }
        /// <summary>
        /// Static and shared by all instances. Every constructor, LoadStaticContent and both
        /// PreloadStateContent overloads set it to the global content manager name.
        /// </summary>
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Peak factor for GrowUpAndDown: the scale rises to 1.5 times the reset value, for example
        /// from 13 to 19.5.
        /// </summary>
        const float ScaleMultiple = 1.5f;
        /// <summary>
        /// Seconds for each half of the GrowUpAndDown pulse, so the whole pulse takes 0.4 seconds.
        /// </summary>
        const float ScaleUpTimeToTake = .2f;

        private Text mTextInstance;
        /// <summary>
        /// Static, so it holds the scale captured by the most recently constructed instance; with
        /// the fixed PostInitialize values this is 13. AssignCustomVariables and GrowUpAndDown
        /// restore scale from it.
        /// </summary>
        private static float TextInstanceScaleReset;
            
        #endregion
        
        
        #region Events
        
        /// <summary>
        /// Raised around every write to Visible with null event args. BeforeVisibleSet handlers
        /// still see the old value, and AfterVisibleSet handlers see the new one.
        /// </summary>
        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;

        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (BeforeVisibleSet != null) BeforeVisibleSet(this, null);
                base.Visible = value;
                if (AfterVisibleSet != null) AfterVisibleSet(this, null);
            }
        }


        #endregion


        #region Init and Load Methods (Initialize, CustomInitialize, LoadStaticContent, etc.
        
        /// <summary>
        /// The main constructor for TextAlphaBeta which uses the ContentManagerName from
        /// ScreenManager.CurrentScreen.ContentManagerName.
        /// </summary>
        public TextAlphaBeta() : 
            this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }
		
        
        /// <summary>
        /// The overloaded constructor for TextAlphaBeta
        /// </summary>
		/// <param name="contentManagerName">The name of the content manager to use
		/// when loading any files specific to this instance of TextAlphaBeta.</param>
        public TextAlphaBeta(string contentManagerName) :
            this(contentManagerName, true)
        {
        }
        
        /// <summary>
        /// Both other constructors chain here; the parameterless one reads
        /// ScreenManager.CurrentScreen, so a current screen must exist. Whatever argument is
        /// passed, ContentManagerName is set to the global content manager name before
        /// InitializeEntity, so fonts come from global content.
        /// </summary>
        public TextAlphaBeta(string contentManagerName, bool addToManagers)
        {
			ContentManagerName = FlatRedBallServices.GlobalContentManager;

            InitializeEntity(addToManagers);
        }

        /// <summary>
        /// This contains all initialize code for this instance that shouldn't include
        /// the loading of static members, such as textures, sound effects, and other media.
        /// These, optionally, can be included in the CreateContent
        /// or in the LoadContent.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Fonts must be loaded first, because PostInitialize assigns alphabeta as the font.
            LoadStaticContent(ContentManagerName);
			
			// Must come before PostInitialize, which works through TextInstance and would
			// otherwise dereference null.
			mTextInstance = this;
			
            PostInitialize();
			
            // Captured after PostInitialize has set Scale to 13, so the static reset value becomes
            // 13; later instances overwrite it with the same value.
            TextInstanceScaleReset = TextInstance.Scale ;
            
            // Passing false keeps the object out of the text manager and skips
            // AssignCustomVariables and CustomInitialize until AddToManagers is called.
            if(addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Re-registers with the text manager on the given layer without reapplying defaults or
        /// running CustomInitialize, so current text, color and state values survive.
        /// </summary>
        public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.Graphics.TextManager.AddToLayer(this, layerToAddTo);

        }

        /// <summary>
        /// Adds this instance of TextAlphaBeta to the main engine managers.
        /// </summary>
        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // The layer is recorded before adding, so HasCursorOver and MoveToLayer later refer to
            // the same layer; a null layer is passed straight to TextManager.AddToLayer.
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.Graphics.TextManager.AddToLayer(this, layerToAddTo);

			
            // Defaults are reapplied after the text is registered, and CustomInitialize runs last
            // so custom code sees the reset values.
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();

        }


		/// <summary>
		/// Resumes logic from the paused state.
		/// </summary>
		public virtual void Activity()
		{
            // Clears the flag that Pause sets; while that flag is true, HasCursorOver reports
            // false.
            mIsPaused = false;


	
            CustomActivity();
		}

		/// <summary>
		/// Removes this instance from managers and queues it for recycling.
		/// </summary>
		public virtual void Destroy()
		{
            // Removed from the text manager first. A pooled instance (Used true) is then returned
            // to the factory, and CustomDestroy runs last.
            FlatRedBall.Graphics.TextManager.RemoveText(this);

			
            if(Used)
            {
                NewBaron.Factories.TextAlphaBetaFactory.MakeUnused(this, false);
            }


            
            CustomDestroy();
		}


        // Generated Methods
        public virtual void PostInitialize ()
        {
            // Saves the shape manager's suppress flag, forces it on while defaults are applied,
            // and restores the saved value afterwards, so the global setting is unchanged when
            // this returns.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            TextInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Text's");
            TextInstance.Font = alphabeta;
            TextInstance.NewLineDistance = 9.75F;
            // Scale and spacing of 13 are the defaults that InitializeEntity captures into
            // TextInstanceScaleReset.
            TextInstance.Scale = 13F;
            TextInstance.Spacing = 13F;
            TextInstance.ColorOperation = ColorOperation.Modulate;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            // AssignCustomVariables doesn't read its argument, so passing false here has no effect
            // on what it does.
            AssignCustomVariables(false);
        }
        
        public virtual void RemoveFromManagers ()
        {
            // Removes the text only from the text manager; unlike Destroy, it doesn't return the
            // instance to the factory or run CustomDestroy.
            FlatRedBall.Graphics.TextManager.RemoveTextOneWay(this);
        }
        
        /// <summary>
        /// Resets the object to its default look. Later writes override earlier ones, so the final
        /// values are scale 13, spacing 13, new-line distance 25 (replacing 9.75), white at full
        /// alpha, bottom-left alignment, unlimited width with Chop, the outlined font and a zero
        /// position.
        /// </summary>
        public virtual void AssignCustomVariables (bool callOnContainedElements)
        {
            mTextInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Text's");
            mTextInstance.Font = alphabeta;
            mTextInstance.NewLineDistance = 9.75F;
            mTextInstance.Scale = 13F;
            mTextInstance.Spacing = 13F;
            mTextInstance.ColorOperation = ColorOperation.Modulate;
            // Restores the shared reset scale, which TextScale then sets again to 13 further down.
            TextInstance.Scale = TextInstanceScaleReset;
            TextInstanceRed = 1F;
            TextInstanceGreen = 1F;
            TextInstanceBlue = 1F;
            DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Text's");
            // Position is zeroed in world space when the text has no parent, and relative to the
            // parent when it has one, keeping an attached text at its parent's origin.
            if (Parent == null)
            {
                this.X = 0F;
            }
            else
            {
                RelativeX = 0F;
            }
            if (Parent == null)
            {
                this.Y = 0F;
            }
            else
            {
                RelativeY = 0F;
            }
            if (Parent == null)
            {
                this.Z = 0F;
            }
            else if (Parent is FlatRedBall.Camera)
            {
                // Text attached to a camera is placed 40 units along negative relative Z instead
                // of at zero.
                RelativeZ = -40F;
            }
            else
            {
                RelativeZ = 0F;
            }
            TextInstanceAlpha = 1F;
            Spacing = 13F;
            TextScale = 13F;
            TextInstanceNewLineDistance = 25F;
            VerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Bottom;
            TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
            TextInstanceMaxWidth = float.PositiveInfinity;
            TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;
            TextInstanceFont = alphabeta;
        }

        public virtual void ConvertToManuallyUpdated ()
        {
            // Dependencies are updated first, so the absolute position reflects the current parent
            // before the text manager stops updating it automatically.
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(this);
        }
		// End Generated Methods


        #region LoadStaticContent/UnloadStaticContent

        static object mLockObject = new object();
        /// <summary>
        /// Names of content managers that already have UnloadStaticContent registered as an unload
        /// callback.
        /// </summary>
        static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names whose fonts have been loaded. Since LoadStaticContent replaces the name with the
        /// global manager, this list holds at most that one name, and repeated calls skip the font
        /// loads.
        /// </summary>
        static List<string> LoadedContentManagers = new List<string>();

        /// <summary>
        /// Loads the two fonts once into the shared static fields, then calls
        /// CustomLoadStaticContent on every call.
        /// </summary>
        public static void LoadStaticContent (string contentManagerName)
        {
            // The check runs on the caller's argument, so null or empty throws even though the
            // value is replaced on the next line.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = contentManagerName;
    
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                
                
                lock (mLockObject)
                {
                    // Registers UnloadStaticContent as an unload callback only for a manager name
                    // that isn't the global one and has no registration yet.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("TextAlphaBetaStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }

				// Both fonts load under the same content manager and overwrite the static fields
				// shared by all instances.
				alphabeta = FlatRedBallServices.Load<BitmapFont>(@"content/entities/generalgui/texts/textalphabeta/alphabeta.fnt", ContentManagerName);

				alphabetaNoOutline = FlatRedBallServices.Load<BitmapFont>(@"content/entities/generalgui/texts/textalphabeta/alphabetanooutline.fnt", ContentManagerName);

            }
            CustomLoadStaticContent(contentManagerName);
        }


        /// <summary>
        /// Empty body; the static font fields keep their references after it runs.
        /// </summary>
        public static void UnloadStaticContent () { }
        #endregion

        #region Last state for VariableState

        /// <summary>
        /// Static and shared; within this class it is read and written only through the
        /// LoadingState property.
        /// </summary>
        static VariableState mLoadingState = VariableState.Uninitialized;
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

        #endregion

        #region State Interpolation
        /// <summary>
        /// Starts a linear ramp toward a size state. Velocities are set to (target − current) /
        /// seconds, and a delegate instruction scheduled at CurrentTime + secondsToTake calls
        /// StopStateInterpolation. Example: scale 13 to Size3D in 0.5 s gives ScaleVelocity (0.8125
        /// − 13) / 0.5 = −24.375 per second.
        /// </summary>
        public Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            var instruction = new DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            
            // States without size data set no velocity, but the stop instruction is still queued
            // and assigns the state when it runs.
            switch(stateToInterpolateTo)
            {
                case VariableState.Size3D:
                    TextInstance.SpacingVelocity = (.8125F - TextInstance.Spacing) / (float)secondsToTake;
                    TextInstance.ScaleVelocity = (.8125F - TextInstance.Scale) / (float)secondsToTake;
                    break;
            }
            // Queued on this object's own instruction list; the returned instruction gives the
            // caller a handle to the pending stop.
            this.Instructions.Add(instruction);

            return instruction;
        }
        
        /// <summary>
        /// Zeroes the velocities, then assigns CurrentState, whose setter snaps spacing and scale
        /// to the exact target values, so any drift from the timed ramp is removed.
        /// </summary>
        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch (stateToStop)
            {
                case VariableState.Size3D:
                    TextInstance.SpacingVelocity = 0;
                    TextInstance.ScaleVelocity = 0;
                    break;
            }
            CurrentState = stateToStop;
        }
        
        /// <summary>
        /// Blends the size values of two states linearly by interpolationValue, where 0 gives
        /// firstState and 1 gives secondState. A state without size data contributes 0, so
        /// Uninitialized to Size3D at 0.5 yields spacing and scale of 0.40625.
        /// </summary>
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            #region Interpolate Spacing

            // Always true, so the blend is applied for every pair of states.
            bool ShouldUpdateSpacing = true;

            float firstSpacing = 0;
            float secondSpacing = 0;


            #region First Value
            switch (firstState)
            {
                case VariableState.Size3D:
                    firstSpacing = .8125F;
                    break;
            }

            #endregion


            #region Second Value

            switch (secondState)
            {
                case VariableState.Size3D:
                    secondSpacing = .8125F;
                    break;
            }
            #endregion



            if (ShouldUpdateSpacing)
            {
                Spacing = (firstSpacing * (1 - interpolationValue)) + (secondSpacing * interpolationValue);
            }
            #endregion


            #region Interpolate Scale

            bool ShouldUpdateScale = true;

            float firstScale = 0;
            float secondScale = 0;


            #region First Value
            switch (firstState)
            {
                case VariableState.Size3D:
                    firstScale = .8125F;
                    break;
            }

            #endregion


            #region Second Value

            switch (secondState)
            {
                case VariableState.Size3D:
                    secondScale = .8125F;
                    break;
            }
            #endregion



            if (ShouldUpdateScale)
            {
                TextScale = (firstScale * (1 - interpolationValue)) + (secondScale * interpolationValue);
            }
            #endregion


            // The backing field is written directly, so the setter doesn't reapply a state's exact
            // values over the blended ones. Below 1 the first state is reported; at 1 or above,
            // the second.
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
        /// Color version of the timed ramp: each channel gets a rate of (target − current) /
        /// seconds, and the stop instruction fires at CurrentTime + secondsToTake. Example: white
        /// to Normal over 2 s gives RedRate = (0.29 − 1) / 2 = −0.355 per second. The font isn't
        /// swapped during the ramp; it changes only when StopStateInterpolation assigns the state.
        /// </summary>
        public Instruction InterpolateToState (ColorCategory stateToInterpolateTo, double secondsToTake)
        {
            var instruction = new DelegateInstruction<ColorCategory>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            
            switch(stateToInterpolateTo)
            {
                case ColorCategory.Black:
                    TextInstance.RedRate = (0 - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (0 - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (0 - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.PineGreen:
                    TextInstance.RedRate = (.3058824F - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (.3882353F - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (.2705882F - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.WhiteNoOutline:
                    TextInstance.RedRate = (1 - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (1 - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (1 - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.RedNoOutline:
                    TextInstance.RedRate = (1 - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (0 - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (0 - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.GrayNoOutline:
                    TextInstance.RedRate = (.2F - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (.2F - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (.2F - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.White:
                    TextInstance.RedRate = (1 - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (1 - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (1 - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.Yellow:
                    TextInstance.RedRate = (1 - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (1 - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (0 - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.Red:
                    TextInstance.RedRate = (1 - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (0 - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (0 - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.Normal:
                    TextInstance.RedRate = (.29F - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (.39F - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (.26F - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.Emphasize:
                    TextInstance.RedRate = (.42F - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (.26F - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (.55F - TextInstance.Blue) / (float)secondsToTake;
                    break;
                case ColorCategory.Angry:
                    TextInstance.RedRate = (.52F - TextInstance.Red) / (float)secondsToTake;
                    TextInstance.GreenRate = (0 - TextInstance.Green) / (float)secondsToTake;
                    TextInstance.BlueRate = (.26F - TextInstance.Blue) / (float)secondsToTake;
                    break;
            }
            this.Instructions.Add(instruction);

            return instruction;
        }
        
        /// <summary>
        /// Every named color zeroes all three rates. The property assignment after the switch then
        /// sets exact channels and the state's font.
        /// </summary>
        public void StopStateInterpolation (ColorCategory stateToStop)
        {
            switch (stateToStop)
            {
                case ColorCategory.Black:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.PineGreen:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.WhiteNoOutline:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.RedNoOutline:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.GrayNoOutline:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.White:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.Yellow:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.Red:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.Normal:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.Emphasize:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
                case ColorCategory.Angry:
                    TextInstance.RedRate = 0;
                    TextInstance.GreenRate = 0;
                    TextInstance.BlueRate = 0;
                    break;
            }
            CurrentColorCategoryState = stateToStop;
        }
        
        /// <summary>
        /// Blends channels linearly between two color states and picks one font: the first state's
        /// font while interpolationValue is below 1, and the second's at 1 or above. Example: White
        /// to Black at 0.5 gives red, green and blue of 0.5 in the outlined font.
        /// </summary>
        public void InterpolateBetween (ColorCategory firstState, ColorCategory secondState, float interpolationValue)
        {
            #region Interpolate Color

            bool ShouldUpdateColor = true;

            float firstRed = 0;
            float secondRed = 0;
            float firstGreen = 0;
            float secondGreen = 0;
            float firstBlue = 0;
            float secondBlue = 0;


            #region First Value
            switch (firstState)
            {
                case ColorCategory.Black:
                    firstRed = 0;
                    firstGreen = 0;
                    firstBlue = 0;
                    // Only the first state's font applies while the blend is unfinished, and the
                    // second switch handles the finished case, so at most one of them sets the
                    // font.
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.PineGreen:
                    firstRed = .3058824F;
                    firstGreen = .3882353F;
                    firstBlue = .2705882F;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.WhiteNoOutline:
                    firstRed = 1;
                    firstGreen = 1;
                    firstBlue = 1;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.RedNoOutline:
                    firstRed = 1;
                    firstGreen = 0;
                    firstBlue = 0;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.GrayNoOutline:
                    firstRed = .2F;
                    firstGreen = .2F;
                    firstBlue = .2F;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.White:
                    firstRed = 1;
                    firstGreen = 1;
                    firstBlue = 1;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabeta;
                        }
                    break;
                case ColorCategory.Yellow:
                    firstRed = 1;
                    firstGreen = 1;
                    firstBlue = 0;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabeta;
                        }
                    break;
                case ColorCategory.Red:
                    firstRed = 1;
                    firstGreen = 0;
                    firstBlue = 0;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabeta;
                        }
                    break;
                case ColorCategory.Normal:
                    firstRed = .29F;
                    firstGreen = .39F;
                    firstBlue = .26F;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.Emphasize:
                    firstRed = .42F;
                    firstGreen = .26F;
                    firstBlue = .55F;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.Angry:
                    firstRed = .52F;
                    firstGreen = 0;
                    firstBlue = .26F;
                    if(interpolationValue < 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
            }

            #endregion


            #region Second Value

            switch (secondState)
            {
                case ColorCategory.Black:
                    secondRed = 0;
                    secondGreen = 0;
                    secondBlue = 0;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.PineGreen:
                    secondRed = .3058824F;
                    secondGreen = .3882353F;
                    secondBlue = .2705882F;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.WhiteNoOutline:
                    secondRed = 1;
                    secondGreen = 1;
                    secondBlue = 1;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.RedNoOutline:
                    secondRed = 1;
                    secondGreen = 0;
                    secondBlue = 0;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.GrayNoOutline:
                    secondRed = .2F;
                    secondGreen = .2F;
                    secondBlue = .2F;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.White:
                    secondRed = 1;
                    secondGreen = 1;
                    secondBlue = 1;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabeta;
                        }
                    break;
                case ColorCategory.Yellow:
                    secondRed = 1;
                    secondGreen = 1;
                    secondBlue = 0;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabeta;
                        }
                    break;
                case ColorCategory.Red:
                    secondRed = 1;
                    secondGreen = 0;
                    secondBlue = 0;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabeta;
                        }
                    break;
                case ColorCategory.Normal:
                    secondRed = .29F;
                    secondGreen = .39F;
                    secondBlue = .26F;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.Emphasize:
                    secondRed = .42F;
                    secondGreen = .26F;
                    secondBlue = .55F;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
                case ColorCategory.Angry:
                    secondRed = .52F;
                    secondGreen = 0;
                    secondBlue = .26F;
                    if(interpolationValue >= 1)
                        {
                            TextInstanceFont = alphabetaNoOutline;
                        }
                    break;
            }
            #endregion



            // Channels with no data, such as those of Uninitialized or Unknown, contribute 0, so
            // blending from Uninitialized starts from black under Modulate.
            if (ShouldUpdateColor)
            {
                TextInstanceRed = (firstRed * (1 - interpolationValue)) + (secondRed * interpolationValue);
                TextInstanceGreen = (firstGreen * (1 - interpolationValue)) + (secondGreen * interpolationValue);
                TextInstanceBlue = (firstBlue * (1 - interpolationValue)) + (secondBlue * interpolationValue);
            }
            #endregion


            // Written to the field rather than the property, so the setter doesn't overwrite the
            // blended color or font.
            if (interpolationValue < 1)
            {
                mCurrentColorCategoryState = (int)firstState;
            }
            else
            {
                mCurrentColorCategoryState = (int)secondState;
            }
        }
        #endregion

        #region Preload Specific State




        /// <summary>
        /// Only sets the static ContentManagerName to the global name; the switch has no cases, so
        /// no size state reads any content here.
        /// </summary>
        public static void PreloadStateContent (VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            switch (state)
            {
            }
        }


        /// <summary>
        /// Sets ContentManagerName to the global name and reads the font field that the given color
        /// state would use into a discarded local. It doesn't call LoadStaticContent, so it loads
        /// nothing itself.
        /// </summary>
        public static void PreloadStateContent (ColorCategory state, string contentManagerName)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            switch (state)
            {
                case ColorCategory.Black:
                    var throwaway = alphabetaNoOutline;
                    break;                case ColorCategory.PineGreen:
                    throwaway = alphabetaNoOutline;
                    break;                case ColorCategory.WhiteNoOutline:
                    throwaway = alphabetaNoOutline;
                    break;                case ColorCategory.RedNoOutline:
                    throwaway = alphabetaNoOutline;
                    break;                case ColorCategory.GrayNoOutline:
                    throwaway = alphabetaNoOutline;
                    break;                case ColorCategory.White:
                    throwaway = alphabeta;
                    break;                case ColorCategory.Yellow:
                    throwaway = alphabeta;
                    break;                case ColorCategory.Red:
                    throwaway = alphabeta;
                    break;                case ColorCategory.Normal:
                    throwaway = alphabetaNoOutline;
                    break;                case ColorCategory.Emphasize:
                    throwaway = alphabetaNoOutline;
                    break;                case ColorCategory.Angry:
                    throwaway = alphabetaNoOutline;
                    break;
            }
        }


        #endregion

        #region Extra Methods

        /// <summary>
        /// Returns the same font as GetFile for the same name.
        /// </summary>
        [Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
			switch(memberName)
			{
				case "alphabeta":
					return alphabeta;
				case "alphabetaNoOutline":
					return alphabetaNoOutline;
			}
			return null;
        }

		/// <summary>
		/// Looks up one of the two static fonts by its exact, case-sensitive field name; any other
		/// name, including null, returns null.
		/// </summary>
		public static object GetFile (string memberName)
        {
			switch(memberName)
			{
				case "alphabeta":
					return alphabeta;
				case "alphabetaNoOutline":
					return alphabetaNoOutline;
			}
			return null;
        }

		
		/// <summary>
		/// Instance-level copy of the same name-to-font lookup.
		/// </summary>
		private object GetMember (string memberName)
        {
			switch(memberName)
			{
				case "alphabeta":
					return alphabeta;
				case "alphabetaNoOutline":
					return alphabetaNoOutline;
			}
			return null;
        }
       
		#endregion

        #region IClickable Methods
		
        /// <summary>
        /// Paused objects, invisible ones and those on a hidden layer never count as hovered. A
        /// fully transparent text is also ignored, even when the cursor is over it.
        /// </summary>
        public virtual bool HasCursorOver (FlatRedBall.Gui.Cursor cursor)
        {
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
            // The cursor must be on this object's layer before the 3D hit test runs.
            if (cursor.IsOn(LayerProvidedByContainer) == false)
            {
                return false;
            }
            // TextInstance is this object, so its AbsoluteVisible is the same value checked above;
            // the deciding test is the cursor hit against the text on this layer.
            if (TextInstance.Alpha != 0 && TextInstance.AbsoluteVisible && cursor.IsOn3D(TextInstance, LayerProvidedByContainer))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the hover test only runs on frames with a primary
        /// click.
        /// </summary>
        public virtual bool WasClickedThisFrame (FlatRedBall.Gui.Cursor cursor)
        {
            return cursor.PrimaryClick && HasCursorOver(cursor);
        }

        #endregion

        /// <summary>
        /// Pulses the text scale. It snaps to the shared reset value, tweens up to ScaleMultiple
        /// times that value over ScaleUpTimeToTake, and a call scheduled after the same delay
        /// tweens it back down. With a reset value of 13, it goes from 13 to 19.5 and back to 13,
        /// and the method returns 0.4, the total pulse length in seconds.
        /// </summary>
        public float GrowUpAndDown()
        {
            // Starting from the reset value means each pulse begins at the same size rather than
            // from wherever a previous pulse left it.
            TextInstance.Scale = TextInstanceScaleReset;

            TextInstance.Tween("Scale")
                       .To(ScaleMultiple * TextInstanceScaleReset)
                       .During(ScaleUpTimeToTake)
                       .Using(FlatRedBall.Glue.StateInterpolation.InterpolationType.Linear, FlatRedBall.Glue.StateInterpolation.Easing.Out);

            // Scheduled on the text's instruction list to start once the upward tween's duration
            // has passed.
            TextInstance.Call(() =>
            {
                TextInstance.Tween("Scale")
                           .To(TextInstanceScaleReset)
                           .During(ScaleUpTimeToTake)
                           .Using(FlatRedBall.Glue.StateInterpolation.InterpolationType.Linear, FlatRedBall.Glue.StateInterpolation.Easing.Out);

            }).After(ScaleUpTimeToTake);

            return ScaleUpTimeToTake * 2;
        }

        /// <summary>
        /// Pauses through the base class, then marks the object paused so hover tests fail until
        /// Activity runs.
        /// </summary>
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        /// <summary>
        /// Asks the instruction manager to exclude this object when instructions are paused.
        /// </summary>
        public virtual void SetToIgnorePausing ()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
        }

        /// <summary>
        /// Removes the text from its recorded layer, if there is one, adds it to the new layer and
        /// records that layer so later hover checks use it. With no recorded layer, the text is
        /// only added.
        /// </summary>
        public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            var layer = LayerProvidedByContainer;
            if (LayerProvidedByContainer != null && layer != null)
            {
layer.Remove(this);
            }
            FlatRedBall.Graphics.TextManager.AddToLayer(this, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
        #endregion

    }
}
