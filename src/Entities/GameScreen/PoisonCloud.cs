/*
 * Runs a pooled area-damage cloud: a scaled cloud sprite plus a row of flame sprites that are
 * animated by hand, damaging creeps near the cloud's X every frame. Construction loads the shared
 * animation chains, builds the sprites, wires a tweener that drives alpha, and by default adds the
 * entity to the managers, which also runs CustomInitialize. Activity advances the tweener first,
 * then deals damage and animates flames only once FadeIn's delayed call has enabled damage and
 * GameScreen is set. BeginDamageTimerAfter and FadeOutandDestroy schedule the fade-out and
 * Destroy, which removes the sprites and hands the instance back to PoisonCloudFactory.
 */
using FlatRedBall;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Instructions;
using NewBaron.Screens;

namespace NewBaron.Entities.GameScreen
{
	public class PoisonCloud : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Performance.IPoolable, FlatRedBall.Graphics.IVisible
	{
		/// <summary>
		/// Damage gate: cleared by FadeIn while the cloud fades in and by FadeOut, and set again
		/// only by the delayed call that FadeIn schedules.
		/// </summary>
		private bool mCanDealDamage;
		
		private float mRadius;
		private float mBaseDamageToDeal;
		private float mBonusDamageToDeal;
		public float FlameY;
		public float Duration;
		/// <summary>
		/// Buffer that is refilled each frame with creeps in range; it is created in
		/// CustomInitialize, so AddToManagers must have run before Activity uses it.
		/// </summary>
		private FlatRedBall.Math.PositionedObjectList<CreepBase> mListToDamage;
		public NewBaron.DataTypes.EnemyInfoTypes.CreepColor BonusDamageColor1;
		public NewBaron.DataTypes.EnemyInfoTypes.CreepColor BonusDamageColor2;
		/// <summary>
		/// Candidate creeps handed to GameScreen's range filter; the caller must assign it.
		/// </summary>
		public FlatRedBall.Math.PositionedObjectList<CreepBase> ListToCheck;
		public float Radius
		{
			get { return mRadius; }
			// Scales the cloud with the radius, for example 10 gives ScaleX 10 and ScaleY 6.3.
			// When ShowFlames is set, each assignment appends FlameCount new flame sprites to
			// FlameList and then re-scatters and re-times every flame in the list.
			set
			{
				mRadius = value; 
				SpriteInstanceScaleX = value;
				SpriteInstanceScaleY = value * 0.63f;
				if (ShowFlames)
				{
					CreateAndPositionFlames();
					PositionAccordingToRadius();
					RandomizeAnimation();
				}
			}	
		}
		
		public float BaseDamageToDeal
		{
			get { return mBaseDamageToDeal; }
			set { mBaseDamageToDeal = value;}
		}
		
		public float BonusDamageToDeal
		{
			get { return mBonusDamageToDeal; }
			set { mBonusDamageToDeal = value;}
		}
		public NewBaron.Screens.IGameScreen GameScreen;
		
		/// <summary>
		/// Runs at the end of every AddToManagers call, so each call gives the cloud a fresh damage
		/// buffer.
		/// </summary>
		private void CustomInitialize()
		{
			mListToDamage = new FlatRedBall.Math.PositionedObjectList<CreepBase>();
			
		}

		private void CustomActivity()
		{
			
			// Both conditions are needed because CheckCollisions dereferences GameScreen; flames
			// are frozen until damage is enabled.
			if (mCanDealDamage && GameScreen != null)
			{
				CheckCollisions();
				AnimateFlames();
			}
			
		}

		private void CustomDestroy()
		{
			mListToDamage.Clear();
			
			
		}

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

		
		/// <summary>
		/// Flames are converted to manually updated sprites, so they only advance here; flames that
		/// are not visible keep their current frame.
		/// </summary>
		private void AnimateFlames()
		{
			if (ShowFlames)
			{
				for (int i = 0; i < FlameList.Count; i++)
				{
					if (FlameList[i].Visible)
					{
						FlameList[i].AnimateSelf(TimeManager.CurrentTime);
						SpriteManager.ManualUpdate(FlameList[i]);
					}
				}
			}
		}

		/// <summary>
		/// The buffer is cleared first so creeps from the previous frame are not hit again. Only X
		/// and Radius are passed to the filter. Damage is scaled by frame time, so the values are
		/// per second: BaseDamageToDeal 30 over a 0.016 s frame deals 0.48.
		/// </summary>
		private void CheckCollisions()
		{
			mListToDamage.Clear();
			GameScreen.FillWithEnemiesInRangeOfPosition(X, Radius, ListToCheck, mListToDamage);
			foreach (CreepBase creep in mListToDamage)
			{
				if (DealBonusDamage(creep))
				{
					creep.TakeDamage(BonusDamageToDeal * TimeManager.SecondDifference, null);
				}
				else
				{
					creep.TakeDamage(BaseDamageToDeal * TimeManager.SecondDifference, null);
				}
			}
		}

		/// <summary>
		/// Compares the creep's color string with the enum names; a match on either color makes the
		/// bonus damage replace the base damage for that creep, not add to it.
		/// </summary>
		private bool DealBonusDamage(CreepBase creep)
		{
			return creep.EnemyInfo.Color == BonusDamageColor1.ToString() ||
			creep.EnemyInfo.Color == BonusDamageColor2.ToString();
		}

		/// <summary>
		/// Each flame uses the static BlueFireAnimation, so LoadStaticContent must already have
		/// run. Flames go on the container's layer and are switched to manual updates, which leaves
		/// AnimateFlames as the only thing driving them.
		/// </summary>
		private void CreateAndPositionFlames()
		{
			for (int i = 0; i < FlameCount; i++)
			{
				var flame = new global::FlatRedBall.Sprite();
				flame.AnimationChains = BlueFireAnimation;
				flame.CurrentChainIndex = 0;
				flame.Animate = true;
				flame.UseAnimationRelativePosition = false;
				flame.PixelSize = .0625f;
				flame.AttachTo(this, false);
				SpriteManager.AddToLayer(flame, LayerProvidedByContainer);
				SpriteManager.ConvertToManuallyUpdated(flame);
				FlameList.Add(flame);
			}

		}

		private void RandomizeSprites()
		{
			PositionAccordingToRadius();
			RandomizeAnimation();
		}

		/// <summary>
		/// Splits the 2·Radius span into FlameCount equal slots and puts one flame at a random X
		/// inside each slot, with Y within ±0.5 of the cloud. For example, Radius 3, FlameCount 6
		/// and X 0 give 1-unit slots, with flame 0 in [-3,-2) and flame 1 in [-2,-1). The loop runs
		/// over FlameList.Count, so flames beyond FlameCount land past the right edge.
		/// </summary>
		private void PositionAccordingToRadius()
		{
			float leftMostX = -Radius + X;
			float sizeOfParticleArea = Radius + Radius;
			float sizeOfIndividual = sizeOfParticleArea / FlameCount;
			for (int i = 0; i < FlameList.Count; i++)
			{
				float randomX =(float) (FlatRedBallServices.Random.NextDouble() * sizeOfIndividual);
				float randomY = (float)FlatRedBallServices.Random.NextDouble() - .5f;
				FlameList[i].X = leftMostX + randomX;
				FlameList[i].Y = Y + randomY;
				leftMostX += sizeOfIndividual;
			}

		}

		/// <summary>
		/// Starts each flame at a random point in the first flame's chain length so their frames
		/// differ. The method reads FlameList[0], so it throws if the list is empty, for example
		/// when FlameCount is 0.
		/// </summary>
		private void RandomizeAnimation()
		{
			float totalLength = FlameList[0].CurrentChain.TotalLength;
			for (int i = 0; i < FlameList.Count; i++)
			{
				FlameList[i].TimeIntoAnimation = FlatRedBallServices.Random.NextDouble() * totalLength;

			}

		}
		public bool ShowFlames = true;
		public int FlameCount = 6;
		public bool ShowCloud = true;

		/// <summary>
		/// Forces alpha to 0 first, so with ShowCloud false the cloud stays transparent while still
		/// dealing damage. The return value is the number of seconds until damage turns on:
		/// FadeTime, or 0.
		/// </summary>
		public float FadeIn()
		{
			var timeForMethodCompletion = 0f;
			CurrentVisibilityState = NewBaron.Entities.GameScreen.PoisonCloud.Visibility.Invisible;
			if (ShowCloud)
			{
				mCanDealDamage = false;
				InterpolateToState(Visibility.Invisible, Visibility.Visible, FadeTime, InterpolationType.Linear, Easing.Out);
				timeForMethodCompletion = FadeTime;
			}
			this.Call(() =>
			{
				mCanDealDamage = true;
			}).After(timeForMethodCompletion);
			return timeForMethodCompletion;
		}

		/// <summary>
		/// Damage stops at once, before the fade begins; the return value is the fade length, which
		/// FadeOutandDestroy waits for.
		/// </summary>
		public float FadeOut()
		{
			var timeForEffectCompleteion = 0f;
			mCanDealDamage = false;
			if (ShowCloud)
			{

				InterpolateToState(Visibility.Visible, Visibility.Invisible, FadeTime, InterpolationType.Linear, Easing.Out);
				timeForEffectCompleteion = FadeTime;
			}
			return timeForEffectCompleteion;
		}
		public float FadeTime = .2f;

		/// <summary>
		/// Nested calls read Duration when the outer call fires, not when it is scheduled. For
		/// example, delay 1, Duration 4 and FadeTime 0.2 start the fade at 5 s and destroy the
		/// cloud at 5.2 s.
		/// </summary>
		public void BeginDamageTimerAfter(float timerDelay)
		{
			this.Call(() =>
			{
				this.Call(() =>
				{

					FadeOutandDestroy();
				}).After(Duration);

			}).After(timerDelay);
		}
		
		/// <summary>
		/// Destroy is deferred by the fade length, which is 0 when ShowCloud is false.
		/// </summary>
		public void FadeOutandDestroy()
		{
			var fadeTime = FadeOut();
			this.Call(() =>
			{
				Destroy();
			}).After(fadeTime);
		}
		
		// Generated Enums
		public enum Visibility
		{
			Uninitialized, 
			Unknown, 
			Visible, 
			Invisible
		}
		
		/// <summary>
		/// The getter maps any stored int outside the enum to Unknown; the setter changes alpha
		/// only for Visible and Invisible.
		/// </summary>
		public Visibility CurrentVisibilityState
		{
			get
			{
				if (System.Enum.IsDefined(typeof(Visibility), mCurrentVisibilityState))
				{

					return (Visibility)mCurrentVisibilityState;

				} 
				else
				{
					return Visibility.Unknown;
				}
			}

			set
			{
				mCurrentVisibilityState = (int)value;
				switch(CurrentVisibilityState)
				{
					case  Visibility.Visible:
						{
							SpriteInstanceAlpha = 1f;
							break;
						}
					case  Visibility.Invisible:
						{
							SpriteInstanceAlpha = 0f;
							break;
						}
				}

			}
		}
		// Generated Properties
		
		public float SpriteInstanceAlpha
		{
			get
			{
				return SpriteInstance.Alpha;
			}
			set
			{
				SpriteInstance.Alpha = value;
			}
		}
		
		public float SpriteInstanceScaleX
		{
			get
			{
				return SpriteInstance.ScaleX;
			}
			set
			{
				SpriteInstance.ScaleX = value;
			}
		}
		
		public float SpriteInstanceScaleY
		{
			get
			{
				return SpriteInstance.ScaleY;
			}
			set
			{
				SpriteInstance.ScaleY = value;
			}
		}
		// Generated Fields
		
		protected int mCurrentVisibilityState;
		
		protected bool mVisible = true;
		
		protected static FlatRedBall.Graphics.Animation.AnimationChainList StinkCloudAnims;
		
		protected static FlatRedBall.Graphics.Animation.AnimationChainList BlueFireAnimation;
		
		public static string ContentManagerName
		{
			get;
			set;
		}
		
		private FlatRedBall.Sprite SpriteInstance;
		
		private FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite> FlameList;
		
		public int Index { get; set; }
		public bool Used { get; set; }
		public event System.EventHandler BeforeVisibleSet;
		
		public event System.EventHandler AfterVisibleSet;
		public virtual bool Visible
		{
			get{ return mVisible;}
			set
			{
				if (BeforeVisibleSet != null)
					BeforeVisibleSet(this, null);
				mVisible = value;
				if (AfterVisibleSet != null)
					AfterVisibleSet(this, null);
			}
		}
		
				public bool IgnoresParentVisibility { get; set; }
		
		public bool AbsoluteVisible
		{
			get
			{
				return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is FlatRedBall.Graphics.IVisible) || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
			}
		}
		
		FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
		{
			get
			{
				if (Parent != null && Parent is FlatRedBall.Graphics.IVisible)
				{
					return Parent as FlatRedBall.Graphics.IVisible;
				}
				return null;
			}
		}
		
		
		
		
		
		
		
		private FlatRedBall.Glue.StateInterpolation.Tweener mVisibilityTweener;
		
		private Visibility mFromVisibilityTween;
		
		private Visibility mToVisibilityTween;
		
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;

		// This is made global so that static lazy-loaded content can access it.
		private static object mLockObject = new object();
		/// <summary>
		/// Content manager names whose unload callback is registered; both this list and
		/// LoadedContentManagers are trimmed from index 0 by UnloadStaticContent.
		/// </summary>
		private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
		
		private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();

	    protected bool mIsPaused;
		
		// Constructors
		public PoisonCloud() 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
		}
		public PoisonCloud(string contentManagerName) 
			: this(contentManagerName, true)
		{
		}
		public PoisonCloud(string contentManagerName, bool addToManagers)
		{
			ContentManagerName = contentManagerName;
			InitializeEntity(addToManagers);
		}
		/// <summary>
		/// Static content is loaded before the sprite is set up because PostInitialize assigns
		/// StinkCloudAnims. The tweener's PositionChanged blends alpha between the two stored
		/// states, and Ended snaps the state to the target.
		/// </summary>
		protected virtual void InitializeEntity(bool addToManagers)
		{
            
            LoadStaticContent(ContentManagerName);
			SpriteInstance = new FlatRedBall.Sprite();
			SpriteInstance.Name = "SpriteInstance";
			
			
			FlameList = new FlatRedBall.Math.PositionedObjectList<FlatRedBall.Sprite>();
			FlameList.Name = "FlameList";
			
			
			
			
			
			mVisibilityTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
			mVisibilityTweener.PositionChanged = (float value) =>
			{
				InterpolateBetween(mFromVisibilityTween, mToVisibilityTween, value);
			};
			
			mVisibilityTweener.Ended += () =>
			{
				CurrentVisibilityState = mToVisibilityTween;
			};
			PostInitialize();
			if (addToManagers)
			{
				AddToManagers(null);
			}
		}
		/// <summary>
		/// Re-registers only the entity and the cloud sprite; it skips AddToManagersBottomUp and
		/// CustomInitialize, so defaults and the damage buffer stay as they were.
		/// </summary>
		public virtual  void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
{
LayerProvidedByContainer = layerToAddTo;
FlatRedBall.SpriteManager.AddPositionedObject(this);
FlatRedBall.SpriteManager.AddToLayer(SpriteInstance, LayerProvidedByContainer);
}

		/// <summary>
		/// AssignCustomVariables resets FadeTime, FlameCount, ShowFlames, ShowCloud and scale to
		/// their defaults, so values set before this call are overwritten. Values set after
		/// construction survive when the constructor adds to managers itself.
		/// </summary>
		public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)

		{
			LayerProvidedByContainer = layerToAddTo;
			FlatRedBall.SpriteManager.AddPositionedObject(this);
			FlatRedBall.SpriteManager.AddToLayer(SpriteInstance, LayerProvidedByContainer);
			AddToManagersBottomUp(layerToAddTo);
			CustomInitialize();

		}


		/// <summary>
		/// The tweener is advanced before CustomActivity so this frame's alpha and state are
		/// current when damage is checked.
		/// </summary>
		public virtual void Activity()
		{
			
			mVisibilityTweener.Update(TimeManager.SecondDifference);
			
			CustomActivity();

		}
		
		/// <summary>
		/// FlameList is made one-way so the removals below do not also take sprites out of the list
		/// while the loop indexes it from the end; two-way is restored afterwards, and the flames
		/// remain in FlameList.
		/// </summary>
		public virtual void Destroy()
		{
			FlatRedBall.SpriteManager.RemovePositionedObject(this);
			
            if (Used)
            {
                Factories.PoisonCloudFactory.MakeUnused(this, false);
            }
			
			FlameList.MakeOneWay();
			if (SpriteInstance != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(SpriteInstance);
			}
			for (int i = FlameList.Count - 1; i > -1; i--)
			{
				FlatRedBall.SpriteManager.RemoveSprite(FlameList[i]);
			}
			FlameList.MakeTwoWay();
			CustomDestroy();
		}
		/// <summary>
		/// Suppresses shape auto-adding while the sprite is configured and restores the previous
		/// flag. The sprite is attached only if it has no parent yet.
		/// </summary>
		public virtual void PostInitialize ()
		{
			bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
			if (SpriteInstance.Parent == null)
			{
				SpriteInstance.CopyAbsoluteToRelative();
				SpriteInstance.AttachTo(this, false);
			}
			SpriteInstance.AnimationChains = StinkCloudAnims;
			SpriteInstance.Height = 20f;
			SpriteInstance.TextureScale = 0f;
			SpriteInstance.Width = 50f;
			SpriteInstance.CurrentChainName = "Idle";
			FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
		}
		public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
		{
			AssignCustomVariables(false);
		}
		/// <summary>
		/// The entity stays in memory but is switched to manual updates, and its sprites are taken
		/// off the managers.
		/// </summary>
		public virtual void RemoveFromManagers ()
		{
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			if (SpriteInstance != null)
			{
				FlatRedBall.SpriteManager.RemoveSpriteOneWay(SpriteInstance);
			}
			for (int i = FlameList.Count - 1; i > -1; i--)
			{
				FlatRedBall.SpriteManager.RemoveSprite(FlameList[i]);
			}
		}
		/// <summary>
		/// Sprite scale goes back to 1 while mRadius keeps its value; callOnContainedElements is
		/// not read.
		/// </summary>
		public virtual void AssignCustomVariables (bool callOnContainedElements)
		{
			SpriteInstance.AnimationChains = StinkCloudAnims;
			SpriteInstance.Height = 20f;
			SpriteInstance.TextureScale = 0f;
			SpriteInstance.Width = 50f;
			SpriteInstance.CurrentChainName = "Idle";
			SpriteInstanceAlpha = 1f;
			FadeTime = 0.2f;
			SpriteInstanceScaleX = 1f;
			SpriteInstanceScaleY = 1f;
			ShowFlames = true;
			FlameCount = 6;
			ShowCloud = true;
		}
		
		public virtual void ConvertToManuallyUpdated ()
		{
			this.ForceUpdateDependenciesDeep();
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
			FlatRedBall.SpriteManager.ConvertToManuallyUpdated(SpriteInstance);
			for (int i = 0; i < FlameList.Count; i++)
			{
				FlatRedBall.SpriteManager.ConvertToManuallyUpdated(FlameList[i]);
			}
		}
		/// <summary>
		/// Null or empty names throw. Loading and registering happen once per content manager name.
		/// The unload callback is never registered for the global content manager, and
		/// mRegisteredUnloads stops a manager from getting it twice.
		/// </summary>
		public static void LoadStaticContent (string contentManagerName)
		{
			if (string.IsNullOrEmpty(contentManagerName))
			{
				throw new System.ArgumentException("contentManagerName cannot be empty or null");
			}
			ContentManagerName = contentManagerName;
			bool registerUnload = false;
			if (!LoadedContentManagers.Contains(contentManagerName))
			{
				LoadedContentManagers.Add(contentManagerName);

                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PoisonCloudStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
				if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/stinkplant/stinkcloudanims.achx", ContentManagerName))
				{
					registerUnload = true;
				}
				StinkCloudAnims = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/stinkplant/stinkcloudanims.achx", ContentManagerName);
				if (!FlatRedBallServices.IsLoaded<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/poisoncloud/bluefireanimation.achx", ContentManagerName))
				{
					registerUnload = true;
				}
				BlueFireAnimation = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/poisoncloud/bluefireanimation.achx", ContentManagerName);
			}
			if (registerUnload && ContentManagerName != FlatRedBallServices.GlobalContentManager)
			{
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PoisonCloudStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
				}
			}
			
			
			CustomLoadStaticContent(contentManagerName);
		}
		/// <summary>
		/// Removes the oldest entry from each list whichever manager is unloading, and clears the
		/// shared chains only when no loaded managers remain.
		/// </summary>
		public static void UnloadStaticContent ()
		{
			if (LoadedContentManagers.Count != 0)
			{
				LoadedContentManagers.RemoveAt(0);
				mRegisteredUnloads.RemoveAt(0);
			}
			if (LoadedContentManagers.Count == 0)
			{
				if (StinkCloudAnims != null)
				{
					StinkCloudAnims= null;
				}
				if (BlueFireAnimation != null)
				{
					BlueFireAnimation= null;
				}
			}
		}
		#region State Interpolation
		
		/// <summary>
		/// Drives alpha with a rate instead of the tweener, for example alpha 0.2 to Visible over
		/// 0.4 s gives a rate of 2 per second. A scheduled instruction calls StopStateInterpolation
		/// at the end time to zero the rate and set the state.
		/// </summary>
		public FlatRedBall.Instructions.Instruction InterpolateToState (Visibility stateToInterpolateTo, double secondsToTake)
		{
			switch(stateToInterpolateTo)
			{
				case  Visibility.Visible:
					SpriteInstance.AlphaRate = (1f - SpriteInstance.Alpha) / (float)secondsToTake;
					break;
				case  Visibility.Invisible:
					SpriteInstance.AlphaRate = (0f - SpriteInstance.Alpha) / (float)secondsToTake;
					break;
			}

			var instruction = new FlatRedBall.Instructions.DelegateInstruction<Visibility>(StopStateInterpolation, stateToInterpolateTo);
			instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
			this.Instructions.Add(instruction);
			return instruction;
		}
		
		public void StopStateInterpolation (Visibility stateToStop)
		{
			switch(stateToStop)
			{
				case  Visibility.Visible:
					SpriteInstance.AlphaRate = 0f;
					break;
				case  Visibility.Invisible:
					SpriteInstance.AlphaRate = 0f;
					break;
			}

			CurrentVisibilityState = stateToStop;
		}
		/// <summary>
		/// Blends linearly between the two alphas, for example Invisible to Visible at 0.25 gives
		/// 0.25. The stored state stays firstState until the value reaches 1.
		/// </summary>
		public void InterpolateBetween (Visibility firstState, Visibility secondState, float interpolationValue)
		{
			bool setSpriteInstanceAlpha = true;
			float SpriteInstanceAlphaFirstValue= 0;
			float SpriteInstanceAlphaSecondValue= 0;
			switch(firstState)
			{
				case  Visibility.Visible:
					SpriteInstanceAlphaFirstValue = 1f;
					break;
				case  Visibility.Invisible:
					SpriteInstanceAlphaFirstValue = 0f;
					break;
			}
			switch(secondState)
			{
				case  Visibility.Visible:
					SpriteInstanceAlphaSecondValue = 1f;
					break;
				case  Visibility.Invisible:
					SpriteInstanceAlphaSecondValue = 0f;
					break;
			}
			if (setSpriteInstanceAlpha)
			{
				SpriteInstanceAlpha = SpriteInstanceAlphaFirstValue * (1 - interpolationValue) + SpriteInstanceAlphaSecondValue * interpolationValue;
			}
			
			if (interpolationValue < 1)
			{
				mCurrentVisibilityState = (int)firstState;
			}
			else
			{
				mCurrentVisibilityState = (int)secondState;
			}
		}
		
		/// <summary>
		/// Only records the content manager name; neither state has content to preload.
		/// </summary>
		public static void PreloadStateContent (Visibility state, string contentManagerName)
		{
			ContentManagerName = contentManagerName;
			
			switch(state)
			{
				case  Visibility.Visible:
					break;
				case  Visibility.Invisible:
					break;
			}
		}
		
		#endregion
		
		#region Editor Tools

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
		{
			switch(memberName)
			{
				case  "StinkCloudAnims":
					return StinkCloudAnims;
				case  "BlueFireAnimation":
					return BlueFireAnimation;
			}
			return null;
		}
        /// <summary>
        /// Returns the shared chain list with that name, or null for any other name.
        /// </summary>
        public static object GetFile (string memberName)
		{
			switch(memberName)
			{
				case  "StinkCloudAnims":
					return StinkCloudAnims;
				case  "BlueFireAnimation":
					return BlueFireAnimation;
			}
			return null;
		}
		object GetMember (string memberName)
		{
			switch(memberName)
			{
				case  "StinkCloudAnims":
					return StinkCloudAnims;
				case  "BlueFireAnimation":
					return BlueFireAnimation;
			}
			return null;
		}
		#endregion
		
        #region Pausable implementation
        /// <summary>
        /// Records the paused flag after the base class has paused its instructions.
        /// </summary>
        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);

            mIsPaused = true;
        }

        /// <summary>
        /// Only the entity and the cloud sprite are exempted; the flame sprites are not.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SpriteInstance);
        }
        #endregion
		
		/// <summary>
		/// FadeIn and FadeOut use this overload. A time of zero or less snaps straight to toState;
		/// otherwise the state is set to fromState and a 0-to-1 tween is started, whose callbacks
		/// from InitializeEntity blend alpha and set toState at the end.
		/// </summary>
		public void InterpolateToState(NewBaron.Entities.GameScreen.PoisonCloud.Visibility fromState, NewBaron.Entities.GameScreen.PoisonCloud.Visibility toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing) 
		{ 
			if (secondsToTake <= 0)
			{
				CurrentVisibilityState = toState;
			}
			else
			{
				CurrentVisibilityState = fromState;
				mFromVisibilityTween = fromState;
				mToVisibilityTween = toState;
				mVisibilityTweener.Start(0f, 1.0f, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing)); 
			}
		} 
		
		/// <summary>
		/// Moves only the cloud sprite; the flames stay on the layer where they were created.
		/// </summary>
		public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo) 
		{ 
			if (LayerProvidedByContainer != null)
			{
				LayerProvidedByContainer.Remove(SpriteInstance);
			}
			FlatRedBall.SpriteManager.AddToLayer(SpriteInstance, layerToMoveTo);
			LayerProvidedByContainer = layerToMoveTo;
		} 
		 
	}
	
	public static class PoisonCloudExtensionMethods
	{
		/// <summary>
		/// Assigns Visible on each entity, which raises that entity's before and after events.
		/// </summary>
		public static void SetVisible(this FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.GameScreen.PoisonCloud> list, bool value)
		{
			for (int i = 0; i < list.Count; i++)
			{
				NewBaron.Entities.GameScreen.PoisonCloud entity = list[i];
				entity.Visible = value;
			}
		}
	}
}
