/*
 * Draws one labelled choice button from a sprite and a text entity, both attached to this object,
 * and registers it with the GuiManager as a window so the cursor can hit-test and click it.
 * Construction loads the shared animation chains for the given content manager, builds and
 * attaches the sprite and label, and then, if asked, adds everything to the managers, which also
 * applies the label's alignment and depth. Setting CurrentState swaps the sprite between its two
 * chains. The static content fields and ContentManagerName are shared by all instances, so the
 * last content manager name passed in is the one later calls use.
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
    /// One choice of an option row (On or Off) with its label. Enabled shows the choice as the one
    /// in force and Disabled as the other; both take clicks. While it is in the managers it is a
    /// window of the GuiManager, found by the cursor through its sprite.
    /// </summary>
    public class OptionsButton : PositionedObject, IDestroyable, IVisible, IWindow
    {
        #region Enums

        /// <summary>
        /// The numbers matter because the state is stored as an int: Uninitialized is 0, the value
        /// of a fresh field, and Enabled and Disabled follow as 2 and 3.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            Enabled,
            Disabled
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Loaded once per content manager name by LoadStaticContent and shared by every instance;
        /// PostInitialize hands this list to each new sprite, and CurrentState picks chains from it
        /// by name.
        /// </summary>
        protected static AnimationChainList OptionsButtonAnimationChains;

        /// <summary>
        /// Raw backing value of CurrentState; stays 0, read as Uninitialized, until the setter
        /// runs.
        /// </summary>
        protected int mCurrentState;
        /// <summary>
        /// Set by Pause and cleared by the next Activity; while it is true HasCursorOver reports
        /// false, so a paused button takes no clicks.
        /// </summary>
        protected bool mIsPaused;
        protected bool mVisible = true;
        /// <summary>
        /// The layer the sprite and label were last added to; null means no layer. HasCursorOver
        /// and MoveToLayer read it.
        /// </summary>
        protected Layer LayerProvidedByContainer;

        private Sprite ButtonSprite;
        private TextJupiterCrash TextJupiterCrashInstance;

        private static object mLockObject = new object();
        /// <summary>
        /// Content manager names whose unload callback is already registered, so a listed name is
        /// not registered again.
        /// </summary>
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

        /// <summary>
        /// Enabled shows the sprite's "Enabled" chain, Disabled its "Disabled" chain.
        /// </summary>
        public VariableState CurrentState
        {
            get
            {
                // Enum.IsDefined checks the raw int against the declared values, so an int such as
                // 7 reads back as Unknown instead of as an undeclared enum value.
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
                // Reads back through the getter, so only Enabled and Disabled change the chain;
                // setting Uninitialized or Unknown stores the value and leaves the sprite on its
                // previous chain.
                switch (CurrentState)
                {
                    case VariableState.Enabled:
                        ButtonSprite.CurrentChainName = "Enabled";
                        break;
                    case VariableState.Disabled:
                        ButtonSprite.CurrentChainName = "Disabled";
                        break;
                }
            }
        }

        public string TextJupiterCrashInstanceDisplayText
        {
            get { return TextJupiterCrashInstance.DisplayText; }
            set { TextJupiterCrashInstance.DisplayText = value; }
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
                // Every IVisible ancestor must be visible too unless parent visibility is ignored,
                // and a parent that is not IVisible never hides it. Example: Visible true under a
                // hidden IVisible parent gives false, and true once IgnoresParentVisibility is
                // set.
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
        /// ContentManagerName is set first because InitializeEntity loads content and creates the
        /// label through it.
        /// </summary>
        public OptionsButton(string contentManagerName, bool addToManagers)
        {
            ContentManagerName = contentManagerName;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Must come first: PostInitialize gives the loaded chains to the sprite, and the
            // label's constructor needs its own static content.
            LoadStaticContent(ContentManagerName);
            ButtonSprite = new Sprite();
            ButtonSprite.Name = "ButtonSprite";
            // Created with false so the label is not added on its own; AddToManagers adds it on
            // this button's layer.
            TextJupiterCrashInstance = new TextJupiterCrash(ContentManagerName, false);
            TextJupiterCrashInstance.Name = "TextJupiterCrashInstance";

            // Attachment happens whether or not addToManagers is true, so a button kept off the
            // managers still has its sprite and label positioned relative to it.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Unlike AddToManagers this skips AddToManagersBottomUp, so the label's alignment and
        /// depth and Visible keep their current values; it puts back a button taken out by
        /// RemoveFromManagers.
        /// </summary>
        public virtual void ReAddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(ButtonSprite, LayerProvidedByContainer);
            TextJupiterCrashInstance.ReAddToManagers(LayerProvidedByContainer);
            GuiManager.AddWindow(this);
        }

        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(ButtonSprite, LayerProvidedByContainer);
            TextJupiterCrashInstance.AddToManagers(LayerProvidedByContainer);
            GuiManager.AddWindow(this);
            AddToManagersBottomUp(layerToAddTo);
        }

        public virtual void Activity()
        {
            // Clears the flag set by Pause, so the button is clickable again from its first update
            // after a pause.
            mIsPaused = false;
            TextJupiterCrashInstance.Activity();
        }

        public virtual void Destroy()
        {
            // Removing the window as well as the object stops the GuiManager hit-testing it; the
            // label is destroyed and then detached from this object.
            SpriteManager.RemovePositionedObject(this);
            GuiManager.RemoveWindow(this);
            if (ButtonSprite != null)
            {
                SpriteManager.RemoveSprite(ButtonSprite);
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
            if (ButtonSprite.Parent == null)
            {
                // Turns the sprite's world position into an offset before attaching, so attaching
                // does not move it: a sprite at X 5 with the button at 0 gets RelativeX 5.
                ButtonSprite.CopyAbsoluteToRelative();
                ButtonSprite.AttachTo(this, false);
            }
            ButtonSprite.TextureScale = 1f;
            ButtonSprite.AnimationChains = OptionsButtonAnimationChains;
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

        /// <summary>
        /// Takes the button out without destroying it: it becomes manually updated and stops being
        /// a window, and ReAddToManagers can add it back.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            SpriteManager.ConvertToManuallyUpdated(this);
            GuiManager.RemoveWindow(this);
            if (ButtonSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(ButtonSprite);
            }
            TextJupiterCrashInstance.RemoveFromManagers();
        }

        /// <summary>
        /// The label is centred on the sprite, just in front of it.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                TextJupiterCrashInstance.AssignCustomVariables(true);
            }
            TextJupiterCrashInstance.HorizontalAlignment = HorizontalAlignment.Center;
            // Before attachment Z is world depth; once attached, RelativeZ is the offset that
            // moves with the button.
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
            // Positions are brought up to date first, because once converted the managers no
            // longer update this object and its children each frame.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(ButtonSprite);
            TextJupiterCrashInstance.ConvertToManuallyUpdated();
        }

        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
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
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("OptionsButtonStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                OptionsButtonAnimationChains = FlatRedBallServices.Load<AnimationChainList>(@"content/entities/generalgui/optionsbutton/optionsbuttonanimationchains.achx", ContentManagerName);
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
            InstructionManager.IgnorePausingFor(ButtonSprite);
            TextJupiterCrashInstance.SetToIgnorePausing();
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            // Only the sprite leaves the old layer here; the label moves itself through its own
            // MoveToLayer.
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(ButtonSprite);
            }
            SpriteManager.AddToLayer(ButtonSprite, layerToMoveTo);
            TextJupiterCrashInstance.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion

        #region IWindow

        /// <summary>
        /// False while paused, hidden (itself or a parent), on a hidden layer, or when the cursor
        /// is outside the layer; otherwise true if the cursor is over the shown sprite.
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
            // A sprite at alpha 0 counts as absent, so a fully faded button cannot be clicked even
            // while visible.
            if (ButtonSprite.Alpha != 0 && ButtonSprite.AbsoluteVisible && cursor.IsOn3D(ButtonSprite, LayerProvidedByContainer))
            {
                return true;
            }
            return false;
        }

        public void CallClick()
        {
            // Each Call method raises its event with this button as the sender and does nothing
            // when no handler is attached.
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
