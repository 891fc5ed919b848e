/*
 * Shows a labelled scroll that the GuiManager treats as a window, hit-tested through its sprite.
 * PostInitialize subscribes OnClick to Click and sets the starting chain; changing chains goes
 * through CurrentChainName, which turns animation back on, and each Activity call freezes a chain
 * on its last frame once it has played through. Delay is a static helper that queues a callback on
 * the InstructionManager. The animation chains and ContentManagerName are static and shared by all
 * instances, loaded once per content manager name.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Gui;
using FlatRedBall.Instructions;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Entities.GeneralGui
{
    /// <summary>
    /// A paper scroll with a label. While it is in the managers it is a window of the GuiManager,
    /// found by the cursor through its scroll sprite. A click unrolls the scroll (the "Unroll"
    /// chain), and it stays unrolled until ResetButton curls it up again ("CurlUp"). Each chain
    /// plays once and holds its last frame. Callers run the click's action ClickDelay seconds
    /// later, so the unrolling is seen first.
    /// </summary>
    public class ScrollButton : PositionedObject, IDestroyable, IVisible, IWindow
    {
        #region Fields

        /// <summary>
        /// Seconds between a click and the action it starts.
        /// </summary>
        public const double ClickDelay = .3;

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared by every instance; PostInitialize hands it to each new sprite, and the chains are
        /// then picked from it by name.
        /// </summary>
        protected static AnimationChainList ScrollAnimationChains;

        /// <summary>
        /// Set by Pause and cleared at the start of Activity; HasCursorOver returns false while it
        /// is set.
        /// </summary>
        protected bool mIsPaused;
        protected bool mVisible = true;
        /// <summary>
        /// The layer the scroll and label were last added to; null means no layer. HasCursorOver
        /// and MoveToLayer read it.
        /// </summary>
        protected Layer LayerProvidedByContainer;

        private Sprite ScrollSprite;
        private TextJupiterCrash TextJupiterCrashInstance;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Events

        public event WindowEvent Click;
        public event WindowEvent ClickNoSlide;
        public event WindowEvent Push;
        public event WindowEvent LosePush;
        public event WindowEvent RollOn;

        #endregion

        #region Properties

        public string DisplayText
        {
            get { return TextJupiterCrashInstance.DisplayText; }
            set { TextJupiterCrashInstance.DisplayText = value; }
        }

        /// <summary>
        /// The label's Y: relative to the scroll once attached, world Y before that.
        /// </summary>
        public float TextY
        {
            get
            {
                // After construction the label is attached, so setting TextY 10 sets RelativeY 10,
                // keeping the label 10 units above the scroll's origin wherever the scroll moves.
                if (TextJupiterCrashInstance.Parent == null)
                {
                    return TextJupiterCrashInstance.Y;
                }
                else
                {
                    return TextJupiterCrashInstance.RelativeY;
                }
            }
            set
            {
                if (TextJupiterCrashInstance.Parent == null)
                {
                    TextJupiterCrashInstance.Y = value;
                }
                else
                {
                    TextJupiterCrashInstance.RelativeY = value;
                }
            }
        }

        /// <summary>
        /// The alpha of the scroll; setting it fades the label with it.
        /// </summary>
        public float Alpha
        {
            get { return ScrollSprite.Alpha; }
            set
            {
                ScrollSprite.Alpha = value;
                // Alpha 0 also makes HasCursorOver ignore the scroll, so a faded-out scroll cannot
                // be clicked.
                TextJupiterCrashInstance.TextInstanceAlpha = value;
            }
        }

        /// <summary>
        /// The scroll sprite's chain. Choosing another chain plays it once from its start.
        /// </summary>
        public string CurrentChainName
        {
            get { return ScrollSprite.CurrentChainName; }
            set
            {
                // Setting the chain already shown does nothing, so a second click while unrolled
                // does not replay Unroll; a different chain turns Animate back on after Activity
                // turned it off at the end of the previous chain.
                if (ScrollSprite.CurrentChainName != value)
                {
                    ScrollSprite.CurrentChainName = value;
                    ScrollSprite.Animate = true;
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

        public ScrollButton(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        /// <summary>
        /// Runs the action ClickDelay seconds from now, through the InstructionManager.
        /// </summary>
        public static void Delay(Action action)
        {
            var instruction = new DelegateInstruction(action);
            // The instruction runs on an InstructionManager update at or after this time: clicked
            // at CurrentTime 12.0, the action runs at 12.3 or later.
            instruction.TimeToExecute = TimeManager.CurrentTime + ClickDelay;
            InstructionManager.Add(instruction);
        }

        /// <summary>
        /// Curls the scroll up again, ready for the next click.
        /// </summary>
        public void ResetButton()
        {
            // Goes through CurrentChainName, so the curl replays only when the scroll is not
            // already on CurlUp.
            CurrentChainName = "CurlUp";
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Must come first: PostInitialize gives the loaded chains to the sprite, and the
            // label's constructor needs its own static content.
            LoadStaticContent(ContentManagerName);
            ScrollSprite = new Sprite();
            ScrollSprite.Name = "ScrollSprite";
            // Created with false so the label is not added on its own; AddToManagers adds it on
            // this scroll's layer.
            TextJupiterCrashInstance = new TextJupiterCrash(ContentManagerName, false);
            TextJupiterCrashInstance.Name = "TextJupiterCrashInstance";

            // Wires the click handler and starting chain, so it runs after both the sprite and the
            // label exist.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Skips AddToManagersBottomUp, so the label's alignment and depth and Visible keep their
        /// current values; it puts back a scroll taken out by RemoveFromManagers.
        /// </summary>
        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(ScrollSprite, LayerProvidedByContainer);
            TextJupiterCrashInstance.ReAddToManagers(LayerProvidedByContainer);
            GuiManager.AddWindow(this);
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(ScrollSprite, LayerProvidedByContainer);
            TextJupiterCrashInstance.AddToManagers(LayerProvidedByContainer);
            GuiManager.AddWindow(this);
            AddToManagersBottomUp(layerToAddTo);
        }

        /// <summary>
        /// Clears the pause flag, and stops a chain that has played through on its last frame.
        /// </summary>
        public virtual void Activity()
        {
            mIsPaused = false;
            // JustCycled marks the update on which the chain wrapped round; stopping there and
            // setting the last index means a 6-frame Unroll holds frame 5 instead of looping to
            // frame 0.
            if (ScrollSprite.Animate && ScrollSprite.JustCycled)
            {
                ScrollSprite.Animate = false;
                ScrollSprite.CurrentFrameIndex = ScrollSprite.CurrentChain.Count - 1;
            }
            TextJupiterCrashInstance.Activity();
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            // Removing the window as well as the object stops the GuiManager hit-testing the
            // scroll.
            GuiManager.RemoveWindow(this);
            if (ScrollSprite != null)
            {
                SpriteManager.RemoveSprite(ScrollSprite);
            }
            if (TextJupiterCrashInstance != null)
            {
                TextJupiterCrashInstance.Destroy();
                TextJupiterCrashInstance.Detach();
            }
        }

        public virtual void PostInitialize()
        {
            // The previous ShapeManager flag is saved and restored at the end, so suppression
            // lasts only while the children are attached.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // OnClick is subscribed here, before any handler a caller adds later, so each Click
            // switches the chain before the caller's handlers run.
            Click += OnClick;
            if (ScrollSprite.Parent == null)
            {
                // Turns the sprite's world position into an offset before attaching, so attaching
                // does not move it.
                ScrollSprite.CopyAbsoluteToRelative();
                ScrollSprite.AttachTo(this, false);
            }
            ScrollSprite.TextureScale = 1f;
            ScrollSprite.AnimationChains = ScrollAnimationChains;
            // Set on the sprite directly, not through CurrentChainName, so this line leaves
            // Animate as it is.
            ScrollSprite.CurrentChainName = "CurlUp";
            if (TextJupiterCrashInstance.Parent == null)
            {
                TextJupiterCrashInstance.CopyAbsoluteToRelative();
                TextJupiterCrashInstance.AttachTo(this, false);
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // Takes the scroll out without destroying it: it becomes manually updated and stops
            // being a window, and ReAddToManagers can add it back.
            SpriteManager.ConvertToManuallyUpdated(this);
            GuiManager.RemoveWindow(this);
            if (ScrollSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(ScrollSprite);
            }
            TextJupiterCrashInstance.RemoveFromManagers();
        }

        /// <summary>
        /// The label is centred on the scroll, just in front of it; the label's own reset (when it
        /// is added) puts its position back to the scroll's centre.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                TextJupiterCrashInstance.AssignCustomVariables(true);
            }
            TextJupiterCrashInstance.HorizontalAlignment = HorizontalAlignment.Center;
            // Before attachment Z is world depth; once attached, RelativeZ is the offset that
            // moves with the scroll.
            if (TextJupiterCrashInstance.Parent == null)
            {
                TextJupiterCrashInstance.Z = 0.01f;
            }
            else
            {
                TextJupiterCrashInstance.RelativeZ = 0.01f;
            }
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Positions are brought up to date first, because once converted the managers stop
            // updating this object and its children each frame.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(ScrollSprite);
            TextJupiterCrashInstance.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                // A null or empty name throws before any shared state changes.
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            ContentManagerName = contentManagerName;
            // The chains load only the first time a name is seen, while the label's static content
            // is passed the name on every call.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // The global content manager gets no unload callback; the lock guards only
                    // this registration.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ScrollButtonStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                ScrollAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/generalgui/scrollbutton/scrollanimationchains.achx", ContentManagerName);
            }
            TextJupiterCrash.LoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
            // Drops the first entry of each list; a name no longer in LoadedContentManagers makes
            // the next LoadStaticContent for it load the chains again. Empty lists are left as
            // they are.
            if (LoadedContentManagers.Count != 0)
            {
                LoadedContentManagers.RemoveAt(0);
                mRegisteredUnloads.RemoveAt(0);
            }
        }

        public override void Pause(InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        public virtual void SetToIgnorePausing()
        {
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(ScrollSprite);
            TextJupiterCrashInstance.SetToIgnorePausing();
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                // Only the scroll sprite leaves the old layer here; the label moves itself through
                // its own MoveToLayer.
                LayerProvidedByContainer.Remove(ScrollSprite);
            }
            SpriteManager.AddToLayer(ScrollSprite, layerToMoveTo);
            TextJupiterCrashInstance.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        private void OnClick(IWindow callingWindow)
        {
            // Through CurrentChainName, so Unroll restarts only when the scroll is showing another
            // chain.
            CurrentChainName = "Unroll";
        }

        #endregion

        #region IWindow

        /// <summary>
        /// False while paused, hidden (itself or a parent), on a hidden layer, or when the cursor
        /// is outside the layer; otherwise true if the cursor is over the shown scroll.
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
            // Checked only after the pause, visibility and layer tests pass; a scroll at alpha 0
            // counts as absent even while visible.
            if (ScrollSprite.Alpha != 0 && ScrollSprite.AbsoluteVisible && cursor.IsOn3D(ScrollSprite, LayerProvidedByContainer))
            {
                return true;
            }
            return false;
        }

        public void CallClick()
        {
            // Each Call method raises its event with this scroll as the sender and does nothing
            // when no handler is attached; CallClick always reaches OnClick.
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
