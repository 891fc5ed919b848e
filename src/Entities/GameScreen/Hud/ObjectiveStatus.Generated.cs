/*
 * Builds the objective HUD element and keeps its parts in step with the engine's managers.
 * InitializeEntity loads the shared animation content and creates four children: a text entity, a
 * box sprite, an icon-frame entity and a clock sprite. PostInitialize then attaches each child to
 * this object and gives it its offset, chain and depth. AddToManagers registers this object with
 * SpriteManager and puts every child on the same layer, then runs AssignCustomVariables and the
 * custom init hook, so the default values land after the children exist. Activity, Destroy,
 * RemoveFromManagers and ConvertToManuallyUpdated each handle the same four children, and
 * LayerProvidedByContainer records the layer they share.
 */
using FlatRedBall;
using System;
using System.Collections.Generic;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics;

namespace NewBaron.Entities.GameScreen.Hud
{
	public partial class ObjectiveStatus 
	{
        // This is made static so that static lazy-loaded content can access it.
        private static List<string> LoadedContentManagers = new List<string>();

        /// <summary>
        /// Guards mRegisteredUnloads so that two threads loading content at the same moment cannot
        /// both register the unload callback for one content manager.
        /// </summary>
        private static object mLockObject = new object();
        /// <summary>
        /// Names of content managers that already have UnloadStaticContent registered, so the
        /// callback is added at most once per manager.
        /// </summary>
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Static, so one loading state covers every instance; it is read and written through the
        /// LoadingState property.
        /// </summary>
        static VariableState mLoadingState = VariableState.Uninitialized;

        /// <summary>
        /// Layer the children were last added to. It may be null, as when InitializeEntity calls
        /// AddToManagers(null). MoveToLayer reads it to take the sprites off the old layer before
        /// adding them to the new one.
        /// </summary>
        protected Layer LayerProvidedByContainer = null;
        /// <summary>
        /// Set to true by Pause.
        /// </summary>
        protected bool mIsPaused;
        /// <summary>
        /// Backing value for Visible; a new object starts visible.
        /// </summary>
        protected bool mVisible = true;


        #region Properties

        public static VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }
		#endregion
        

        /// <summary>
        /// Static content must load before PostInitialize hands AnimationChainListFile to the
        /// sprites, and the children must exist before PostInitialize attaches them. The child
        /// entities are built with addToManagers false, so they enter the managers only when this
        /// object's AddToManagers runs, and they land on the same layer.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            TextAlphaBetaInstance = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
            TextAlphaBetaInstance.Name = "TextAlphaBetaInstance";
            SpriteObject = new FlatRedBall.Sprite();
            SpriteObject.Name = "SpriteObject";
            IconFrameInstance = new NewBaron.Entities.GeneralGui.BuildMenu.IconFrame(ContentManagerName, false);
            IconFrameInstance.Name = "IconFrameInstance";
            AnimatedClockSprite = new FlatRedBall.Sprite();
            AnimatedClockSprite.Name = "AnimatedClockSprite";

            // Attaches and configures the children before any of them is added to a manager, so
            // they already sit in place when first drawn.
            PostInitialize();
            if (addToManagers)
            {
                // Passing null puts this object and its children on no layer.
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Puts back an object that was taken out with RemoveFromManagers. Unlike AddToManagers, it
        /// does not rerun AssignCustomVariables or CustomInitialize, so the current property
        /// values, such as a running countdown text, are kept.
        /// </summary>
        public virtual void ReAddToManagers (Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;

            // The parent must be in SpriteManager so that the attached children follow its
            // position each frame.
            SpriteManager.AddPositionedObject(this);
            TextAlphaBetaInstance.ReAddToManagers (LayerProvidedByContainer); 
            SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
            IconFrameInstance.ReAddToManagers (LayerProvidedByContainer); 
            SpriteManager.AddToLayer(AnimatedClockSprite, LayerProvidedByContainer);
        }

        /// <summary>
        /// Children are added first, then AddToManagersBottomUp resets the values to their
        /// defaults, and the custom hook runs last, so custom setup sees the final default state.
        /// </summary>
        public virtual void AddToManagers (Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;

            SpriteManager.AddPositionedObject(this);
            TextAlphaBetaInstance.AddToManagers (LayerProvidedByContainer); 
            SpriteManager.AddToLayer(SpriteObject, LayerProvidedByContainer);
            IconFrameInstance.AddToManagers (LayerProvidedByContainer); 
            SpriteManager.AddToLayer(AnimatedClockSprite, LayerProvidedByContainer);

            // Calls AssignCustomVariables(false), which reapplies only the values this object sets
            // and does not ask the child entities to reset their own.
            AddToManagersBottomUp (layerToAddTo);
            CustomInitialize();
        }
        /// <summary>
        /// The owner must call this once per frame. The countdown text and the clock speed change
        /// only through the CustomActivity call here.
        /// </summary>
        public virtual void Activity()
        {
            // Generated Activity
            TextAlphaBetaInstance.Activity();

            IconFrameInstance.Activity();
            // End Generated Activity


            // Generated CustomActivity
            CustomActivity();
            // End Generated CustomActivity

        }

        /// <summary>
        /// Removes this object first, then each child that is not null. The entity children are
        /// also detached so they stop following this object. The custom hook runs last.
        /// </summary>
        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);

            // Generated Destroy
            if (TextAlphaBetaInstance != null)
            {
                TextAlphaBetaInstance.Destroy();
                TextAlphaBetaInstance.Detach();
            }

            if (SpriteObject != null)
            {
                SpriteManager.RemoveSprite(SpriteObject);
            }
            if (IconFrameInstance != null)
            {
                IconFrameInstance.Destroy();
                IconFrameInstance.Detach();
            }

            if (AnimatedClockSprite != null)
            {
                SpriteManager.RemoveSprite(AnimatedClockSprite);
            }
            // End Generated Destroy


            CustomDestroy();
        }

        /// <summary>
        /// Turns on ShapeManager's suppress flag while properties are set, so making something
        /// visible here does not add shapes to ShapeManager; the old flag value is restored at the
        /// end. Each child is attached only if it has no parent yet, and each offset goes to X, Y
        /// and Z or to RelativeX, RelativeY and RelativeZ depending on whether the child has a
        /// parent.
        /// </summary>
        public virtual void PostInitialize ()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Hooked once per instance, so every later assignment to EnemyInfo pushes the info
            // into the icon frame.
            this.AfterEnemyInfoSet += OnAfterEnemyInfoSet;
            if (TextAlphaBetaInstance.Parent == null)
            {
                // Turns the child's current world position into a relative one before attaching,
                // so attaching does not move it.
                TextAlphaBetaInstance.CopyAbsoluteToRelative();
                TextAlphaBetaInstance.AttachTo(this, false);
            }
            TextAlphaBetaInstance.TextInstanceRed = 1f;
            TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("9999");
            // After the attach above the parent is normally set, so the relative branch is the one
            // taken.
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.X = 16f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeX = 16f;
            }
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Y = -1f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeY = -1f;
            }
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Z = 1f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeZ = 1f;
            }
            TextAlphaBetaInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
            if (SpriteObject.Parent == null)
            {
                SpriteObject.CopyAbsoluteToRelative();
                SpriteObject.AttachTo(this, false);
            }
            // Relies on LoadStaticContent having filled the static field; InitializeEntity runs it
            // first for this reason.
            SpriteObject.AnimationChains = AnimationChainListFile;
            if (SpriteObject.Parent == null)
            {
                // The box has the lowest depth of the four children: -5 here, -4.9 for the clock
                // and 1 for the text and the icon frame.
                SpriteObject.Z = -5f;
            }
            else
            {
                SpriteObject.RelativeZ = -5f;
            }
            SpriteObject.PixelSize = 1f;
            SpriteObject.CurrentChainName = "TimeBox";
            // False so that the chain frames' own offsets do not shift the sprite away from its
            // set relative position.
            SpriteObject.UseAnimationRelativePosition = false;
            if (IconFrameInstance.Parent == null)
            {
                IconFrameInstance.CopyAbsoluteToRelative();
                IconFrameInstance.AttachTo(this, false);
            }
            if (IconFrameInstance.Parent == null)
            {
                IconFrameInstance.X = -35f;
            }
            else
            {
                IconFrameInstance.RelativeX = -35f;
            }
            if (IconFrameInstance.Parent == null)
            {
                IconFrameInstance.Z = 1f;
            }
            else
            {
                IconFrameInstance.RelativeZ = 1f;
            }
            if (AnimatedClockSprite.Parent == null)
            {
                AnimatedClockSprite.CopyAbsoluteToRelative();
                AnimatedClockSprite.AttachTo(this, false);
            }
            AnimatedClockSprite.AnimationChains = AnimationChainListFile;
            // TextureScale 2 draws the clock at twice its texture's pixel size.
            AnimatedClockSprite.TextureScale = 2f;
            if (AnimatedClockSprite.Parent == null)
            {
                AnimatedClockSprite.X = -38f;
            }
            else
            {
                AnimatedClockSprite.RelativeX = -38f;
            }
            if (AnimatedClockSprite.Parent == null)
            {
                // -4.9 keeps the clock 0.1 above the box in depth, so the two sprites never share
                // the same Z.
                AnimatedClockSprite.Z = -4.9f;
            }
            else
            {
                AnimatedClockSprite.RelativeZ = -4.9f;
            }
            AnimatedClockSprite.CurrentChainName = "Clock";
            AnimatedClockSprite.UseAnimationRelativePosition = false;
            // Restores the caller's flag so that suppressing adds stays limited to this setup.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Runs once every child is in the managers and reapplies this object's default values.
        /// </summary>
        public virtual void AddToManagersBottomUp (Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        /// <summary>
        /// Takes this object and its parts out of automatic updates and management without
        /// destroying them, so ReAddToManagers can bring them back. RemoveSpriteOneWay takes each
        /// sprite out of SpriteManager only.
        /// </summary>
        public virtual void RemoveFromManagers ()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            TextAlphaBetaInstance.RemoveFromManagers();
            if (SpriteObject != null)
            {
                SpriteManager.RemoveSpriteOneWay(SpriteObject);
            }
            IconFrameInstance.RemoveFromManagers();
            if (AnimatedClockSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(AnimatedClockSprite);
            }
        }

        /// <summary>
        /// Resets every value this element sets to its starting default. With true it first has
        /// each child entity reset its own values; with false it touches only the properties listed
        /// here. Because AddToManagersBottomUp calls it, a later AddToManagers reverts runtime
        /// changes such as the countdown text or a Fast clock.
        /// </summary>
        public virtual void AssignCustomVariables (bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                TextAlphaBetaInstance.AssignCustomVariables(true);
                IconFrameInstance.AssignCustomVariables(true);
            }
            TextAlphaBetaInstance.TextInstanceRed = 1f;
            TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("9999");
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.X = 16f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeX = 16f;
            }
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Y = -1f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeY = -1f;
            }
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Z = 1f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeZ = 1f;
            }
            TextAlphaBetaInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
            SpriteObject.AnimationChains = AnimationChainListFile;
            if (SpriteObject.Parent == null)
            {
                SpriteObject.Z = -5f;
            }
            else
            {
                SpriteObject.RelativeZ = -5f;
            }
            SpriteObject.PixelSize = 1f;
            SpriteObject.CurrentChainName = "TimeBox";
            SpriteObject.UseAnimationRelativePosition = false;
            // The icon frame's state is set only here and not in PostInitialize, so it takes
            // effect when the object enters the managers.
            IconFrameInstance.CurrentState = NewBaron.Entities.GeneralGui.BuildMenu.IconFrame.VariableState.LevelSelectIcon;
            if (IconFrameInstance.Parent == null)
            {
                IconFrameInstance.X = -35f;
            }
            else
            {
                IconFrameInstance.RelativeX = -35f;
            }
            if (IconFrameInstance.Parent == null)
            {
                IconFrameInstance.Z = 1f;
            }
            else
            {
                IconFrameInstance.RelativeZ = 1f;
            }
            AnimatedClockSprite.AnimationChains = AnimationChainListFile;
            AnimatedClockSprite.TextureScale = 2f;
            if (AnimatedClockSprite.Parent == null)
            {
                AnimatedClockSprite.X = -38f;
            }
            else
            {
                AnimatedClockSprite.RelativeX = -38f;
            }
            if (AnimatedClockSprite.Parent == null)
            {
                AnimatedClockSprite.Z = -4.9f;
            }
            else
            {
                AnimatedClockSprite.RelativeZ = -4.9f;
            }
            AnimatedClockSprite.CurrentChainName = "Clock";
            AnimatedClockSprite.UseAnimationRelativePosition = false;
            // Goes through the DisplayText property, which writes into TextAlphaBetaInstance, so
            // it sets the same text again.
            DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("9999");
            // The Visible setter only stores the flag and raises its events; it does not itself
            // change any child.
            Visible = true;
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
            // These values match the Countdown layout: icon frame hidden, TimeBox chain, clock
            // shown. mCurrentState is not set here, so on a new object CurrentState still returns
            // Uninitialized.
            IconFrameInstanceVisible = false;
            CurrentAnimation = "TimeBox";
            AnimatedClockSpriteVisible = true;
            AnimatedClockSpriteCurrentChainName = "Clock";
            // The setter writes the Clock chain again, the same chain as the line above.
            CurrentClockAnimationSpeedState = ClockAnimationSpeed.Normal;
            // The countdown switches the clock to fast once 60 or fewer seconds are left.
            TimeLeftToSwitchClockAnimation = 60;
        }

        /// <summary>
        /// Rejects a null or empty name, then replaces it with the global content manager, so the
        /// load always goes to the global manager whatever was passed. LoadedContentManagers stops
        /// the animation file from loading again on repeat calls, while the child loaders and the
        /// custom hook run on every call.
        /// </summary>
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            
            // Protect this in case LoadStaticContent is called multiple times


            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;

            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                
                
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ObjectiveStatusStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
				// Loaded once into the static field that every instance shares; both sprites take
				// their chains from it.
				AnimationChainListFile = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/hud/objectivestatus/animationchainlistfile.achx", ContentManagerName);
            }
            NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.BuildMenu.IconFrame.LoadStaticContent(contentManagerName);

            CustomLoadStaticContent(contentManagerName);
        }
        public static void UnloadStaticContent()
        {
        }
        /// <summary>
        /// Brings attachment-driven positions up to date for the whole tree first, so this object
        /// and its children stop at their current positions when automatic updates end.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            TextAlphaBetaInstance.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(SpriteObject);
            IconFrameInstance.ConvertToManuallyUpdated();
            SpriteManager.ConvertToManuallyUpdated(AnimatedClockSprite);
        }
	}
}
