/*
 * Runs a building-completion notice as a GUI window. Setting BuildingInfo calls Show, which sets
 * the translated name, slides the entity to the on-screen X and schedules a timed Dismiss. Dismiss
 * slides it back and clears the building once that slide ends. Each slide gives the entity a
 * constant X velocity and queues an instruction that stops it and snaps X to the target state.
 * Show and Dismiss share the mTimesShown counter, so a timer started for an earlier notice does
 * nothing. The shared animation content must be loaded before PostInitialize hands it to the
 * background sprite.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;

namespace NewBaron.Entities.GameScreen
{
    /// <summary>
    /// A notice that a building was completed. It is free while its BuildingInfo is null; given a
    /// BuildingInfo it slides on screen showing the building's name, stays for SecondsShown, then
    /// slides off and frees itself. It is a window: clicking it raises ClickNoSlide (the handlers
    /// read BuildingInfo) and dismisses it.
    /// </summary>
    public class ClickableNotification : PositionedObject, IDestroyable, IVisible, IWindow
    {
        #region Enums

        /// <summary>
        /// Stored as an int in mCurrentXPositionState; assigning OffScreen or OnScreen moves the
        /// entity, and the other members leave X as it is.
        /// </summary>
        public enum XPosition
        {
            Uninitialized = 0,
            Unknown = 1,
            OffScreen = 2,
            OnScreen = 3
        }

        /// <summary>
        /// Assigning Top, Middle or Bottom sets Y to 60, 20 or -20; Uninitialized and Unknown leave
        /// Y unchanged.
        /// </summary>
        public enum YPosition
        {
            Uninitialized = 0,
            Unknown = 1,
            Top = 2,
            Middle = 3,
            Bottom = 4
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by all instances. LoadStaticContent fills it, and PostInitialize gives it to
        /// BackgroundSprite, which then looks up the chain named Background.
        /// </summary>
        protected static FlatRedBall.Graphics.Animation.AnimationChainList NotificationAnimations;

        /// <summary>
        /// Guards the check-then-add on mRegisteredUnloads, so the unload method is registered at
        /// most once per content manager.
        /// </summary>
        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        /// <summary>
        /// Names for which the animation file has already been loaded; the file is loaded only on
        /// the first call for each name.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();

        /// <summary>
        /// Used by CurrentXPositionState and InterpolateToState. They are applied as X when there
        /// is no parent and as RelativeX when attached.
        /// </summary>
        const float OffScreenX = 500;
        const float OnScreenX = 330;
        /// <summary>
        /// Length of each slide. Dismiss also waits this long before clearing the building, so the
        /// notice becomes free just as the slide ends.
        /// </summary>
        const double SlideSeconds = .3;
        /// <summary>
        /// Counted from the call to Show, so it includes the 0.3 s slide in.
        /// </summary>
        const double SecondsShown = 4;

        private Sprite BackgroundSprite;
        private Text NameText;

        /// <summary>
        /// Null means the notice is free; HasCursorOver ignores the cursor while it is null.
        /// </summary>
        NewBaron.DataTypes.BuildingInfo mBuildingInfo;
        /// <summary>
        /// Raw backing values. The getters report any int outside the enum as Unknown.
        /// </summary>
        protected int mCurrentXPositionState;
        protected int mCurrentYPositionState;
        // Counts the notices shown, so a timer left from an earlier notice does not dismiss a newer one.
        int mTimesShown;

        /// <summary>
        /// The layer passed to AddToManagers or MoveToLayer. Null stands for the default layer and
        /// is passed to the cursor checks as it is.
        /// </summary>
        protected Layer LayerProvidedByContainer;
        /// <summary>
        /// Pause sets it and the next Activity call clears it, so the cursor is ignored only
        /// between the two.
        /// </summary>
        protected bool mIsPaused;
        protected bool mVisible = true;

        #endregion

        #region Events

        public event WindowEvent Click;
        /// <summary>
        /// Raised through CallClickNoSlide, which also dismisses the notice; the other events only
        /// notify.
        /// </summary>
        public event WindowEvent ClickNoSlide;
        public event WindowEvent Push;
        public event WindowEvent LosePush;
        public event WindowEvent RollOn;

        #endregion

        #region Properties

        /// <summary>
        /// The building the notice is about; setting one shows the notice.
        /// </summary>
        public NewBaron.DataTypes.BuildingInfo BuildingInfo
        {
            get
            {
                return mBuildingInfo;
            }
            set
            {
                // Stored before Show runs, because Show reads mBuildingInfo.DisplayName.
                mBuildingInfo = value;
                // Assigning null only clears the field. It does not slide the notice, and a
                // pending timer still dismisses it if the counter is unchanged.
                if (mBuildingInfo != null)
                {
                    // Setting a second building while one is showing restarts the slide and the
                    // timer. The first timer then finds a changed count and does nothing.
                    Show();
                }
            }
        }

        public XPosition CurrentXPositionState
        {
            get
            {
                // An int outside the enum, for example one written straight to the protected
                // field, reads as Unknown instead of failing the cast.
                if (Enum.IsDefined(typeof(XPosition), mCurrentXPositionState) == false)
                {
                    return XPosition.Unknown;
                }
                else
                {
                    return (XPosition)mCurrentXPositionState;
                }
            }
            set
            {
                mCurrentXPositionState = (int)value;
                // Reads back through the getter, so an undefined value becomes Unknown and falls
                // through without moving the entity.
                switch (CurrentXPositionState)
                {
                    case XPosition.OffScreen:
                        SetX(OffScreenX);
                        break;
                    case XPosition.OnScreen:
                        SetX(OnScreenX);
                        break;
                }
            }
        }

        public YPosition CurrentYPositionState
        {
            get
            {
                if (Enum.IsDefined(typeof(YPosition), mCurrentYPositionState) == false)
                {
                    return YPosition.Unknown;
                }
                else
                {
                    return (YPosition)mCurrentYPositionState;
                }
            }
            set
            {
                mCurrentYPositionState = (int)value;
                switch (CurrentYPositionState)
                {
                    case YPosition.Top:
                        SetY(60f);
                        break;
                    case YPosition.Middle:
                        SetY(20f);
                        break;
                    case YPosition.Bottom:
                        SetY(-20f);
                        break;
                }
            }
        }

        public virtual bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                // True only if Visible is set and, unless IgnoresParentVisibility is set, each
                // IVisible ancestor is visible. The check stops at a parent that is not IVisible
                // and counts it as visible.
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

        /// <summary>
        /// Explicit interface member: exposes Parent only when it is an IVisible, otherwise null.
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

        #endregion

        #region Methods

        public ClickableNotification(string contentManagerName, bool addToManagers)
        {
            // The name goes into a static property, so it applies to every instance, and
            // InitializeEntity loads content with it.
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Has to run before PostInitialize, which gives NotificationAnimations to the sprite.
            LoadStaticContent(ContentManagerName);
            BackgroundSprite = new Sprite();
            BackgroundSprite.Name = "BackgroundSprite";
            NameText = new Text();
            NameText.Name = "NameText";

            PostInitialize();
            if (addToManagers)
            {
                // With a null layer the sprite and text go on the default layer.
                AddToManagers(null);
            }
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            // The SpriteManager applies velocity and instructions only to added objects, and the
            // slides depend on both.
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(BackgroundSprite, LayerProvidedByContainer);
            TextManager.AddToLayer(NameText, LayerProvidedByContainer);
            // Registering as a window is what lets the cursor call HasCursorOver and the Call
            // methods.
            GuiManager.AddWindow(this);
            // Runs last, so AssignCustomVariables places the notice off screen once everything is
            // in the managers.
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
            mIsPaused = false;
        }

        public virtual void Destroy()
        {
            // Takes the entity out of both managers, then removes each child that exists.
            SpriteManager.RemovePositionedObject(this);
            GuiManager.RemoveWindow(this);
            if (BackgroundSprite != null)
            {
                SpriteManager.RemoveSprite(BackgroundSprite);
            }
            if (NameText != null)
            {
                TextManager.RemoveText(NameText);
            }
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            // Sprites can only be in one layer at a time, so they leave the old one first.
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(BackgroundSprite);
                LayerProvidedByContainer.Remove(NameText);
            }
            SpriteManager.AddToLayer(BackgroundSprite, layerToMoveTo);
            TextManager.AddToLayer(NameText, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        public virtual void PostInitialize()
        {
            // The previous suppression setting is saved here and restored at the end, so the
            // change lasts only for this setup.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Attached only once. CopyAbsoluteToRelative keeps the sprite's current position as
            // its offset from this entity.
            if (BackgroundSprite.Parent == null)
            {
                BackgroundSprite.CopyAbsoluteToRelative();
                BackgroundSprite.AttachTo(this, false);
            }
            BackgroundSprite.AnimationChains = NotificationAnimations;
            BackgroundSprite.CurrentChainName = "Background";
            if (NameText.Parent == null)
            {
                NameText.CopyAbsoluteToRelative();
                NameText.AttachTo(this, false);
            }
            // Centring keeps a name of any length in the middle of the background.
            NameText.HorizontalAlignment = HorizontalAlignment.Center;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            // TextureScale 0 keeps the explicit scales instead of sizing from the texture. ScaleX
            // 60 and ScaleY 18 are half-sizes, so the sprite is 120 by 36 units.
            BackgroundSprite.UseAnimationRelativePosition = false;
            BackgroundSprite.TextureScale = 0;
            BackgroundSprite.ScaleX = 60f;
            BackgroundSprite.ScaleY = 18f;
            // A RelativeZ of .01 puts the text just in front of the background.
            NameText.RelativeZ = .01f;
            NameText.DisplayText = "";
            // Starts at X 500 with an empty name, so nothing is on screen until a BuildingInfo is
            // set.
            CurrentXPositionState = XPosition.OffScreen;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Positions are brought up to date once, because after this the managers no longer
            // update them each frame.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(BackgroundSprite);
            TextManager.ConvertToManuallyUpdated(NameText);
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            // A null or empty name throws before any static state changes.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // Only the first call for a name loads the file; later instances reuse the static
            // field.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // The global content manager gets no unload method. Any other manager has
                    // UnloadStaticContent registered once, under
                    // ClickableNotificationStaticUnload.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ClickableNotificationStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // Writes the shared field, so after a load through a second manager every instance
                // uses that copy.
                NotificationAnimations = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/entities/gamescreen/clickablenotification/notificationanimations.achx", ContentManagerName);
            }
        }

        /// <summary>
        /// Each call drops the first entry of each list, whichever manager is unloading.
        /// NotificationAnimations becomes null only once no loaded manager remains.
        /// </summary>
        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
            if (LoadedContentManagers.Count == 0)
            {
                NotificationAnimations = null;
            }
        }

        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            // Set after the base pause; HasCursorOver returns false until Activity clears it.
            mIsPaused = true;
        }

        public virtual void SetToIgnorePausing()
        {
            // Exempts the entity and both children from pausing, so a pause does not hold their
            // instructions.
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(BackgroundSprite);
            InstructionManager.IgnorePausingFor(NameText);
        }

        /// <summary>
        /// Moves X there over the given seconds and then sets the state.
        /// </summary>
        public Instruction InterpolateToState(XPosition stateToInterpolateTo, double secondsToTake)
        {
            // Only OnScreen targets 330; every other state, Unknown included, targets 500.
            float targetX = stateToInterpolateTo == XPosition.OnScreen ? OnScreenX : OffScreenX;
            // Uses RelativeX when attached, matching SetX, so the distance is measured in the same
            // space the velocity moves in.
            float currentX = Parent == null ? X : RelativeX;
            // Distance over time: from 500 to 330 in .3 s gives (330 - 500) / .3, about -567 units
            // per second. A secondsToTake of 0 divides by zero and gives an infinite or NaN
            // velocity.
            float velocity = (float)((targetX - currentX) / secondsToTake);
            if (Parent == null)
            {
                XVelocity = velocity;
            }
            else
            {
                RelativeXVelocity = velocity;
            }
            // At the end time StopStateInterpolation zeroes the velocity and snaps X to the
            // state's exact position, which absorbs any overshoot from frame timing.
            var instruction = new DelegateInstruction<XPosition>(StopStateInterpolation, stateToInterpolateTo);
            // TimeToExecute is absolute, so the delay is added to TimeManager.CurrentTime.
            instruction.TimeToExecute = TimeManager.CurrentTime + secondsToTake;
            // Kept in this entity's Instructions, so Pause and SetToIgnorePausing apply to it.
            this.Instructions.Add(instruction);
            return instruction;
        }

        public void StopStateInterpolation(XPosition stateToStop)
        {
            // Both velocities are cleared, because the slide set one or the other depending on
            // Parent.
            XVelocity = 0;
            RelativeXVelocity = 0;
            // Setting the state snaps X to 330 or 500.
            CurrentXPositionState = stateToStop;
        }

        /// <summary>
        /// When attached, writes RelativeX, so the position is an offset from the parent.
        /// </summary>
        private void SetX(float value)
        {
            if (Parent == null)
            {
                X = value;
            }
            else
            {
                RelativeX = value;
            }
        }

        private void SetY(float value)
        {
            if (Parent == null)
            {
                Y = value;
            }
            else
            {
                RelativeY = value;
            }
        }

        private void Show()
        {
            // Every Show increments the counter, and the local copy is what the delayed check
            // compares against.
            mTimesShown++;
            int timesShown = mTimesShown;
            // The stored display name is passed through LocalizationManager before it is shown.
            NameText.DisplayText = LocalizationManager.Translate(mBuildingInfo.DisplayName);
            InterpolateToState(XPosition.OnScreen, SlideSeconds);
            // Four seconds later this dismisses the notice only if no Show or Dismiss ran in
            // between. Example: Show makes the count 1 and a click's Dismiss makes it 2, so the
            // timer finds 1 != 2 and does nothing.
            this.Call(() =>
            {
                if (timesShown == mTimesShown)
                {
                    Dismiss();
                }
            }).After(SecondsShown);
        }

        /// <summary>
        /// Slides off, and frees the notice for the next building once it is off.
        /// </summary>
        private void Dismiss()
        {
            // Incrementing the counter cancels the timed Dismiss scheduled by Show, so a clicked
            // notice is not dismissed a second time.
            mTimesShown++;
            InterpolateToState(XPosition.OffScreen, SlideSeconds);
            // Writes the field rather than the property, after the .3 s slide. Once it is null,
            // HasCursorOver ignores the cursor and the notice counts as free.
            this.Call(() => mBuildingInfo = null).After(SlideSeconds);
        }

        #endregion

        #region IWindow

        /// <summary>
        /// Only a shown notice takes the cursor: not while paused, hidden, on a hidden layer, or
        /// free.
        /// </summary>
        public virtual bool HasCursorOver(Cursor cursor)
        {
            // Checked first, so a free notice never takes the cursor even though its sprite is
            // still drawn off screen.
            if (mIsPaused || mBuildingInfo == null)
            {
                return false;
            }
            if (AbsoluteVisible == false)
            {
                return false;
            }
            // Only a layer that exists and is hidden blocks the cursor; null means the default
            // layer.
            if (LayerProvidedByContainer != null && LayerProvidedByContainer.Visible == false)
            {
                return false;
            }
            if (!cursor.IsOn(LayerProvidedByContainer))
            {
                return false;
            }
            // The hit area is the background sprite, 120 by 36 units.
            return cursor.IsOn3D(BackgroundSprite, LayerProvidedByContainer);
        }

        public void CallClick()
        {
            if (Click != null)
            {
                Click(this);
            }
        }

        /// <summary>
        /// The handlers run first, while BuildingInfo still names the building; then the notice goes.
        /// </summary>
        public void CallClickNoSlide()
        {
            if (ClickNoSlide != null)
            {
                ClickNoSlide(this);
            }
            // Runs even when no handler is attached, so any click on a shown notice removes it.
            Dismiss();
        }

        public void CallPush()
        {
            if (Push != null)
            {
                Push(this);
            }
        }

        public void CallLosePush()
        {
            if (LosePush != null)
            {
                LosePush(this);
            }
        }

        public void CallRollOn()
        {
            if (RollOn != null)
            {
                RollOn(this);
            }
        }

        #endregion
    }
}
