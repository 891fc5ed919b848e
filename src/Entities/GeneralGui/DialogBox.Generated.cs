/*
 * Builds the dialog box's visual parts and their states: a dimming sheet, a frame, a speaker
 * portrait and a TextAlphaBeta text, all attached to the entity. Construction always loads through
 * the global content manager, whatever name is passed. It fills the static frame texture and
 * speaker table before PostInitialize attaches the parts. AddToManagers puts the parts on one
 * layer, then AssignCustomVariables resets the box and CustomInitialize runs. The Dimming and
 * ScreenPosition states set the sprite alpha and the contents' Y, and each move re-places the
 * portrait; Activity forwards to the text and then to the message handling in CustomActivity.
 */
using System;
using System.Collections.Generic;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Instructions;
using FlatRedBall.IO.Csv;
using NewBaron.Entities.GeneralGui.Texts;
using Microsoft.Xna.Framework.Graphics;

namespace NewBaron.Entities.GeneralGui
{
    public partial class DialogBox : PositionedObject, IDestroyable, IVisible
    {
        #region Enums

        /// <summary>
        /// Whether the whole screen behind the box is darkened while the box is up.
        /// </summary>
        public enum Dimming
        {
            /// <summary>
            /// Uninitialized is the stored value before any state is set. The getter also returns
            /// Unknown for any number the enum does not define.
            /// </summary>
            Uninitialized = 0,
            Unknown = 1,
            BackgroundDimmed,
            BackgroundNormal
        }

        /// <summary>
        /// Where on the screen the frame, text and portrait sit. The entity itself keeps its own
        /// position, so offsets a screen gives it (such as the Android quarter-pixel shift) stay.
        /// </summary>
        public enum ScreenPosition
        {
            Uninitialized = 0,
            Unknown = 1,
            Top,
            Bottom,
            FarBottom
        }

        #endregion

        #region Fields

        // This is made static so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }

        /// <summary>
        /// Shared frame texture. LoadStaticContent loads it once and PostInitialize assigns it to
        /// the frame.
        /// </summary>
        protected static Texture2D DialogBoxFrame;

        /// <summary>
        /// The speakers' portraits and placement, keyed by SpeakerInfo.Name. Loaded from
        /// speakerinfo.csv beside the entity's other content.
        /// </summary>
        protected static Dictionary<string, NewBaron.DataTypes.SpeakerInfo> SpeakerInfo;

        private Sprite DimmingSprite;
        private Sprite FrameSprite;
        private Sprite PortraitSprite;
        private TextAlphaBeta TextInstance;

        protected Layer LayerProvidedByContainer = null;
        protected bool mVisible = true;
        /// <summary>
        /// Stored as int so the getters can report Unknown for values the enum does not define.
        /// </summary>
        protected int mCurrentDimmingState;
        protected int mCurrentScreenPositionState;

        /// <summary>
        /// The Y of the frame's centre, relative to the entity. The states set it.
        /// </summary>
        private float mContentsY;

        private static object mLockObject = new object();
        private static List<string> mRegisteredUnloads = new List<string>();
        private static List<string> LoadedContentManagers = new List<string>();

        #endregion

        #region Properties

        public Dimming CurrentDimmingState
        {
            get
            {
                // Example: a stored 0 reads as Uninitialized and a stored 7 reads as Unknown.
                if (Enum.IsDefined(typeof(Dimming), mCurrentDimmingState))
                {
                    return (Dimming)mCurrentDimmingState;
                }
                else
                {
                    return Dimming.Unknown;
                }
            }
            set
            {
                mCurrentDimmingState = (int)value;
                // Only the two real states change the sheet. Alpha 0.5 on the black sheet dims the
                // screen and alpha 0 hides it, while Uninitialized and Unknown leave the alpha as
                // it was.
                switch (CurrentDimmingState)
                {
                    case Dimming.BackgroundDimmed:
                        DimmingSprite.Alpha = 0.5f;
                        break;
                    case Dimming.BackgroundNormal:
                        DimmingSprite.Alpha = 0f;
                        break;
                }
            }
        }

        public ScreenPosition CurrentScreenPositionState
        {
            get
            {
                if (Enum.IsDefined(typeof(ScreenPosition), mCurrentScreenPositionState))
                {
                    return (ScreenPosition)mCurrentScreenPositionState;
                }
                else
                {
                    return ScreenPosition.Unknown;
                }
            }
            set
            {
                mCurrentScreenPositionState = (int)value;
                // The camera shows 480 units from -240 to 240, and the frame is 110 units tall.
                switch (CurrentScreenPositionState)
                {
                    // The frame's half height is 55. Top puts the frame from 110 to 220, Bottom
                    // from -205 to -95, and FarBottom from -235 to -125, five units above the
                    // camera's lower edge.
                    case ScreenPosition.Top:
                        ContentsY = 165f;
                        break;
                    case ScreenPosition.Bottom:
                        ContentsY = -150f;
                        break;
                    case ScreenPosition.FarBottom:
                        ContentsY = -180f;
                        break;
                }
            }
        }

        private float ContentsY
        {
            get
            {
                return mContentsY;
            }
            set
            {
                mContentsY = value;
                FrameSprite.RelativeY = value;
                // The top-aligned text sits 40 above the frame's centre. At Bottom (-150) its top
                // is at -110, 15 below the frame's top edge at -95.
                TextInstance.RelativeY = value + TextOffsetY;
                // The portrait's Y is derived from mContentsY, so the portrait is placed again
                // after the field changes.
                PlacePortrait();
            }
        }

        public TextAlphaBeta.ColorCategory TextColor
        {
            get
            {
                return TextInstance.CurrentColorCategoryState;
            }
            set
            {
                TextInstance.CurrentColorCategoryState = value;
            }
        }

        public event EventHandler BeforeVisibleSet;
        public event EventHandler AfterVisibleSet;

        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                // Both events fire on every set with null event args, even when the value does not
                // change.
                if (BeforeVisibleSet != null)
                {
                    BeforeVisibleSet(this, null);
                }
                mVisible = value;
                if (AfterVisibleSet != null)
                {
                    AfterVisibleSet(this, null);
                }
            }
        }

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible
        {
            get
            {
                // The box counts as shown only if it is visible itself and, unless parentage is
                // ignored or the parent is no IVisible, its parent is shown as well.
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

        public DialogBox(string contentManagerName, bool addToManagers)
        {
            // The argument is not used. The box always loads from the global content manager, so
            // its content is not tied to a screen's content manager.
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Loads the frame texture and the speaker table before the parts are built, because
            // PostInitialize sets the frame texture and PlacePortrait reads the table.
            LoadStaticContent(ContentManagerName);
            DimmingSprite = new Sprite();
            DimmingSprite.Name = "DimmingSprite";
            FrameSprite = new Sprite();
            FrameSprite.Name = "FrameSprite";
            PortraitSprite = new Sprite();
            PortraitSprite.Name = "PortraitSprite";
            // The text is created without being added to managers. AddToManagers adds it later
            // with the box's layer.
            TextInstance = new TextAlphaBeta(ContentManagerName, false);
            TextInstance.Name = "TextInstance";

            PostInitialize();
            // States, messages and the dimming colour are set only through AddToManagers, so a box
            // built with addToManagers false keeps its unset values until it is added.
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// The layer given here is the one MoveToDefaultLayer returns to.
        /// </summary>
        public virtual void AddToManagers(Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            mDefaultLayer = layerToAddTo;
            SpriteManager.AddPositionedObject(this);
            SpriteManager.AddToLayer(DimmingSprite, LayerProvidedByContainer);
            SpriteManager.AddToLayer(FrameSprite, LayerProvidedByContainer);
            SpriteManager.AddToLayer(PortraitSprite, LayerProvidedByContainer);
            // The text entity adds itself and its own parts to the same layer.
            TextInstance.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            // CustomInitialize runs last, after AssignCustomVariables has reset the box.
            CustomInitialize();
        }

        public virtual void Activity()
        {
            // The text is updated before CustomActivity handles clicks and typing.
            TextInstance.Activity();
            CustomActivity();
        }

        public virtual void Destroy()
        {
            SpriteManager.RemovePositionedObject(this);
            if (DimmingSprite != null)
            {
                SpriteManager.RemoveSprite(DimmingSprite);
            }
            if (FrameSprite != null)
            {
                SpriteManager.RemoveSprite(FrameSprite);
            }
            if (PortraitSprite != null)
            {
                SpriteManager.RemoveSprite(PortraitSprite);
            }
            if (TextInstance != null)
            {
                // The text is destroyed through its own Destroy and then detached from the box.
                TextInstance.Destroy();
                TextInstance.Detach();
            }
            CustomDestroy();
        }

        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            // Shape-manager adding is suppressed while the parts are attached, and the flag goes
            // back to its previous value afterwards.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Each part is attached only if it has no parent yet, and its current position becomes
            // its offset from the box.
            if (DimmingSprite.Parent == null)
            {
                DimmingSprite.CopyAbsoluteToRelative();
                DimmingSprite.AttachTo(this, false);
            }
            if (FrameSprite.Parent == null)
            {
                FrameSprite.CopyAbsoluteToRelative();
                FrameSprite.AttachTo(this, false);
            }
            // Needs DialogBoxFrame, so LoadStaticContent must have run first.
            FrameSprite.Texture = DialogBoxFrame;
            if (PortraitSprite.Parent == null)
            {
                PortraitSprite.CopyAbsoluteToRelative();
                PortraitSprite.AttachTo(this, false);
            }
            if (TextInstance.Parent == null)
            {
                TextInstance.CopyAbsoluteToRelative();
                TextInstance.AttachTo(this, false);
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        public virtual void AddToManagersBottomUp(Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        public virtual void RemoveFromManagers()
        {
            // Takes the box and its sprites out of automatic updating while keeping the objects,
            // unlike Destroy.
            SpriteManager.ConvertToManuallyUpdated(this);
            if (DimmingSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(DimmingSprite);
            }
            if (FrameSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(FrameSprite);
            }
            if (PortraitSprite != null)
            {
                SpriteManager.RemoveSpriteOneWay(PortraitSprite);
            }
            TextInstance.RemoveFromManagers();
        }

        /// <summary>
        /// Resets the box to a plain one at the bottom: no dimming, normal text colour, no
        /// speaker, shown. Screens hide it right after.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            // With true the text resets itself first, so the settings below are applied after its
            // own.
            if (callOnContainedElements)
            {
                TextInstance.AssignCustomVariables(true);
            }
            // The dimming sprite is a black sheet far larger than the screen, just behind the box.
            DimmingSprite.ColorOperation = ColorOperation.Color;
            DimmingSprite.Red = 0f;
            DimmingSprite.Green = 0f;
            DimmingSprite.Blue = 0f;
            // Half-sizes of 2000 make a 4000-unit square, many times the 480-unit camera height.
            DimmingSprite.ScaleX = 2000f;
            DimmingSprite.ScaleY = 2000f;
            // The Z offsets stack the parts in order: dimming at -1, frame at 0, portrait at 0.1
            // and text at 0.2.
            DimmingSprite.RelativeZ = -1f;
            FrameSprite.ScaleX = FrameHalfWidth;
            FrameSprite.ScaleY = FrameHalfHeight;
            FrameSprite.RelativeX = 0f;
            FrameSprite.RelativeZ = 0f;
            PortraitSprite.ScaleX = 60f;
            PortraitSprite.ScaleY = 60f;
            PortraitSprite.RelativeZ = 0.1f;
            // Stays hidden until PlacePortrait finds the speaker in the table.
            PortraitSprite.Visible = false;
            // The text starts at -240, just right of the portrait, which spans -365 to -245 (-305
            // ± 60). It wraps at 590 units, so it ends at 350, inside the frame's right edge at
            // 370.
            TextInstance.RelativeX = TextLeft;
            TextInstance.RelativeZ = 0.2f;
            TextInstance.DisplayText = "";
            TextInstance.VerticalAlignment = VerticalAlignment.Top;
            TextInstance.TextInstanceHorizontalAlignment = HorizontalAlignment.Left;
            TextInstance.TextInstanceMaxWidth = TextMaxWidth;
            TextInstance.TextInstanceMaxWidthBehavior = MaxWidthBehavior.Wrap;
            // Goes through TextColor, which sets the text's colour-category state.
            TextColor = TextAlphaBeta.ColorCategory.Normal;
            // One empty message from no speaker, until SetMessages gives the real ones.
            mMessages.Clear();
            mMessages.Add("");
            mSpeakers.Clear();
            mSpeakers.Add(null);
            // With one empty message at index 0, CurrentMessage can be read before SetMessages
            // runs.
            mMessageIndex = 0;
            mCharactersShown = 0;
            // Cleared before the position state is set, because that setter calls PlacePortrait,
            // which then hides the portrait.
            mSpeaker = null;
            CurrentDimmingState = Dimming.BackgroundNormal;
            CurrentScreenPositionState = ScreenPosition.Bottom;
            Visible = true;
        }

        public virtual void ConvertToManuallyUpdated()
        {
            // Positions are forced up to date first, so the parts stay where they were last shown.
            this.ForceUpdateDependenciesDeep();
            SpriteManager.ConvertToManuallyUpdated(this);
            SpriteManager.ConvertToManuallyUpdated(DimmingSprite);
            SpriteManager.ConvertToManuallyUpdated(FrameSprite);
            SpriteManager.ConvertToManuallyUpdated(PortraitSprite);
            TextInstance.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// The name must not be empty; content always goes to the global content manager.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // The passed name is replaced here, so every load below, including the text's static
            // content, uses the global manager.
            contentManagerName = FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBallServices.GlobalContentManager;
            // The global name is recorded after the first call, so the texture and speaker table
            // load once. The text's static load and CustomLoadStaticContent still run on every
            // call.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("DialogBoxStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                DialogBoxFrame = FlatRedBallServices.Load<Texture2D>(@"content/entities/generalgui/dialogbox/dialogboxframe.png", ContentManagerName);

                var speakerList = new List<NewBaron.DataTypes.SpeakerInfo>();
                // The CSV rows are read into a list of SpeakerInfo and then into a dictionary
                // keyed by Name. Dictionary.Add throws if two rows share a name.
                CsvFileManager.CsvDeserializeList(typeof(NewBaron.DataTypes.SpeakerInfo), @"content/entities/generalgui/dialogbox/speakerinfo.csv", speakerList);
                SpeakerInfo = new Dictionary<string, NewBaron.DataTypes.SpeakerInfo>();
                foreach (var speaker in speakerList)
                {
                    SpeakerInfo.Add(speaker.Name, speaker);
                }
            }
            TextAlphaBeta.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
        }

        public virtual void SetToIgnorePausing()
        {
            // Keeps instructions on the box, its three sprites and the text running while the
            // InstructionManager is paused.
            InstructionManager.IgnorePausingFor(this);
            InstructionManager.IgnorePausingFor(DimmingSprite);
            InstructionManager.IgnorePausingFor(FrameSprite);
            InstructionManager.IgnorePausingFor(PortraitSprite);
            TextInstance.SetToIgnorePausing();
        }

        public virtual void MoveToLayer(Layer layerToMoveTo)
        {
            // Sprites can only be in one layer at a time, so they leave the old one first.
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(DimmingSprite);
                LayerProvidedByContainer.Remove(FrameSprite);
                LayerProvidedByContainer.Remove(PortraitSprite);
            }
            SpriteManager.AddToLayer(DimmingSprite, layerToMoveTo);
            SpriteManager.AddToLayer(FrameSprite, layerToMoveTo);
            SpriteManager.AddToLayer(PortraitSprite, layerToMoveTo);
            // The text moves its own parts. The new layer is then recorded for the next move.
            TextInstance.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        #endregion
    }
}
