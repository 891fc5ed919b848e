/*
 * Defines a positioned icon entity that shows one colored animation chain on a single sprite
 * cloned from a shared scene, and can scale that sprite between a near-zero size and a regular
 * size. LoadStaticContent loads the scene and the animation chain list once per content manager
 * name. InitializeEntity calls it before cloning the sprite, PostInitialize attaches the sprite
 * and assigns its chains, and AddToManagers registers object and sprite with the sprite manager
 * and resets position and scale. Two Tweeners, one per state enum, advance in Activity and feed a
 * 0-to-1 value into InterpolateBetween, then apply the target state when they end. Shrink and
 * GrowAndWiggle drive the size tween, and an extension method sets Visible on every icon in a
 * list.
 */
namespace NewBaron.Entities.GeneralGui
{
	public class ColorIcon : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
		#region Enums
		
		/// <summary>
		/// Selects the animation chain: CurrentState maps each color value to a chain name, and
		/// Uninitialized and Unknown set no chain.
		/// </summary>
		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			White = 2,
			Black = 3,
			Blue = 4,
			Green = 5,
			Red = 6
		}


		/// <summary>
		/// Maps to the sprite's texture scale: Invisible is .001 and Regular is 2.
		/// </summary>
		public enum SizeCategory
		{
			Uninitialized = 0,
			Unknown = 1,
			Invisible = 2,
			Regular = 3
		}
		#endregion

		

		#region Fields

		/// <summary>
		/// Stored as int so the getters can report Unknown for values the enums do not define.
		/// </summary>
		protected int mCurrentState;
		protected int mCurrentSizeCategoryState;
		/// <summary>
		/// Shared by all instances and set by LoadStaticContent; each instance clones its sprite
		/// from it.
		/// </summary>
		protected static FlatRedBall.Scene SceneFile;
		/// <summary>
		/// Shared chain list that PostInitialize and AssignCustomVariables assign to each
		/// instance's sprite.
		/// </summary>
		protected static FlatRedBall.Graphics.Animation.AnimationChainList ColorIconAnimationChain;
		
		/// <summary>
		/// Each instance clones its own sprite, so chain and scale changes stay per instance.
		/// </summary>
		private FlatRedBall.Sprite IconSprite;
		/// <summary>
		/// Kept so MoveToLayer knows which layer to remove the sprite from before adding it
		/// elsewhere.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
		#endregion

		#region Properties
		/// <summary>
		/// Seconds that GrowAndWiggle passes to the size tween.
		/// </summary>
		public float GrowAndWiggleTime
		{
			get
			{
				return .5f;
			}
		}
		

		/// <summary>
		/// Seconds that Shrink passes to the size tween.
		/// </summary>
		public float ShrinkTime
		{
			get
			{
				return .2f;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Runs at the end of AddToManagers, after AssignCustomVariables has reset position and
		/// scale.
		/// </summary>
		void CustomInitialize()
		{


		}



		/// <summary>
		/// Called by Activity each time it runs, after both tweeners have been updated.
		/// </summary>
		void CustomActivity()
		{


		}


		/// <summary>
		/// Called by Destroy after the object and sprite have been removed from the sprite manager.
		/// </summary>
		void CustomDestroy()
		{


		}

		/// <summary>
		/// Called on every LoadStaticContent call, including calls where the content was already
		/// loaded.
		/// </summary>
		static void CustomLoadStaticContent(string contentManagerName)
		{


		}

		/// <summary>
		/// Back easing In starts by moving slightly below 0, so the scale briefly grows a little
		/// past 2 before collapsing toward .001 over 0.2 s; the tweener's Ended handler then
		/// applies Invisible.
		/// </summary>
		internal void Shrink()
		{

			InterpolateToState(ColorIcon.SizeCategory.Regular, ColorIcon.SizeCategory.Invisible, ShrinkTime, FlatRedBall.Glue.StateInterpolation.InterpolationType.Back, FlatRedBall.Glue.StateInterpolation.Easing.In);


		}
		/// <summary>
		/// Snaps to Invisible first, then Elastic easing Out overshoots 1 and oscillates, so the
		/// scale rises past 2 and wobbles before settling on Regular after 0.5 s.
		/// </summary>
		internal void GrowAndWiggle()
		{

			InterpolateToState(ColorIcon.SizeCategory.Invisible, ColorIcon.SizeCategory.Regular, GrowAndWiggleTime, FlatRedBall.Glue.StateInterpolation.InterpolationType.Elastic, FlatRedBall.Glue.StateInterpolation.Easing.Out);


		}
		#endregion


		/// <summary>
		/// Static and shared; the constructor, LoadStaticContent and both PreloadStateContent
		/// overloads set it to the global content manager name.
		/// </summary>
		public static string ContentManagerName { get; set; }

		/// <summary>
		/// Takes the content manager name from the current screen and adds the icon to the managers
		/// immediately.
		/// </summary>
		public ColorIcon () 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{

		}

		public ColorIcon (string contentManagerName) 
			: this(contentManagerName, true)
		{

		}

		/// <summary>
		/// Backs Visible; a new icon starts visible.
		/// </summary>
		protected bool mVisible = true;
		/// <summary>
		/// The setter stores the value, then switches on the getter, so Uninitialized and Unknown
		/// leave the current chain name in place.
		/// </summary>
		public VariableState CurrentState
		{
			get
			{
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
				switch(CurrentState)
				{
					case  VariableState.White:
						IconSpriteCurrentChainName = "IconWhite";
						break;
					case  VariableState.Black:
						IconSpriteCurrentChainName = "IconBlack";
						break;
					case  VariableState.Blue:
						IconSpriteCurrentChainName = "IconBlue";
						break;
					case  VariableState.Green:
						IconSpriteCurrentChainName = "IconGreen";
						break;
					case  VariableState.Red:
						IconSpriteCurrentChainName = "IconRed";
						break;
				}
			}
		}
		/// <summary>
		/// Setting Regular applies scale 2 and Invisible applies .001; other values store the
		/// number but leave the scale unchanged.
		/// </summary>
		public SizeCategory CurrentSizeCategoryState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(SizeCategory), mCurrentSizeCategoryState) == false)
				{
				    return SizeCategory.Unknown;
				}
				else
				{
				    return (SizeCategory)mCurrentSizeCategoryState;
				}
			}
			set
			{
				mCurrentSizeCategoryState = (int)value;
				switch(CurrentSizeCategoryState)
				{
					case  SizeCategory.Invisible:
						IconSpriteTextureScale = .001f;
						break;
					case  SizeCategory.Regular:
						IconSpriteTextureScale = 2f;
						break;
				}
			}
		}


		/// <summary>
		/// Pass-through to the sprite, so it is usable only after InitializeEntity has created
		/// IconSprite.
		/// </summary>
		public Microsoft.Xna.Framework.Graphics.Texture2D IconSpriteTexture
		{
			get
			{
				return IconSprite.Texture;
			}
			set
			{
				IconSprite.Texture = value;
			}
		}


		public float IconSpriteTextureScale
		{
			get
			{
				return IconSprite.TextureScale;
			}
			set
			{
				IconSprite.TextureScale = value;
			}
		}

		/// <summary>
		/// Setting this switches which chain of the sprite's AnimationChains plays.
		/// </summary>
		public string IconSpriteCurrentChainName
		{
			get
			{
				return IconSprite.CurrentChainName;
			}
			set
			{
				IconSprite.CurrentChainName = value;
			}
		}

		public event System.EventHandler BeforeVisibleSet;
		public event System.EventHandler AfterVisibleSet;

		/// <summary>
		/// Raises BeforeVisibleSet and AfterVisibleSet around the store even when the value does
		/// not change; only mVisible is changed here.
		/// </summary>
		public virtual bool Visible
		{
			get
			{
				 return mVisible;
			}
			set
			{
				if ((BeforeVisibleSet != null))
				{
				    BeforeVisibleSet(this, null);
				}
				mVisible = value;
				
				if ((AfterVisibleSet != null))
				{
				    AfterVisibleSet(this, null);
				}
			}
		}
		public bool IgnoresParentVisibility { get; set; }
		/// <summary>
		/// Walks up through IVisible parents: true only if this is visible and there is no parent,
		/// the parent is ignored, the parent is not IVisible, or the parent is itself absolutely
		/// visible.
		/// </summary>
		public bool AbsoluteVisible
		{
			get
			{
				 return Visible && (((Parent == null) || IgnoresParentVisibility) || !(Parent is FlatRedBall.Graphics.IVisible) || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
			}
		}
		/// <summary>
		/// Returns null for a parent that is not IVisible, which ends any visibility walk at this
		/// object.
		/// </summary>
		FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
		{
			get
			{
				if (((Parent != null) && Parent is FlatRedBall.Graphics.IVisible))
				{
				    return Parent as FlatRedBall.Graphics.IVisible;
				}
				else
				{
				    return null;
				}
			}
		}


		/// <summary>
		/// The static ContentManagerName is set to the global content manager before
		/// initialization, and InitializeEntity loads content under that name.
		/// </summary>
		public ColorIcon (string contentManagerName, bool addToManagers)
		{
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			InitializeEntity(addToManagers);
		}

		/// <summary>
		/// Order matters: content must be loaded before the clone reads SceneFile, the tweeners
		/// must exist before Activity or InterpolateToState use them, and PostInitialize attaches
		/// the sprite before AddToManagers positions this object.
		/// </summary>
		protected virtual void InitializeEntity (bool addToManagers)
		{
			LoadStaticContent(ContentManagerName);
			// Cast to AttachableList so FindByName can look up the template sprite by name.
			IconSprite = ((FlatRedBall.Math.AttachableList<FlatRedBall.Sprite>)SceneFile.Sprites).FindByName("icongreyscale1").Clone();
			this.mVariableStateTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
			// Each Update hands the eased value to InterpolateBetween, which picks the chain for
			// the stored endpoints.
			this.mVariableStateTweener.PositionChanged = (value) =>
				{
					InterpolateBetween(mFromVariableStateTween, mToVariableStateTween, value);
				};
			// Goes through the property setter so the final chain is applied through its switch.
			this.mVariableStateTweener.Ended += () =>
				{
					CurrentState = mToVariableStateTween;
				};
			this.mSizeCategoryTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
			this.mSizeCategoryTweener.PositionChanged = (value) =>
				{
					InterpolateBetween(mFromSizeCategoryTween, mToSizeCategoryTween, value);
				};
			this.mSizeCategoryTweener.Ended += () =>
				{
					CurrentSizeCategoryState = mToSizeCategoryTween;
				};
			PostInitialize();
			// When false, the caller has to call AddToManagers before the icon is registered or
			// drawn.
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}

		/// <summary>
		/// Registers object and sprite again but skips AssignCustomVariables and CustomInitialize,
		/// so current position and scale are kept.
		/// </summary>
		public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;

			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(IconSprite, LayerProvidedByContainer);
		}

		/// <summary>
		/// Throws ArgumentException for a null or empty name; that check runs before the name is
		/// replaced with the global one. LoadedContentManagers makes the two loads happen once per
		/// name.
		/// </summary>
		public static void LoadStaticContent(string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);
				// The lock serializes access to the shared mRegisteredUnloads list.
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ColorIconStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
				// Both loads use ContentManagerName, which was set on the line before.
				SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/generalgui/coloricon/scenefile.scnx", ContentManagerName);
				ColorIconAnimationChain = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/generalgui/coloricon/coloriconanimationchain.achx", ContentManagerName);
			}
			CustomLoadStaticContent(contentManagerName);
		}

		/// <summary>
		/// Records the layer, registers object and sprite, resets position and scale through
		/// AddToManagersBottomUp, and only then runs CustomInitialize.
		/// </summary>
		public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			LayerProvidedByContainer = layerToAddTo;

			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(IconSprite, LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();
		}
		
		/// <summary>
		/// Tweens advance only when this runs; at 60 updates per second, a 0.2 s Shrink finishes in
		/// about 12 calls.
		/// </summary>
		public virtual void Activity ()
		{
			mVariableStateTweener.Update(FlatRedBall.TimeManager.SecondDifference);
			mSizeCategoryTweener.Update(FlatRedBall.TimeManager.SecondDifference);
			CustomActivity();
		}
		
		/// <summary>
		/// The null check lets Destroy run even if the sprite was never created.
		/// </summary>
		public virtual void Destroy ()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			if ((IconSprite != null))
			{
				FlatRedBall.SpriteManager.RemoveSprite(IconSprite);
			}
			
			CustomDestroy();
		}
		
		/// <summary>
		/// The ShapeManager flag is saved and restored so its global value is unchanged afterward.
		/// </summary>
		public virtual void PostInitialize ()
		{
			var wasSuppressed = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			// A sprite that is not yet parented keeps its scene-file offset:
			// CopyAbsoluteToRelative turns its position into the relative offset before it is
			// attached to this object.
			if ((IconSprite.Parent == null))
			{
				IconSprite.CopyAbsoluteToRelative();
				IconSprite.AttachTo(this, false);
			}
			IconSprite.AnimationChains = ColorIconAnimationChain;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = wasSuppressed;
		}
		
		public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}
		
		/// <summary>
		/// Stops automatic updating of this object and removes the sprite one way; ReAddToManagers
		/// can register both again.
		/// </summary>
		public virtual void RemoveFromManagers ()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			if ((IconSprite != null))
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(IconSprite);
			}
		}
		
		/// <summary>
		/// Resets to the origin, or to zero offset when attached. Under a Camera, RelativeZ is -40,
		/// so the icon sits 40 units along negative Z from the camera.
		/// </summary>
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			IconSprite.AnimationChains = ColorIconAnimationChain;
			if ((Parent == null))
			{
				this.X = 0f;
			}
			else
			{
				this.RelativeX = 0f;
			}
			if ((Parent == null))
			{
				this.Y = 0f;
			}
			else
			{
				this.RelativeY = 0f;
			}
			if ((Parent == null))
			{
				this.Z = 0f;
			}
			else if ((Parent is FlatRedBall.Camera))
			{
				this.RelativeZ = -40f;
			}
			else
			{
				this.RelativeZ = 0f;
			}
			// Same scale as Regular, but mCurrentSizeCategoryState is not changed.
			IconSpriteTextureScale = 2f;
		}
		
		/// <summary>
		/// Dependencies are updated first so the absolute positions of this object and its sprite
		/// are current when automatic updating stops.
		/// </summary>
		public virtual void ConvertToManuallyUpdated ()
		{
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(IconSprite);
		}
		
		public static void UnloadStaticContent ()
		{
		}
		
		private static object mLockObject = new object();
		private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
		private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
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
		private static VariableState mLoadingState = VariableState.Uninitialized;
		/// <summary>
		/// Starts no tween: it schedules an instruction that calls StopStateInterpolation at
		/// CurrentTime plus secondsToTake, which then sets CurrentState. The returned instruction
		/// lets callers find or remove it.
		/// </summary>
		public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
		{
			var instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		
		
		
		public void StopStateInterpolation (VariableState stateToStop)
		{
			switch(stateToStop)
			{
				case  VariableState.White:
					break;
				case  VariableState.Black:
					break;
				case  VariableState.Blue:
					break;
				case  VariableState.Green:
					break;
				case  VariableState.Red:
					break;
			}
			CurrentState = stateToStop;
		}
		
		/// <summary>
		/// Chains switch in one step rather than blending: the first state's chain holds below 1
		/// and the second state's from 1 on. For Green to Red, 0.6 shows IconGreen and 1.0 shows
		/// IconRed. An easing that overshoots 1 switches early and back again. mCurrentState is
		/// written directly so the setter's switch is not run again.
		/// </summary>
		public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
		{
			switch(firstState)
			{
				case  VariableState.White:
					if (interpolationValue < 1)
					{
						IconSpriteCurrentChainName = "IconWhite";
					}
					break;
				case  VariableState.Black:
					if (interpolationValue < 1)
					{
						IconSpriteCurrentChainName = "IconBlack";
					}
					break;
				case  VariableState.Blue:
					if (interpolationValue < 1)
					{
						IconSpriteCurrentChainName = "IconBlue";
					}
					break;
				case  VariableState.Green:
					if (interpolationValue < 1)
					{
						IconSpriteCurrentChainName = "IconGreen";
					}
					break;
				case  VariableState.Red:
					if (interpolationValue < 1)
					{
						IconSpriteCurrentChainName = "IconRed";
					}
					break;
			}
			switch(secondState)
			{
				case  VariableState.White:
					if (interpolationValue >= 1)
					{
						IconSpriteCurrentChainName = "IconWhite";
					}
					break;
				case  VariableState.Black:
					if (interpolationValue >= 1)
					{
						IconSpriteCurrentChainName = "IconBlack";
					}
					break;
				case  VariableState.Blue:
					if (interpolationValue >= 1)
					{
						IconSpriteCurrentChainName = "IconBlue";
					}
					break;
				case  VariableState.Green:
					if (interpolationValue >= 1)
					{
						IconSpriteCurrentChainName = "IconGreen";
					}
					break;
				case  VariableState.Red:
					if (interpolationValue >= 1)
					{
						IconSpriteCurrentChainName = "IconRed";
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
		
		/// <summary>
		/// Like the VariableState overload, this schedules one instruction instead of tweening.
		/// </summary>
		public FlatRedBall.Instructions.Instruction InterpolateToState (SizeCategory stateToInterpolateTo, double secondsToTake)
		{
			var instruction = new FlatRedBall.Instructions.DelegateInstruction<SizeCategory>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		
		
		
		public void StopStateInterpolation (SizeCategory stateToStop)
		{
			switch(stateToStop)
			{
				case  SizeCategory.Invisible:
					break;
				case  SizeCategory.Regular:
					break;
			}
			CurrentSizeCategoryState = stateToStop;
		}
		
		/// <summary>
		/// Blends the two scales linearly. Invisible to Regular at 0.5 gives .001*0.5 + 2*0.5 =
		/// 1.0005. Values outside 0 to 1 extrapolate: 1.2 gives about 2.3998. Uninitialized and
		/// Unknown count as scale 0.
		/// </summary>
		public void InterpolateBetween (SizeCategory firstState, SizeCategory secondState, float interpolationValue)
		{
			var interpolateNumericValues = true;
			float firstStateIconSpriteTextureScale=0;
			float secondStateIconSpriteTextureScale=0;
			switch(firstState)
			{
				case  SizeCategory.Invisible:
					firstStateIconSpriteTextureScale = .001f;
					break;
				case  SizeCategory.Regular:
					firstStateIconSpriteTextureScale = 2f;
					break;
			}
			switch(secondState)
			{
				case  SizeCategory.Invisible:
					secondStateIconSpriteTextureScale = .001f;
					break;
				case  SizeCategory.Regular:
					secondStateIconSpriteTextureScale = 2f;
					break;
			}
			if (interpolateNumericValues)
			{
			    IconSpriteTextureScale = ((firstStateIconSpriteTextureScale * (1-interpolationValue)) + (secondStateIconSpriteTextureScale * interpolationValue));
			}
			// The stored size state flips to the second state only once the value reaches 1.
			if (interpolationValue < 1)
			{
				mCurrentSizeCategoryState = (int)firstState;
			}
			else
			{
				mCurrentSizeCategoryState = (int)secondState;
			}
		}
		
		public static void PreloadStateContent (VariableState state, string contentManagerName)
		{
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				case  VariableState.White:
					break;
				case  VariableState.Black:
					break;
				case  VariableState.Blue:
					break;
				case  VariableState.Green:
					break;
				case  VariableState.Red:
					break;
			}
		}
		
		public static void PreloadStateContent (SizeCategory state, string contentManagerName)
		{
			ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
			switch(state)
			{
				case  SizeCategory.Invisible:
					break;
				case  SizeCategory.Regular:
					break;
			}
		}
		
		/// <summary>
		/// Returns null for any name other than the two static files.
		/// </summary>
		[System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "ColorIconAnimationChain":
					return ColorIconAnimationChain;
			}
			return null;
		}
		/// <summary>
		/// Returns null for any name other than the two static files.
		/// </summary>
		public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "ColorIconAnimationChain":
					return ColorIconAnimationChain;
			}
			return null;
		}
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
				case  "ColorIconAnimationChain":
					return ColorIconAnimationChain;
			}
			return null;
		}
		/// <summary>
		/// Set to true by Pause.
		/// </summary>
		protected bool mIsPaused;
		
		public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
		{
			base.Pause(instructions);
			mIsPaused = true;
		}
		/// <summary>
		/// Both the entity and its sprite are excluded, so instructions on either keep running
		/// while the game is paused.
		/// </summary>
		public virtual void SetToIgnorePausing ()
		{
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
			FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this.IconSprite);
		}
		
		
		#region State Interpolation
		
		/// <summary>
		/// A duration of zero or less applies toState at once without the tweener. Otherwise it
		/// snaps to fromState, stores the endpoints the tweener callbacks read, and runs the
		/// tweener from 0 to 1.
		/// </summary>
		public void InterpolateToState (VariableState fromState, VariableState toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
		{
		    if (secondsToTake <= 0)
		    {
		        CurrentState = toState;
		    }
		    else
		    {
		        CurrentState = fromState;
		        mFromVariableStateTween = fromState;
		        mToVariableStateTween = toState;
		        mVariableStateTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
		        
		    }
		}
		/// <summary>
		/// The callbacks set up in InitializeEntity read these endpoints, so a new call changes the
		/// target of a tween already running.
		/// </summary>
		private FlatRedBall.Glue.StateInterpolation.Tweener mVariableStateTweener;
		private VariableState mFromVariableStateTween;
		private VariableState mToVariableStateTween;
		
		/// <summary>
		/// Same flow as the VariableState overload, but for texture scale, which does blend
		/// smoothly through InterpolateBetween.
		/// </summary>
		public void InterpolateToState (SizeCategory fromState, SizeCategory toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
		{
		    if (secondsToTake <= 0)
		    {
		        CurrentSizeCategoryState = toState;
		    }
		    else
		    {
		        CurrentSizeCategoryState = fromState;
		        mFromSizeCategoryTween = fromState;
		        mToSizeCategoryTween = toState;
		        mSizeCategoryTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
		        
		    }
		}
		private FlatRedBall.Glue.StateInterpolation.Tweener mSizeCategoryTweener;
		private SizeCategory mFromSizeCategoryTween;
		private SizeCategory mToSizeCategoryTween;
		#endregion

		/// <summary>
		/// The sprite is added to the new layer after leaving the recorded one, and the new layer
		/// is recorded for the next move.
		/// </summary>
		public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
		{
			if ((LayerProvidedByContainer != null))
			{
				LayerProvidedByContainer.Remove(IconSprite);
			}
			FlatRedBall.SpriteManager.AddToLayer(IconSprite, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		}

	}

	/// <summary>
	/// Extension methods for lists of color icons.
	/// </summary>
	public static class ColorIconExtensionMethods
	{
	/// <summary>
	/// Goes through the list by index; each icon raises its own Before and After visibility events.
	/// </summary>
	public static void SetVisible (this FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GeneralGui.ColorIcon> list, bool value)
		{
			for (var i = 0; i < list.Count; i++)
			{
				 list[i].Visible = value;
			}
		}
	}

}
