/*
 * Defines a text entity drawn with one shared bitmap font, and it is itself a FlatRedBall Text, so
 * every TextInstance member forwards to the object itself. Construction loads the static font
 * through the global content manager and applies the default text, font and sizing. When asked, it
 * then adds the text to the TextManager on a layer and reassigns its custom variables. Named
 * states recolor the text or switch its size group; they can be applied at once, blended with
 * InterpolateBetween, or reached over time by InterpolateToState, whose scheduled instruction
 * calls StopStateInterpolation to zero the rates and snap to the state. Cursor hit tests respect
 * pausing, visibility and the containing layer, and Destroy hands pooled instances back to the
 * factory.
 */
#define SupportsFlatRedBallInstruction
#define SupportsPositionedObject
#define SupportsICollidable
#define SupportsIPoolable
#define SupportsIVisible
#define SupportsInterpolate
#define SupportsUpdateDependencies
#define SupportsIClickable

using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Screens;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Particle;
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall.Localization;
using NewBaron.Factories;




namespace NewBaron.Entities.GeneralGui.Texts
{
	public class TextJupiterCrash : FlatRedBall.Graphics.Text, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Performance.IPoolable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IClickable
	{
		/// <summary>
		/// Uninitialized and Unknown carry no values, so setting either changes nothing. White
		/// through PineGreen set only the red, green and blue channels, and TwoD and ThreeD set
		/// only Scale, Spacing and NewLineDistance, so a color state and a size state can be
		/// applied one after the other without undoing each other.
		/// </summary>
		public enum VariableState
		{
			Uninitialized,
			Unknown,
			White,
			Red,
			DarkBlue,
			LightBlue,
			Gray,
			Gold,
			OliveGreen,
			PineGreen,
			TwoD,
			ThreeD
		}

		// This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
		/// <summary>
		/// Kept as an int rather than the enum so that the CurrentState getter can test whether the
		/// stored number is a defined member and report Unknown when it is not.
		/// </summary>
		protected int mCurrentState = (int)VariableState.Uninitialized;

		/// <summary>
		/// One font shared by every instance; LoadStaticContent fills it, and PostInitialize and
		/// AssignCustomVariables assign it, so it must be loaded before either of them runs.
		/// </summary>
		protected static FlatRedBall.Graphics.BitmapFont jupitercrash;


		// Properties
		public new float ScaleY { get { return TextInstance.ScaleY; } }
		/// <summary>
		/// These hide the base members with getters only, so code holding a TextJupiterCrash cannot
		/// set Font through it, while TextInstance, typed as Text, still reaches the base setter.
		/// </summary>
		public new FlatRedBall.Graphics.BitmapFont Font { get { return TextInstance.Font; } }

		/// <summary>
		/// Index and Used are pooling bookkeeping; Destroy reads Used to decide whether to return
		/// the instance to the factory.
		/// </summary>
		public int Index { get; set; }
		public bool Used { get; set; }
		

        /// <summary>
        /// Guards mRegisteredUnloads so that only one unload method is registered per content
        /// manager name.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names of content managers whose static content has already been loaded;
        /// LoadStaticContent checks it so the font is loaded once per name.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();
        private static VariableState mLoadingState = VariableState.Uninitialized;

		#region Event

		public event EventHandler BeforeDisplayTextSet;
		public event EventHandler AfterDisplayTextSet;

		#endregion

		#region Fields
		
        /// <summary>
        /// Points at this object once InitializeEntity runs, so any TextInstance access made before
        /// that step meets a null reference.
        /// </summary>
        private FlatRedBall.Graphics.Text TextInstance;
        /// <summary>
        /// The layer last passed to AddToManagers, ReAddToManagers or MoveToLayer; MoveToLayer
        /// removes the text from it and HasCursorOver tests against it.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
        /// <summary>
        /// Set by Pause and cleared by Activity; while true, HasCursorOver reports no hit.
        /// </summary>
        protected bool mIsPaused;

		#endregion

        #region Events

        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;

        #endregion

		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			// Raises BeforeVisibleSet and AfterVisibleSet around the base assignment, even when
			// the value does not change.
			set
			{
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


        public TextJupiterCrash() 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}

		public TextJupiterCrash(string contentManagerName) 
			: this(contentManagerName, true)
		{
		}

		/// <summary>
		/// The contentManagerName argument is not read here; the static ContentManagerName is set
		/// to the global content manager, and LoadStaticContent replaces whatever name it receives
		/// with that same global name.
		/// </summary>
		public TextJupiterCrash(string contentManagerName, bool addToManagers)
		{
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			this.InitializeEntity(addToManagers);
		}
		
		/// <summary>
		/// Order matters: the font must be loaded before PostInitialize assigns it, and
		/// TextInstance must point at this before PostInitialize dereferences it.
		/// </summary>
		protected virtual void InitializeEntity(bool addToManagers)
		{
			// First load the Static content (if there is any)
			LoadStaticContent(ContentManagerName);
			
			TextInstance = this;
			
			this.PostInitialize();
			if (addToManagers)
			{
				this.AddToManagers(null);
			}
			// End of InitializeEntity
		}

		/// <summary>
		/// Puts the text back on a layer and records that layer, but unlike AddToManagers it
		/// neither reassigns custom variables nor runs CustomInitialize, so values changed since
		/// the last add are kept.
		/// </summary>
		public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
FlatRedBall.Graphics.TextManager.AddToLayer(this as Text, layerToAddTo);
		}		
		/// <summary>
		/// Records the layer, adds the text to it, then AssignCustomVariables resets text, colors,
		/// position, sizing and alignment before CustomInitialize runs.
		/// </summary>
		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
		{
            LayerProvidedByContainer = layerToAddTo;
FlatRedBall.Graphics.TextManager.AddToLayer(this as Text, layerToAddTo);
			this.AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}

		/// <summary>
		/// Clears the pause flag each frame it is called, so a text paused earlier becomes
		/// clickable again once Activity resumes.
		/// </summary>
		public virtual void Activity()
		{
			this.mIsPaused = false;
			
			CustomActivity();
		}

		/// <summary>
		/// Takes the text out of the TextManager and, if the factory marked it as in use, returns
		/// it to the factory's unused pool before CustomDestroy runs.
		/// </summary>
		public virtual void Destroy()
		{
			FlatRedBall.Graphics.TextManager.RemoveText(this as Text);
			if (Used)
            {
                TextJupiterCrashFactory.MakeUnused(this, false);
            }
			CustomDestroy();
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
		/// ShapeManager's add-on-visible suppression is switched on while the defaults are set and
		/// then restored to the value saved first, so the global flag ends up unchanged.
		/// </summary>
		public virtual void PostInitialize ()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			TextInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Hello");
			TextInstance.Font = jupitercrash;
			TextInstance.NewLineDistance = 16.5F;
			// These values are later overwritten by AssignCustomVariables (Scale 22, Spacing 22,
			// NewLineDistance 33) whenever the text is added to managers.
			TextInstance.Scale = 11F;
			TextInstance.Spacing = 11F;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		
		// Generated AddToManagers
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}

		public virtual void RemoveFromManagers()
		{
			FlatRedBall.Graphics.TextManager.RemoveTextOneWay(this as Text);
		}

		/// <summary>
		/// Every property assigned here resets to the entity's defaults; the
		/// callOnContainedElements argument is not read.
		/// </summary>
		public virtual void AssignCustomVariables(bool callOnContainedElements)
		{
			TextInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Hello");
			TextInstance.Font = jupitercrash;
			TextInstance.NewLineDistance = 16.5F;
			TextInstance.Scale = 11F;
			TextInstance.Spacing = 11F;
			// These color channels are written as 255, while the color states use values between 0
			// and 1.
			TextInstanceRed = 255f;
			TextInstanceGreen = 255f;
			TextInstanceBlue = 255f;
			this.Visible = true;
			// With no parent the absolute coordinate is set; with a parent the offset from that
			// parent is set instead, so an attached text sits exactly at its parent's position.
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
			if (this.Parent == null)
			{
				this.Z = 0f;
			}
			else if (this.Parent as FlatRedBall.Camera != null)
			{
				this.RelativeZ = -40f;
			}
			else
			{
				this.RelativeZ = 0f;
			}
			this.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Hello");
			// These later assignments replace the 11, 11 and 16.5 written by the first lines of
			// this method, so the values that stand are 22, 22 and 33.
			this.Scale = 22f;
			this.Spacing = 22f;
			this.NewLineDistance = 33f;
			this.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Left;
			// An infinite MaxWidth gives the Wrap behavior no finite width to wrap at, so lines
			// are broken only where DisplayText already has line breaks.
			this.TextInstanceMaxWidth = float.PositiveInfinity;
			this.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.Wrap;
			this.TextInstanceVerticalAlignment = FlatRedBall.Graphics.VerticalAlignment.Bottom;

		}

		/// <summary>
		/// Brings position and other dependencies up to date first, so the values the TextManager
		/// stops updating automatically are current.
		/// </summary>
		public virtual void ConvertToManuallyUpdated()
		{
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.Graphics.TextManager.ConvertToManuallyUpdated(this as Text);
		}
		/// <summary>
		/// Throws ArgumentException for a null or empty name even though the name is then replaced
		/// by the global content manager's name.
		/// </summary>
		public static void LoadStaticContent(string contentManagerName)
		{
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
			contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			// Because the name is always the global one here, the font is loaded on the first call
			// only and later calls skip straight to CustomLoadStaticContent.
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				lock (mLockObject)
				{
					// ContentManagerName was just set to the global manager's name, so the second
					// test is false here and no unload method is registered by this path.
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
				        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("TextJupiterCrashStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				jupitercrash = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.BitmapFont>(@"content/entities/textjupitercrash/jupitercrash.fnt", ContentManagerName);
			}
			CustomLoadStaticContent(contentManagerName);
		}
		/// <summary>
		/// Has no body, so even a registered unload call would not clear the shared font field.
		/// </summary>
		public static void UnloadStaticContent()
		{
		}
		/// <summary>
		/// Same lookup as GetFile: an exact, case-sensitive match on "jupitercrash" returns the
		/// shared font, and any other name returns null.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "jupitercrash":
					return jupitercrash;
			}
			return null;
		}
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "jupitercrash":
					return jupitercrash;
			}
			return null;
		}
		/// <summary>
		/// Private instance version of the same lookup, returning the shared font for
		/// "jupitercrash" and null otherwise.
		/// </summary>
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "jupitercrash":
					return jupitercrash;
			}
			return null;
		}

        /// <summary>
        /// Plain static storage; nothing in this class reads it.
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
		/// Reading this never throws on an out-of-range stored number; for example, a stored 99 is
		/// not a defined member, so Unknown is returned.
		/// </summary>
		public VariableState CurrentState
		{
			get
			{
				
				if (Enum.IsDefined( typeof(VariableState), mCurrentState))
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
				// The value is stored before the switch reads CurrentState back, so the case
				// chosen is the one just assigned; Uninitialized and Unknown match no case and
				// leave every property as it was.
				mCurrentState = (int)value;
				switch(CurrentState)
				{
					case  VariableState.White:
							TextInstanceRed = 1f;
							TextInstanceGreen = 1f;
							TextInstanceBlue = 1f;
						break;
					case  VariableState.Red:
							TextInstanceRed = 1f;
							TextInstanceGreen = 0f;
							TextInstanceBlue = 0f;
						break;
					case  VariableState.DarkBlue:
							TextInstanceRed = 0.129f;
							TextInstanceGreen = 0.258f;
							TextInstanceBlue = 0.419f;
						break;
					case  VariableState.LightBlue:
							TextInstanceRed = 0.4823f;
							TextInstanceGreen = 0.7411f;
							TextInstanceBlue = 0.7411f;
						break;
					case  VariableState.Gray:
							TextInstanceRed = 0.2431f;
							TextInstanceGreen = 0.3294f;
							TextInstanceBlue = 0.4392f;
						break;
					case  VariableState.Gold:
							TextInstanceRed = 0.55f;
							TextInstanceGreen = 0.35f;
							TextInstanceBlue = 0f;
						break;
					case  VariableState.OliveGreen:
							TextInstanceRed = 0.529f;
							TextInstanceGreen = 0.557f;
							TextInstanceBlue = 0.29f;
						break;
					case  VariableState.PineGreen:
							TextInstanceRed = 0.3058824f;
							TextInstanceGreen = 0.3882353f;
							TextInstanceBlue = 0.2705882f;
						break;
					// TwoD and ThreeD differ by a factor of ten in every value (23.5 and 2.35 for
					// Scale and Spacing, 35 and 3.5 for NewLineDistance).
					case  VariableState.TwoD:
							Scale = 23.5f;
							Spacing = 23.5f;
							NewLineDistance = 35f;
						break;
					case  VariableState.ThreeD:
							Scale = 2.35f;
							Spacing = 2.35f;
							NewLineDistance = 3.5f;
						break;
				}
			}
		}

        /// <summary>
        /// InterpolateTo returns an Instruction which will interpolate the Entity to the StateToInterpolateTo
        /// over the secondsToTake.  This method works by generating the instruction once.  Once the Instruction
        /// has been generated the first time, it will not update dynamically.  Therefore if you create this Instruction
        /// once and store it, then change the entity's position, then reuse the instruction, it will *not* factor the 
        /// changed position in.  This is a stored instruction.
        ///
        /// Because the instruction generates itself once, it is up to you to make certain that the values in the 
        /// end state are still valid.  For example, if you interpolate to a position, stop the interpolation, move
        /// the object, then run the instruction, then the object will move to that stored position.
        ///
        /// This instruction does not animate the CurrentState property of the Entity until the interpolation finishes.
        /// Once the interpolation finishes, the CurrentState will be properly set to the stateToInterpolateTo.  While
        /// interpolation is happening, the CurrentState will remain the same.
        /// </summary>
        /// <param name="stateToInterpolateTo">The state to interpolate to.</param>
        /// <param name="secondsToTake">The amount of seconds the interpolation should take.</param>
        /// <returns>An Instruction which performs the interpolation over time.</returns>
		public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
		{
			// Each rate is the distance to the target divided by the duration, so it reaches the
			// target when the time runs out; from White to Red over 2 seconds, GreenRate is (0 -
			// 1) / 2 = -0.5 per second. NewLineDistance has no velocity here, so it changes only
			// when StopStateInterpolation sets the final state.
			switch(stateToInterpolateTo)
			{
				case  VariableState.White:
					TextInstance.RedRate = (1f - TextInstance.Red) / (float)secondsToTake;
					TextInstance.GreenRate = (1f - TextInstance.Green) / (float)secondsToTake;
					TextInstance.BlueRate = (1f - TextInstance.Blue) / (float)secondsToTake;
					break;
				case  VariableState.Red:
					TextInstance.RedRate = (1f - TextInstance.Red) / (float)secondsToTake;
					TextInstance.GreenRate = (0f - TextInstance.Green) / (float)secondsToTake;
					TextInstance.BlueRate = (0f - TextInstance.Blue) / (float)secondsToTake;
					break;
				case  VariableState.DarkBlue:
					TextInstance.RedRate = (0.129f - TextInstance.Red) / (float)secondsToTake;
					TextInstance.GreenRate = (0.258f - TextInstance.Green) / (float)secondsToTake;
					TextInstance.BlueRate = (0.419f - TextInstance.Blue) / (float)secondsToTake;
					break;
				case  VariableState.LightBlue:
					TextInstance.RedRate = (0.4823f - TextInstance.Red) / (float)secondsToTake;
					TextInstance.GreenRate = (0.7411f - TextInstance.Green) / (float)secondsToTake;
					TextInstance.BlueRate = (0.7411f - TextInstance.Blue) / (float)secondsToTake;
					break;
				case  VariableState.Gray:
					TextInstance.RedRate = (0.2431f - TextInstance.Red) / (float)secondsToTake;
					TextInstance.GreenRate = (0.3294f - TextInstance.Green) / (float)secondsToTake;
					TextInstance.BlueRate = (0.4392f - TextInstance.Blue) / (float)secondsToTake;
					break;
				case  VariableState.Gold:
					TextInstance.RedRate = (0.55f - TextInstance.Red) / (float)secondsToTake;
					TextInstance.GreenRate = (0.35f - TextInstance.Green) / (float)secondsToTake;
					TextInstance.BlueRate = (0f - TextInstance.Blue) / (float)secondsToTake;
					break;
				case  VariableState.OliveGreen:
					TextInstance.RedRate = (0.529f - TextInstance.Red) / (float)secondsToTake;
					TextInstance.GreenRate = (0.557f - TextInstance.Green) / (float)secondsToTake;
					TextInstance.BlueRate = (0.29f - TextInstance.Blue) / (float)secondsToTake;
					break;
				case  VariableState.PineGreen:
					TextInstance.RedRate = (0.3058824f - TextInstance.Red) / (float)secondsToTake;
					TextInstance.GreenRate = (0.3882353f - TextInstance.Green) / (float)secondsToTake;
					TextInstance.BlueRate = (0.2705882f - TextInstance.Blue) / (float)secondsToTake;
					break;
				case  VariableState.TwoD:
					TextInstance.ScaleVelocity = (23.5f - TextInstance.Scale) / (float)secondsToTake;
					TextInstance.SpacingVelocity = (23.5f - TextInstance.Spacing) / (float)secondsToTake;
					break;
				case  VariableState.ThreeD:
					TextInstance.ScaleVelocity = (2.35f - TextInstance.Scale) / (float)secondsToTake;
					TextInstance.SpacingVelocity = (2.35f - TextInstance.Spacing) / (float)secondsToTake;
					break;
			}
			// The instruction is added to this object's own Instructions and fires once at the
			// current time plus secondsToTake, calling StopStateInterpolation with the target
			// state. Until then CurrentState keeps its old value; for Uninitialized or Unknown no
			// rate is set, yet the instruction is still scheduled.
			var instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);

			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;

			this.Instructions.Add(instruction);
			
			return instruction;
		}
		/// <summary>
		/// Zeroes only the rates that the matching InterpolateToState case set, then assigns
		/// CurrentState, which writes the exact target values over any overshoot or shortfall from
		/// frame-by-frame rate integration.
		/// </summary>
		public void StopStateInterpolation (VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case  VariableState.White:
					TextInstance.RedRate = 0f;
					TextInstance.GreenRate = 0f;
					TextInstance.BlueRate = 0f;
					break;
				case  VariableState.Red:
					TextInstance.RedRate = 0f;
					TextInstance.GreenRate = 0f;
					TextInstance.BlueRate = 0f;
					break;
				case  VariableState.DarkBlue:
					TextInstance.RedRate = 0f;
					TextInstance.GreenRate = 0f;
					TextInstance.BlueRate = 0f;
					break;
				case  VariableState.LightBlue:
					TextInstance.RedRate = 0f;
					TextInstance.GreenRate = 0f;
					TextInstance.BlueRate = 0f;
					break;
				case  VariableState.Gray:
					TextInstance.RedRate = 0f;
					TextInstance.GreenRate = 0f;
					TextInstance.BlueRate = 0f;
					break;
				case  VariableState.Gold:
					TextInstance.RedRate = 0f;
					TextInstance.GreenRate = 0f;
					TextInstance.BlueRate = 0f;
					break;
				case  VariableState.OliveGreen:
					TextInstance.RedRate = 0f;
					TextInstance.GreenRate = 0f;
					TextInstance.BlueRate = 0f;
					break;
				case  VariableState.PineGreen:
					TextInstance.RedRate = 0f;
					TextInstance.GreenRate = 0f;
					TextInstance.BlueRate = 0f;
					break;
				case  VariableState.TwoD:
					TextInstance.ScaleVelocity = 0f;
					TextInstance.SpacingVelocity = 0f;
					break;
				case  VariableState.ThreeD:
					TextInstance.ScaleVelocity = 0f;
					TextInstance.SpacingVelocity = 0f;
					break;
			}
			this.CurrentState = stateToStop;
		}
		/// <summary>
		/// Blends the stored values of two states linearly, where 0 gives firstState and 1 gives
		/// secondState. Values outside 0 to 1 extrapolate, since nothing clamps interpolationValue.
		/// </summary>
		public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
		{
			// Every set flag starts true and nothing clears it, so all six properties are written;
			// a group neither state defines keeps its values of 0. Between Red and TwoD at 0.25,
			// red is 1 * 0.75 + 0 * 0.25 = 0.75 and Scale is 0 * 0.75 + 23.5 * 0.25 = 5.875;
			// between White and Red, Scale, Spacing and NewLineDistance become 0.
			bool setR = true;
			float RFirstValue= 0;
			float RSecondValue= 0;
			bool setG = true;
			float GFirstValue= 0;
			float GSecondValue= 0;
			bool setB = true;
			float BFirstValue= 0;
			float BSecondValue= 0;
			bool setScale = true;
			float ScaleFirstValue= 0;
			float ScaleSecondValue= 0;
			bool setSpacing = true;
			float SpacingFirstValue= 0;
			float SpacingSecondValue= 0;
			bool setNewLineDistance = true;
			float NewLineDistanceFirstValue= 0;
			float NewLineDistanceSecondValue= 0;
			switch(firstState)
			{
				case  VariableState.White:
					RFirstValue = 1f;
					GFirstValue = 1f;
					BFirstValue = 1f;
					break;
				case  VariableState.Red:
					RFirstValue = 1f;
					GFirstValue = 0f;
					BFirstValue = 0f;
					break;
				case  VariableState.DarkBlue:
					RFirstValue = 0.129f;
					GFirstValue = 0.258f;
					BFirstValue = 0.419f;
					break;
				case  VariableState.LightBlue:
					RFirstValue = 0.4823f;
					GFirstValue = 0.7411f;
					BFirstValue = 0.7411f;
					break;
				case  VariableState.Gray:
					RFirstValue = 0.2431f;
					GFirstValue = 0.3294f;
					BFirstValue = 0.4392f;
					break;
				case  VariableState.Gold:
					RFirstValue = 0.55f;
					GFirstValue = 0.35f;
					BFirstValue = 0f;
					break;
				case  VariableState.OliveGreen:
					RFirstValue = 0.529f;
					GFirstValue = 0.557f;
					BFirstValue = 0.29f;
					break;
				case  VariableState.PineGreen:
					RFirstValue = 0.3058824f;
					GFirstValue = 0.3882353f;
					BFirstValue = 0.2705882f;
					break;
				case  VariableState.TwoD:
					ScaleFirstValue = 23.5f;
					SpacingFirstValue = 23.5f;
					NewLineDistanceFirstValue = 35f;
					break;
				case  VariableState.ThreeD:
					ScaleFirstValue = 2.35f;
					SpacingFirstValue = 2.35f;
					NewLineDistanceFirstValue = 3.5f;
					break;
			}
			switch(secondState)
			{
				case  VariableState.White:
					RSecondValue = 1f;
					GSecondValue = 1f;
					BSecondValue = 1f;
					break;
				case  VariableState.Red:
					RSecondValue = 1f;
					GSecondValue = 0f;
					BSecondValue = 0f;
					break;
				case  VariableState.DarkBlue:
					RSecondValue = 0.129f;
					GSecondValue = 0.258f;
					BSecondValue = 0.419f;
					break;
				case  VariableState.LightBlue:
					RSecondValue = 0.4823f;
					GSecondValue = 0.7411f;
					BSecondValue = 0.7411f;
					break;
				case  VariableState.Gray:
					RSecondValue = 0.2431f;
					GSecondValue = 0.3294f;
					BSecondValue = 0.4392f;
					break;
				case  VariableState.Gold:
					RSecondValue = 0.55f;
					GSecondValue = 0.35f;
					BSecondValue = 0f;
					break;
				case  VariableState.OliveGreen:
					RSecondValue = 0.529f;
					GSecondValue = 0.557f;
					BSecondValue = 0.29f;
					break;
				case  VariableState.PineGreen:
					RSecondValue = 0.3058824f;
					GSecondValue = 0.3882353f;
					BSecondValue = 0.2705882f;
					break;
				case  VariableState.TwoD:
					ScaleSecondValue = 23.5f;
					SpacingSecondValue = 23.5f;
					NewLineDistanceSecondValue = 35f;
					break;
				case  VariableState.ThreeD:
					ScaleSecondValue = 2.35f;
					SpacingSecondValue = 2.35f;
					NewLineDistanceSecondValue = 3.5f;
					break;
			}
			if (setR)
			{
				TextInstanceRed = RFirstValue * (1 - interpolationValue) + RSecondValue * interpolationValue;
			}
			if (setG)
			{
				TextInstanceGreen = GFirstValue * (1 - interpolationValue) + GSecondValue * interpolationValue;
			}
			if (setB)
			{
				TextInstanceBlue = BFirstValue * (1 - interpolationValue) + BSecondValue * interpolationValue;
			}
			if (setScale)
			{
				Scale = ScaleFirstValue * (1 - interpolationValue) + ScaleSecondValue * interpolationValue;
			}
			if (setSpacing)
			{
				Spacing = SpacingFirstValue * (1 - interpolationValue) + SpacingSecondValue * interpolationValue;
			}
			if (setNewLineDistance)
			{
				NewLineDistance = NewLineDistanceFirstValue * (1 - interpolationValue) + NewLineDistanceSecondValue * interpolationValue;
			}
			// The stored state only switches to secondState once interpolationValue reaches 1. It
			// is written to the field directly, so the CurrentState setter does not reapply that
			// state's values over the blend just written.
			if (interpolationValue < 1)
			{
				this.mCurrentState = (int)firstState;
			}
			else
			{
				this.mCurrentState = (int)secondState;
			}
		}
		/// <summary>
		/// Sets the static content manager name to the global one; no state has content to preload,
		/// so every case is empty and contentManagerName is not read.
		/// </summary>
		public static void PreloadStateContent (VariableState state, string contentManagerName)
		{
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

			switch(state)
			{
				case  VariableState.White:
					break;
				case  VariableState.Red:
					break;
				case  VariableState.DarkBlue:
					break;
				case  VariableState.LightBlue:
					break;
				case  VariableState.Gray:
					break;
				case  VariableState.Gold:
					break;
				case  VariableState.OliveGreen:
					break;
				case  VariableState.PineGreen:
					break;
				case  VariableState.TwoD:
					break;
				case  VariableState.ThreeD:
					break;
			}
		}

		/// <summary>
		/// Tests run cheapest first and each returns false as soon as it fails: paused, not visible
		/// up the parent chain, containing layer hidden, cursor not on that layer. Only then is the
		/// 3D hit test made, and fully transparent text (Alpha 0) never counts as hit.
		/// </summary>
		public virtual bool HasCursorOver(FlatRedBall.Gui.Cursor cursor)
		{
			if (mIsPaused)
			{
				return false;
			}
			if (!this.AbsoluteVisible)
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
			if (TextInstance.Alpha != 0 && TextInstance.AbsoluteVisible && cursor.IsOn3D(TextInstance, LayerProvidedByContainer))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The &amp;&amp; short-circuits, so the hit test in HasCursorOver runs only on frames with
		/// a primary click.
		/// </summary>
		public virtual bool WasClickedThisFrame(FlatRedBall.Gui.Cursor cursor)
		{
			return cursor.PrimaryClick && HasCursorOver(cursor);
		}

		/// <summary>
		/// The base pause runs first, then the flag that makes HasCursorOver return false until
		/// Activity is next called.
		/// </summary>
		public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			this.mIsPaused = true;
		}

		public virtual void SetToIgnorePausing ()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
		}

		/// <summary>
		/// Leaves the recorded layer before joining the new one, so the text is not drawn on both;
		/// when no layer was recorded there is nothing to remove from.
		/// </summary>
		public virtual void MoveToLayer (Layer layerToMoveTo)
		{
		    if (LayerProvidedByContainer != null)
		    {
		        LayerProvidedByContainer.Remove(this);
		    }
		    FlatRedBall.Graphics.TextManager.AddToLayer(this, layerToMoveTo);
		    LayerProvidedByContainer = layerToMoveTo;
		}

		/// <summary>
		/// Like the other TextInstance properties below, this forwards to the base Text members of
		/// this same object, since TextInstance is this.
		/// </summary>
		public float TextInstanceRed
		{
			set { TextInstance.Red = value; }
			get { return TextInstance.Red; }
		}
		public float TextInstanceGreen
		{
			set { TextInstance.Green = value; }
			get { return TextInstance.Green; }
		}
		public float TextInstanceBlue
		{
			set { TextInstance.Blue = value; }
			get { return TextInstance.Blue; }
		}
		public string DisplayText
		{
			get
			{
				return TextInstance.DisplayText;
			}
			// BeforeDisplayTextSet and AfterDisplayTextSet fire around the assignment, including
			// when the new text equals the old.
			set
			{
				if (BeforeDisplayTextSet != null) 
				{
					BeforeDisplayTextSet(this, null);

				}
				TextInstance.DisplayText = value;
				if (AfterDisplayTextSet != null) 
				{
					AfterDisplayTextSet(this, null);

				}
			}
		}
		public float Scale
		{
			set { TextInstance.Scale = value; }
			get { return TextInstance.Scale; }
		}
		public float Spacing
		{
			set { TextInstance.Spacing = value; }
			get { return TextInstance.Spacing; }
		}
		public float NewLineDistance
		{
			set { TextInstance.NewLineDistance = value; }
			get { return TextInstance.NewLineDistance; }
		}
		public FlatRedBall.Graphics.HorizontalAlignment HorizontalAlignment
		{
			set { TextInstance.HorizontalAlignment = value; }
			get { return TextInstance.HorizontalAlignment; }
		}
		public float TextInstanceMaxWidth
		{
			set { TextInstance.MaxWidth = value; }
			get { return TextInstance.MaxWidth; }
		}
		public FlatRedBall.Graphics.MaxWidthBehavior TextInstanceMaxWidthBehavior
		{
			set { TextInstance.MaxWidthBehavior = value; }
			get { return TextInstance.MaxWidthBehavior; }
		}
		public FlatRedBall.Graphics.VerticalAlignment TextInstanceVerticalAlignment
		{
			set { TextInstance.VerticalAlignment = value; }
			get { return TextInstance.VerticalAlignment; }
		}
		public float TextInstanceAlpha
		{
			get	{ return TextInstance.Alpha; }
			set { TextInstance.Alpha = value; }
		}

	}
	/// <summary>
	/// SetVisible goes through each item's Visible setter, so every item's BeforeVisibleSet and
	/// AfterVisibleSet handlers run; an empty list does nothing.
	/// </summary>
	public static class TextJupiterCrashExtensionMethods
	{
	    public static void SetVisible(this PositionedObjectList<TextJupiterCrash> list, bool value)
		{
			for (int i = 0; i < list.Count; i++)
			{
				list[i].Visible = value;
			}
		}
	}
}
