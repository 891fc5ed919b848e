/*
 * Builds a button entity that puts a TextJupiterCrash text object over the image sprite it
 * inherits from GenericButton, and keeps the two in step through the entity lifecycle.
 * Construction loads static content and creates the text unmanaged. AddToManagers adds the text,
 * then the base, then runs custom setup; PostInitialize attaches the text to the button, and
 * AssignCustomVariables restores the defaults. Two independent state enums pick the sprite's
 * animation chains or its visibility, either at once through their setters, after a delay through
 * InterpolateToState, or by a 0-to-1 switch in InterpolateBetween. Most lifecycle overrides also
 * forward the call to the text instance.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall.Screens;
using System.Linq;
using Microsoft.Xna.Framework;
using FlatRedBall.Gui;

namespace NewBaron.Entities.GeneralGui
{
    public partial class TextButton : GenericButton, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
    {
		#region Enums

        /// <summary>
        /// The first two values are pinned to 0 and 1, so the named states start at 2. Unknown is
        /// what CurrentState reports for any stored integer that is not a member.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
			PauseButton,
			XButton,
			SmallPaper,
			SmallPaperSelected
        }


        /// <summary>
        /// Numbered the same way as VariableState; only the two named values change
        /// ImageSpriteVisible.
        /// </summary>
        public enum SpriteFrameVisibility
        {
            Uninitialized = 0,
            Unknown = 1,
			SpriteFrameVisible,
			SpriteVisible
        }

		#endregion

		#region Delegates and Events
        /// <summary>
        /// Raised by the Visible setter just before and just after base.Visible is assigned, with
        /// the button as sender and null event args.
        /// </summary>
        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;
        #endregion

		#region Fields
		
        /// <summary>
        /// The new keyword hides any inherited member of this name, and both accessors use
        /// GenericButton's static value, so the two classes share one content manager name.
        /// </summary>
        public static new string ContentManagerName
        {
            get
            {
                return GenericButton.ContentManagerName;
            }
            set
            {
                GenericButton.ContentManagerName = value;
            }
        }

        /// <summary>
        /// The getter reads the int mCurrentState and maps any value that is not a defined
        /// VariableState to Unknown; for example, 7 reads back as Unknown. The setter stores the
        /// integer first and then switches on the read-back value, so each named state assigns a
        /// set of animation chains plus its starting chain name.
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
					case  VariableState.PauseButton:
						ImageSpriteAnimationChains = TextButton.PauseButtonAnimationChains;
                        this.ImageSpriteCurrentChainName = "Regular";
						
						break;
					case  VariableState.XButton:
						ImageSpriteAnimationChains = TextButton.XButtonAnimationChains;
                        this.ImageSpriteCurrentChainName = "Regular";
						
						break;
					case  VariableState.SmallPaper:
						ImageSpriteAnimationChains = TextButton.SmallPaperAnimationChains;
                        this.ImageSpriteCurrentChainName = "Regular";
						
						break;
					// SmallPaperSelected uses the same chains as SmallPaper and differs only by
					// starting on the "Pressed" chain.
					case  VariableState.SmallPaperSelected:
						ImageSpriteAnimationChains = TextButton.SmallPaperAnimationChains;
                        this.ImageSpriteCurrentChainName = "Pressed";
						
						break;
					// Uninitialized and Unknown are stored but leave the sprite's chains as they
					// were.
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

        /// <summary>
        /// Uses the same int-backed pattern as CurrentState. SpriteFrameVisible hides the image
        /// sprite and SpriteVisible shows it; other values are stored without touching visibility.
        /// </summary>
        public SpriteFrameVisibility CurrentSpriteFrameVisibilityState
        {
        	get
            {
            	if (Enum.IsDefined(typeof(SpriteFrameVisibility), mCurrentSpriteFrameVisibilityState))
            	{
                	return (SpriteFrameVisibility)mCurrentSpriteFrameVisibilityState;
            	}
            	else
            	{
                	return SpriteFrameVisibility.Unknown;
            	}
        	}
        	set
            {
                mCurrentSpriteFrameVisibilityState = (int)value;
				switch(CurrentSpriteFrameVisibilityState)
				{
				
					case  SpriteFrameVisibility.SpriteFrameVisible:
						this.ImageSpriteVisible = false;
						
						break;
					case  SpriteFrameVisibility.SpriteVisible:
						this.ImageSpriteVisible = true;
						
						break;
				}
			}
        }
		/// <summary>
		/// Passes straight through to the text instance, so reading it reports whatever the text
		/// object currently holds.
		/// </summary>
		public string DisplayText
		{
			get
			{
				return  this.TextJupiterCrashInstance.DisplayText;
			}
			set
			{
				 this.TextJupiterCrashInstance.DisplayText = value;
			}
		}
		/// <summary>
		/// Forwarded to the text instance; AssignCustomVariables sets it to positive infinity.
		/// </summary>
		public float TextMaxWidth
		{
			get
			{
				return  this.TextJupiterCrashInstance.TextInstanceMaxWidth;
			}
			set
			{
				 this.TextJupiterCrashInstance.TextInstanceMaxWidth = value;
			}
		}
		public float TextAlpha
		{
			get
			{
				return  this.TextJupiterCrashInstance.TextInstanceAlpha;
			}
			set
			{
				 this.TextJupiterCrashInstance.TextInstanceAlpha = value;
			}
		}
		/// <summary>
		/// Uses absolute Y while the text has no parent, and RelativeY once PostInitialize has
		/// attached it to the button, so after attachment the value is an offset from the button.
		/// </summary>
		public virtual float TextY
		{
			get
			{
				if(this.TextJupiterCrashInstance .Parent == null)
				{
					return this.TextJupiterCrashInstance.Y;
				}
				else
				{
					return this.TextJupiterCrashInstance.RelativeY;
				}
			}
			set
			{
				if(this.TextJupiterCrashInstance .Parent == null)
				{
					 this.TextJupiterCrashInstance.Y = value;
				}
				else
				{
					 this.TextJupiterCrashInstance.RelativeY = value;
				}
			}
		}
		/// <summary>
		/// Backed by the field declared in the other part of the class and read by
		/// HandleHighlightStateChange; AssignCustomVariables resets it to false.
		/// </summary>
		public virtual bool ShouldOffsetTextOnHighlight
		{
			get
			{
				return mShouldOffsetTextOnHighlight;
			}
			set
			{
				 this.mShouldOffsetTextOnHighlight = value;
			}
		}
		public virtual float HighlightTextY
		{
			set;
			get;
		}
		/// <summary>
		/// Works like TextY: absolute X before attachment, RelativeX after.
		/// </summary>
		public virtual float TextX
		{
			get
			{
				if(this.TextJupiterCrashInstance .Parent == null)
				{
					return this.TextJupiterCrashInstance.X;
				}
				else
				{
					return this.TextJupiterCrashInstance.RelativeX;
				}
			}
			set
			{
				if(this.TextJupiterCrashInstance .Parent == null)
				{
					 this.TextJupiterCrashInstance.X = value;
				}
				else
				{
					 this.TextJupiterCrashInstance.RelativeX = value;
				}
			}
		}
		/// <summary>
		/// Wraps base.Visible so subscribers can react on both sides of the change. The events fire
		/// even when the new value equals the current one, since no comparison is made.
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

		#region Methods


        /// <summary>
        /// Takes the current screen's content manager name, so a current screen must exist when
        /// this is called, then chains to the three-argument constructor with addToManagers true.
        /// </summary>
        public TextButton() 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, addToManagers:true)
		{



		}
		public TextButton (string contentManagerName) 
			: this(contentManagerName, addToManagers:true)
		{


		}

        /// <summary>
        /// After the base constructor returns, the shared static ContentManagerName is overwritten
        /// with the global content manager name, whatever name was passed in.
        /// </summary>
        public TextButton (string contentManagerName, bool addToManagers) 
			: base(contentManagerName, addToManagers)
        {
			ContentManagerName = FlatRedBallServices.GlobalContentManager;



		}


		/// <summary>
		/// Static content is loaded before the text instance is created. The text is built with
		/// addToManagers false, so it is added only through this class's AddToManagers, on the
		/// container's layer. It is created before base.InitializeEntity runs.
		/// </summary>
		protected override void InitializeEntity (bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			TextJupiterCrashInstance = new NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash(ContentManagerName, false);
			TextJupiterCrashInstance.Name = "TextJupiterCrashInstance";
			

			base.InitializeEntity(addToManagers);


		}
        /// <summary>
        /// The text is re-added on LayerProvidedByContainer, the layer last stored by AddToManagers
        /// or MoveToLayer, rather than on the layer argument.
        /// </summary>
        public override void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
			base.ReAddToManagers(layerToAddTo);
            TextJupiterCrashInstance.ReAddToManagers(LayerProvidedByContainer);
        }

		/// <summary>
		/// The layer is stored first because the text and later re-adds depend on it.
		/// CustomInitialize runs last, so the startingTextY it records reflects the text position
		/// after both adds.
		/// </summary>
		public override void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;
            TextJupiterCrashInstance.AddToManagers(LayerProvidedByContainer);
            
            base.AddToManagers(layerToAddTo);
			CustomInitialize();


		}


		/// <summary>
		/// Order each frame: the base button logic, then the text's own activity, then the custom
		/// logic.
		/// </summary>
		public override void Activity ()
		{
			
			
			
			base.Activity();

			TextJupiterCrashInstance.Activity();

			
			CustomActivity();


		}
        
		/// <summary>
		/// The null check skips a text instance that was never created; after it is destroyed,
		/// Detach removes its attachment to the button.
		/// </summary>
		public override void Destroy ()
		{
			base.Destroy();

			if (TextJupiterCrashInstance != null)
			{
				TextJupiterCrashInstance.Destroy();
				TextJupiterCrashInstance.Detach();
			}

            CustomDestroy();


		}

		/// <summary>
		/// The ShapeManager flag that suppresses adding on visibility is forced on while defaults
		/// are applied, then restored to its earlier value at the end, so visibility changes made
		/// here do not add shapes to the ShapeManager.
		/// </summary>
		public override void PostInitialize ()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			ClickNoSlide += OnClickNoSlide;
			base.PostInitialize();
			if (TextJupiterCrashInstance.Parent == null)
			{
				// CopyAbsoluteToRelative copies the current absolute position into the relative
				// values before AttachTo(this, false), so the text keeps that offset from the
				// button once attached.
				TextJupiterCrashInstance.CopyAbsoluteToRelative();
				TextJupiterCrashInstance.AttachTo(this, false);
			}
			// Sets RelativeZ to 0.01 when the text has a parent, which puts it just off the
			// button's depth, or absolute Z to 0.01 when it has none.
			if (TextJupiterCrashInstance.Parent == null)
			{
				TextJupiterCrashInstance.Z = 0.01f;
			}
			else
			{
				TextJupiterCrashInstance.RelativeZ = 0.01f;
			}
			// The text passes through the localization manager; AssignCustomVariables replaces it
			// with the "BuildingName" translation.
			TextJupiterCrashInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Hello");
			TextJupiterCrashInstance.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			TextJupiterCrashInstance.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;


		}

		public override void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			base.AddToManagersBottomUp(layerToAddTo);


		}
		public override void RemoveFromManagers ()
		{
			
			base.RemoveFromManagers();
			base.RemoveFromManagers();
			TextJupiterCrashInstance.RemoveFromManagers();


		}
		/// <summary>
		/// Restores default values. It reapplies the text's defaults, then puts the button at X and
		/// Y 0 (relative when it has a parent), visible, with the image sprite shown and not
		/// animating, text offsets at 0 and unlimited text width. Only the text's own
		/// AssignCustomVariables depends on callOnContainedElements; the text defaults below are
		/// applied either way.
		/// </summary>
		public override void AssignCustomVariables (bool callOnContainedElements)
		{
			base.AssignCustomVariables(callOnContainedElements);
			if (callOnContainedElements)
			{
				TextJupiterCrashInstance.AssignCustomVariables(true);
			}
			if (TextJupiterCrashInstance.Parent == null)
			{
				TextJupiterCrashInstance.Z = 0.01f;
			}
			else
			{
				TextJupiterCrashInstance.RelativeZ = 0.01f;
			}
			TextJupiterCrashInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Hello");
			TextJupiterCrashInstance.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
			TextJupiterCrashInstance.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Chop;
				// Goes through the DisplayText property, so the text instance ends up showing the
				// "BuildingName" translation in place of "Hello".
				DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("BuildingName");
			if (this.Parent == null)
			{
				this.X = 0f;
			}
			else
			{
				this.RelativeX = 0f;
			}
			if (this.Parent == null)
			{
				this.Y = 0f;
			}
			else
			{
				this.RelativeY = 0f;
			}
			this.TextMaxWidth = float.PositiveInfinity;
			this.TextY = 0f;
			this.Visible = true;
			this.ImageSpriteVisible = true;
			this.ImageSpriteAnimate = false;
			// Setting the state after ImageSpriteVisible = true also stores SpriteVisible in the
			// state field, so the state reads back in line with the sprite.
			CurrentSpriteFrameVisibilityState = TextButton.SpriteFrameVisibility.SpriteVisible;
			this.ShouldOffsetTextOnHighlight = false;
			this.TextX = 0f;

			
			
			

		}
		/// <summary>
		/// Dependencies are forced up to date before conversion, so absolute positions derived from
		/// parents are current before automatic updates stop. The text instance is then converted
		/// too.
		/// </summary>
		public override void ConvertToManuallyUpdated ()
		{
			base.ConvertToManuallyUpdated();
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			TextJupiterCrashInstance.ConvertToManuallyUpdated();
		}
		/// <summary>
		/// Throws ArgumentException on null or empty input, then replaces the argument with the
		/// global content manager name. As a result, all loading below, for this class,
		/// GenericButton and TextJupiterCrash, uses the global manager.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
			contentManagerName = FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBallServices.GlobalContentManager;
			GenericButton.LoadStaticContent (contentManagerName);
			// LoadedContentManagers lets the registration block run once per manager name. The
			// lock guards mRegisteredUnloads, and an unload hook is registered only for non-global
			// managers.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("TextButtonStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}


			NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.LoadStaticContent(contentManagerName);

            CustomLoadStaticContent(contentManagerName);
		}
		
		/// <summary>
		/// This is the hook registered as "TextButtonStaticUnload" above; its body is empty.
		/// </summary>
		public static void UnloadStaticContent()
		{

		}
        private static object mLockObject = new object();
        static List<string> mRegisteredUnloads = new List<string>();
        static VariableState mLoadingState = VariableState.Uninitialized;
        static List<string> LoadedContentManagers = new List<string>();

        /// <summary>
        /// Static, so it is shared by every TextButton; it starts as Uninitialized.
        /// </summary>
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
        /// No values are tweened: the cases are empty, and the method only schedules
        /// StopStateInterpolation to set the state in one step after secondsToTake. For example, at
        /// CurrentTime 10 with 0.5 seconds, the instruction is due at 10.5. The returned
        /// instruction is the same one added to this.Instructions.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {

				case  VariableState.PauseButton:
					break;
				case  VariableState.XButton:
					break;
				case  VariableState.SmallPaper:
					break;
				case  VariableState.SmallPaperSelected:
					break;
            }

            var instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Assigning through CurrentState makes the setter apply the state's animation chains.
        /// </summary>
        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch(stateToStop)
            {
				case  VariableState.PauseButton:
					break;
				case  VariableState.XButton:
					break;
				case  VariableState.SmallPaper:
					break;
				case  VariableState.SmallPaperSelected:
					break;
            }
            CurrentState = stateToStop;
        }



        /// <summary>
        /// Values switch in one step: any interpolationValue below 1 applies firstState's chains
        /// and chain name, and 1 or above applies secondState's. For example, 0.99 leaves the
        /// button in firstState and 1.0 moves it to secondState; there is no upper clamp, so 2 also
        /// means secondState. Uninitialized and Unknown match no case and change no chains.
        /// </summary>
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            switch(firstState)
            {
				case  VariableState.PauseButton:
					if (interpolationValue < 1)
					{
						this.ImageSpriteAnimationChains = TextButton.PauseButtonAnimationChains;
					}
					if (interpolationValue < 1)
					{
						this.ImageSpriteCurrentChainName = "Regular";
					}
					break;
				case  VariableState.XButton:
					if (interpolationValue < 1)
					{
						this.ImageSpriteAnimationChains = TextButton.XButtonAnimationChains;
					}
					if (interpolationValue < 1)
					{
						this.ImageSpriteCurrentChainName = "Regular";
					}
					break;
				case  VariableState.SmallPaper:
					if (interpolationValue < 1)
					{
						this.ImageSpriteAnimationChains = TextButton.SmallPaperAnimationChains;
					}
					if (interpolationValue < 1)
					{
						this.ImageSpriteCurrentChainName = "Regular";
					}
					break;
				case  VariableState.SmallPaperSelected:
					if (interpolationValue < 1)
					{
						this.ImageSpriteAnimationChains = TextButton.SmallPaperAnimationChains;
					}
					if (interpolationValue < 1)
					{
						this.ImageSpriteCurrentChainName = "Pressed";
					}
					break;
            }
            switch(secondState)
            {
				case  VariableState.PauseButton:
					if (interpolationValue >= 1)
					{
						this.ImageSpriteAnimationChains = TextButton.PauseButtonAnimationChains;
					}
					if (interpolationValue >= 1)
					{
						this.ImageSpriteCurrentChainName = "Regular";
					}
					break;
				case  VariableState.XButton:
					if (interpolationValue >= 1)
					{
						this.ImageSpriteAnimationChains = TextButton.XButtonAnimationChains;
					}
					if (interpolationValue >= 1)
					{
						this.ImageSpriteCurrentChainName = "Regular";
					}
					break;
				case  VariableState.SmallPaper:
					if (interpolationValue >= 1)
					{
						this.ImageSpriteAnimationChains = TextButton.SmallPaperAnimationChains;
					}
					if (interpolationValue >= 1)
					{
						this.ImageSpriteCurrentChainName = "Regular";
					}
					break;
				case  VariableState.SmallPaperSelected:
					if (interpolationValue >= 1)
					{
						this.ImageSpriteAnimationChains = TextButton.SmallPaperAnimationChains;
					}
					if (interpolationValue >= 1)
					{
						this.ImageSpriteCurrentChainName = "Pressed";
					}
					break;
            }
            // We should tween non-interpolatable values here too.  For now, I don't know how they should be tweened, so I'll just set them.
            if (interpolationValue < 1)
            {
                // The field is written directly, not through CurrentState, because the switches
                // above have already applied the chosen state's values.
                this.mCurrentState = (int)firstState;
            }
            else
            {
                this.mCurrentState = (int)secondState;
            }
        }
        /// <summary>
        /// Makes the same delayed, untweened switch as the VariableState overload, ending with
        /// CurrentSpriteFrameVisibilityState being set.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (SpriteFrameVisibility stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {

				case  SpriteFrameVisibility.SpriteFrameVisible:
					break;
				case  SpriteFrameVisibility.SpriteVisible:
					break;
            }

            var instruction = new FlatRedBall.Instructions.DelegateInstruction<SpriteFrameVisibility>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation (SpriteFrameVisibility stateToStop)
        {
            switch(stateToStop)
            {
				case  SpriteFrameVisibility.SpriteFrameVisible:
					break;
				case  SpriteFrameVisibility.SpriteVisible:
					break;
            }
            CurrentSpriteFrameVisibilityState = stateToStop;
        }



        /// <summary>
        /// ImageSpriteVisible follows firstState below 1 and secondState at 1 or above. For
        /// example, going from SpriteFrameVisible to SpriteVisible at 0.5 keeps the sprite hidden.
        /// </summary>
        public void InterpolateBetween (SpriteFrameVisibility firstState, SpriteFrameVisibility secondState, float interpolationValue)
        {
            switch(firstState)
            {
				case  SpriteFrameVisibility.SpriteFrameVisible:
					if (interpolationValue < 1)
					{
						this.ImageSpriteVisible = false;
					}
					break;
				case  SpriteFrameVisibility.SpriteVisible:
					if (interpolationValue < 1)
					{
						this.ImageSpriteVisible = true;
					}
					break;
            }
            switch(secondState)
            {
				case  SpriteFrameVisibility.SpriteFrameVisible:
					if (interpolationValue >= 1)
					{
						this.ImageSpriteVisible = false;
					}
					break;
				case  SpriteFrameVisibility.SpriteVisible:
					if (interpolationValue >= 1)
					{
						this.ImageSpriteVisible = true;
					}
					break;
            }
            // We should tween non-interpolatable values here too.  For now, I don't know how they should be tweened, so I'll just set them.
            if (interpolationValue < 1)
            {
                this.mCurrentSpriteFrameVisibilityState = (int)firstState;
            }
            else
            {
                this.mCurrentSpriteFrameVisibilityState = (int)secondState;
            }
        }
        /// <summary>
        /// Forces the shared content manager name to the global one, then reads the given state's
        /// static animation-chain property and discards the value. States with no chains read
        /// nothing.
        /// </summary>
        public static void PreloadStateContent(VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            switch (state)
            {
				case  VariableState.PauseButton:
					object throwaway2 = TextButton.PauseButtonAnimationChains;
					break;
				case  VariableState.XButton:
					object throwaway3 = TextButton.XButtonAnimationChains;
					break;
				case  VariableState.SmallPaper:
					object throwaway4 = TextButton.SmallPaperAnimationChains;
					break;
				case  VariableState.SmallPaperSelected:
					object throwaway5 = TextButton.SmallPaperAnimationChains;
					break;
            }
        }
        /// <summary>
        /// Only sets the shared content manager name, since neither visibility state has content to
        /// read.
        /// </summary>
        public static void PreloadStateContent(SpriteFrameVisibility state, string contentManagerName)
        {
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            switch (state)
            {
				case  SpriteFrameVisibility.SpriteFrameVisible:
					break;
				case  SpriteFrameVisibility.SpriteVisible:
					break;
            }
        }
        /// <summary>
        /// This method and the two lookups below return null for every member name.
        /// </summary>
        [Obsolete("Use GetFile instead")]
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
		/// <summary>
		/// Forwarded to the text so it keeps running whenever the button ignores pausing.
		/// </summary>
		public override void SetToIgnorePausing ()
		{
			base.SetToIgnorePausing();
			TextJupiterCrashInstance.SetToIgnorePausing();
		}

		/// <summary>
		/// LayerProvidedByContainer is updated after both moves, so later ReAddToManagers calls use
		/// the new layer.
		/// </summary>
		public override void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			base.MoveToLayer(layerToMoveTo);
			TextJupiterCrashInstance.MoveToLayer(layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}
		#endregion

    }
}
