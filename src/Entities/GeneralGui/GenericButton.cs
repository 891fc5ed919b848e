/*
 * Draws a clickable button from one sprite attached to it, with looks taken from three animation
 * chain lists that every instance shares. Construction loads those lists through
 * LoadStaticContent, creates the sprite and attaches it in PostInitialize. If asked, it then
 * registers the button and sprite with SpriteManager and GuiManager on a remembered layer.
 * HasCursorOver decides whether the cursor hits the sprite, and Push and LosePush flip
 * IsHighlighted, which swaps the sprite between "Pressed" and the chain of CurrentState. Pause
 * blocks cursor hits until the next Activity, and RemoveFromManagers and ReAddToManagers take the
 * button out and put it back without rebuilding it.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// A button drawn by one image sprite whose chains come from the current state (pause, X or
    /// small paper look). While it is in the managers it is a window of the GuiManager: the cursor
    /// finds it through its sprite, and pushing it highlights it (the "Pressed" chain) until the
    /// push is released.
    /// </summary>
    public class GenericButton : PositionedObject, IDestroyable, IVisible, IHighlightable
    {
        #region Enums

        /// <summary>
        /// Uninitialized is 0, the default of a new mCurrentState, so a fresh button reads as
        /// Uninitialized; the four looks take the values 2 to 5.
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

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// All buttons share these and LoadStaticContent fills them; a load through another content
        /// manager replaces them, so a look set afterwards uses that manager's copies.
        /// </summary>
        protected static AnimationChainList SmallPaperAnimationChains;
        protected static AnimationChainList PauseButtonAnimationChains;
        protected static AnimationChainList XButtonAnimationChains;

        protected int mCurrentState;
        protected bool mIsPaused;
        protected bool mVisible = true;
        /// <summary>
        /// This is the layer given to AddToManagers, ReAddToManagers or MoveToLayer; null means the
        /// button was added without one. HasCursorOver tests the cursor against it.
        /// </summary>
        protected Layer LayerProvidedByContainer;

        private Sprite ImageSprite;
        private bool mIsHighlighted;

        private static object mLockObject = new object();
        /// <summary>
        /// These hold the names of managers that already carry the unload hook, and the names
        /// already loaded through. Each name is hooked at most once and loaded at most once while
        /// it stays listed.
        /// </summary>
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Events

        /// <summary>
        /// Only the Call methods below raise these. PostInitialize subscribes the button's own
        /// handlers to Push and LosePush, so those two always have a listener after construction.
        /// </summary>
        public event WindowEvent Click;
        public event WindowEvent ClickNoSlide;
        public event WindowEvent Push;
        public event WindowEvent LosePush;
        public event WindowEvent RollOn;

        /// <summary>
        /// Raised with this button whenever IsHighlighted changes.
        /// </summary>
        public event WindowEvent HighlightStateChange;

        #endregion

        #region Properties

        /// <summary>
        /// Out-of-range values read back as Unknown. Setting one of the four looks assigns the
        /// image sprite's chain list and then its chain.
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
            // Only the four looks change the sprite; Uninitialized and Unknown store the value and
            // leave the sprite as it was. The list is assigned before the chain name because the
            // name is found in the sprite's current list. A look set while highlighted replaces
            // "Pressed", but IsHighlighted stays true.
            set
            {
                mCurrentState = (int)value;
                switch (CurrentState)
                {
                    case VariableState.PauseButton:
                        ImageSpriteAnimationChains = PauseButtonAnimationChains;
                        ImageSpriteCurrentChainName = "Regular";
                        break;
                    case VariableState.XButton:
                        ImageSpriteAnimationChains = XButtonAnimationChains;
                        ImageSpriteCurrentChainName = "Regular";
                        break;
                    case VariableState.SmallPaper:
                        ImageSpriteAnimationChains = SmallPaperAnimationChains;
                        ImageSpriteCurrentChainName = "Regular";
                        break;
                    case VariableState.SmallPaperSelected:
                        ImageSpriteAnimationChains = SmallPaperAnimationChains;
                        ImageSpriteCurrentChainName = "Pressed";
                        break;
                }
            }
        }

        /// <summary>
        /// These pass straight through to ImageSprite, which exists only once InitializeEntity has
        /// created it.
        /// </summary>
        public AnimationChainList ImageSpriteAnimationChains
        {
            get { return ImageSprite.AnimationChains; }
            set { ImageSprite.AnimationChains = value; }
        }

        public string ImageSpriteCurrentChainName
        {
            get { return ImageSprite.CurrentChainName; }
            set { ImageSprite.CurrentChainName = value; }
        }

        public bool ImageSpriteVisible
        {
            get { return ImageSprite.Visible; }
            set { ImageSprite.Visible = value; }
        }

        public float ImageSpriteAlpha
        {
            get { return ImageSprite.Alpha; }
            set { ImageSprite.Alpha = value; }
        }

        public bool ImageSpriteAnimate
        {
            get { return ImageSprite.Animate; }
            set { ImageSprite.Animate = value; }
        }

        /// <summary>
        /// A highlighted button shows the "Pressed" chain; un-highlighting goes back to the chain
        /// of the current look ("Pressed" only for SmallPaperSelected).
        /// </summary>
        public bool IsHighlighted
        {
            get { return mIsHighlighted; }
            set
            {
                // Setting the same value again does nothing, so HighlightStateChange fires once
                // per real change.
                if (mIsHighlighted != value)
                {
                    mIsHighlighted = value;
                    if (value)
                    {
                        ImageSpriteCurrentChainName = "Pressed";
                    }
                    else
                    {
                        // For example, in SmallPaperSelected a release keeps "Pressed", while in
                        // PauseButton, Uninitialized or Unknown it goes to "Regular".
                        ImageSpriteCurrentChainName = CurrentState == VariableState.SmallPaperSelected ? "Pressed" : "Regular";
                    }
                    if (HighlightStateChange != null)
                    {
                        HighlightStateChange(this);
                    }
                }
            }
        }

        /// <summary>
        /// This stores the flag only and leaves the sprite's own Visible alone. A false here still
        /// makes AbsoluteVisible, and so HasCursorOver, false.
        /// </summary>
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
                // A parent that is not IVisible counts as shown, and the check recurses up through
                // IVisible parents. For example, a shown button under a parent whose
                // AbsoluteVisible is false gives false unless IgnoresParentVisibility is set.
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible) || (Parent as IVisible).AbsoluteVisible);
            }
        }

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

        /// <summary>
        /// The name goes into the static ContentManagerName, shared by all buttons, which
        /// InitializeEntity then reads.
        /// </summary>
        public GenericButton(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Content loads first because PostInitialize assigns SmallPaperAnimationChains to the
            // new sprite.
            LoadStaticContent(ContentManagerName);
            ImageSprite = new Sprite();
            ImageSprite.Name = "ImageSprite";

            PostInitialize();
            // Without managers the button is built but is neither drawn nor hit-tested until
            // AddToManagers is called.
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// This works like AddToManagers but skips AddToManagersBottomUp, so alpha and visibility
        /// changed since the first add are kept.
        /// </summary>
        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(ImageSprite, LayerProvidedByContainer);
            GuiManager.AddWindow(this);
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(ImageSprite, LayerProvidedByContainer);
            GuiManager.AddWindow(this);
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// Clears the pause flag, so a paused button takes the cursor again from its next Activity.
        /// </summary>
        public virtual void Activity()
        {
            mIsPaused = false;
        }

        /// <summary>
        /// The sprite is removed with RemoveSprite, whereas RemoveFromManagers uses the one-way
        /// removal and leaves the button manually updated.
        /// </summary>
        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            GuiManager.RemoveWindow(this);
            if (ImageSprite != null)
            {
                SpriteManager.RemoveSprite(ImageSprite);
            }
        }

        public virtual void PostInitialize()
        {
            // The ShapeManager flag is saved, set and restored around the setup. Shapes made
            // visible here are then not added to ShapeManager, and the global setting returns to
            // its old value for other code.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            Push += OnPush;
            LosePush += OnLosePush;
            // An unparented sprite keeps its world position as its offset from the button when
            // attached; a sprite that already has a parent is left as is.
            if (ImageSprite.Parent == null)
            {
                ImageSprite.CopyAbsoluteToRelative();
                ImageSprite.AttachTo(this, false);
            }
            // Until a look is set, the button shows the SmallPaper "Regular" chain, sized from its
            // texture at TextureScale 1.
            ImageSprite.TextureScale = 1f;
            ImageSprite.AnimationChains = SmallPaperAnimationChains;
            ImageSprite.CurrentChainName = "Regular";
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            GuiManager.RemoveWindow(this);
            if (ImageSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(ImageSprite);
            }
        }

        /// <summary>
        /// Full alpha matters for hit-testing because HasCursorOver ignores a sprite whose Alpha is
        /// 0, so this reset makes a re-added button clickable again.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            ImageSpriteVisible = true;
            ImageSpriteAlpha = 1f;
            Visible = true;
        }

        /// <summary>
        /// Dependencies update first, so the button and sprite hold current world positions when
        /// the managers stop updating them.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(ImageSprite);
        }

        /// <summary>
        /// Loading happens once per content manager name. For example, loading "A" and then "B"
        /// loads twice and leaves B's lists in the static fields, while a second "A" is skipped.
        /// The global manager gets no unload hook; every other manager gets one, once.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("GenericButtonStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                SmallPaperAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/generalgui/genericbutton/smallpaperanimationchains.achx", ContentManagerName);
                PauseButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/generalgui/genericbutton/pausebuttonanimationchains.achx", ContentManagerName);
                XButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/generalgui/genericbutton/xbuttonanimationchains.achx", ContentManagerName);
            }
        }

        /// <summary>
        /// This removes the oldest entry from each list; the loaded chain lists stay in the static
        /// fields.
        /// </summary>
        public static void UnloadStaticContent()
        {
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        /// <summary>
        /// The flag only affects hit-testing: HasCursorOver refuses the cursor while it is set, and
        /// the base call pauses the object itself.
        /// </summary>
        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        /// <summary>
        /// The sprite is a separately managed object, so it needs its own exemption alongside the
        /// button.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(ImageSprite);
        }

        /// <summary>
        /// The old layer is emptied only when one was remembered, and the new one is stored for
        /// HasCursorOver.
        /// </summary>
        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(ImageSprite);
            }
            SpriteManager.AddToLayer(ImageSprite, layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        /// <summary>
        /// CallPush leads here, sets IsHighlighted and so shows "Pressed"; CallLosePush goes
        /// through OnLosePush and restores the look's chain.
        /// </summary>
        private void OnPush(IWindow callingWindow)
        {
            IsHighlighted = true;
        }

        private void OnLosePush(IWindow callingWindow)
        {
            IsHighlighted = false;
        }

        #endregion

        #region IWindow

        /// <summary>
        /// False while paused, hidden (itself or a parent), on a hidden layer, or when the cursor
        /// is outside the layer; otherwise true if the cursor is over the shown image.
        /// </summary>
        public virtual bool HasCursorOver(Cursor cursor)
        {
            if (mIsPaused)
            {
                return false;
            }
            if (AbsoluteVisible == false)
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
            // A sprite at Alpha 0, or one that is not AbsoluteVisible, catches no cursor even when
            // the button passes the checks above.
            if (ImageSprite.Alpha != 0 && ImageSprite.AbsoluteVisible && cursor.IsOn3D(ImageSprite, LayerProvidedByContainer))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each Call method raises its event with this button; with no subscribers the event is
        /// null and nothing happens.
        /// </summary>
        public void CallClick()
        {
            if (Click != null)
            {
                Click(this);
            }
        }

        public void CallClickNoSlide()
        {
            if (ClickNoSlide != null)
            {
                ClickNoSlide(this);
            }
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
