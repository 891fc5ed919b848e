/*
 * Runs a fading popup that shows, for one selected color, two "strong" color icons and two "weak"
 * color icons under localized captions, plus a selection bar that moves to one of five rows.
 * Construction loads a shared scene and clones four sprites from it. It then creates the icon,
 * caption and frame children, attaches everything to this object in PostInitialize, and registers
 * it all with the engine managers, where AssignCustomVariables resets the default layout.
 * VariableState picks the icon colors, bar row and helper masks, while Opacity drives Alpha, which
 * OnAfterAlphaSet copies to the frame, captions and sprites. Timed changes set velocities and
 * schedule an instruction that zeroes them and snaps to the exact state. FadeIn and FadeOut pair
 * the opacity tween with staggered icon animations, and CustomActivity starts FadeOut by itself
 * once the popup is opaque, nothing is pending and the primary cursor button is up.
 */
using FlatRedBall.Instructions;

namespace NewBaron.Entities.RoomFilling
{
	/// <summary>
	/// Derives from PositionedObject so the children attached in PostInitialize follow its
	/// position. IDestroyable and IVisible let a container destroy it and query its visibility
	/// chain through Visible, AbsoluteVisible and the explicit IVisible.Parent.
	/// </summary>
	public class ColorStrengthPopup : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
	{
		#region Fields/Properties

		/// <summary>
		/// Guards only the check-and-add on mRegisteredUnloads in LoadStaticContent; the
		/// LoadedContentManagers check and add just before it run outside the lock.
		/// </summary>
		private static object mLockObject = new object();
		/// <summary>
		/// Names of content managers that already have UnloadStaticContent registered, so a name
		/// gets the unload callback at most once.
		/// </summary>
		private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Names for which SceneFile has already been loaded. LoadStaticContent checks it so the
		/// scene loads once per name, while the children's static content is requested on every
		/// call regardless.
		/// </summary>
		private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Scene shared by every instance. InitializeEntity clones four named sprites out of it, so
		/// LoadStaticContent must have filled it before any popup is built.
		/// </summary>
		protected static FlatRedBall.Scene SceneFile;

		/// <summary>
		/// The upper icon pair, placed at Y 45 near the T_Strong caption at X -22 and 22. Their
		/// color states are set by CurrentState, InterpolateToState, InterpolateBetween and
		/// AssignCustomVariables through the pass-through properties.
		/// </summary>
		private NewBaron.Entities.GeneralGui.ColorIcon StrongColorIcon1;
		private NewBaron.Entities.GeneralGui.ColorIcon StrongColorIcon2;
		/// <summary>
		/// The lower icon pair, placed at Y -60 near the T_Weak caption, using the same X offsets
		/// of -22 and 22 as the upper pair.
		/// </summary>
		private NewBaron.Entities.GeneralGui.ColorIcon WeakColorIcon1;
		private NewBaron.Entities.GeneralGui.ColorIcon WeakColorIcon2;
		/// <summary>
		/// Caption children. This one shows the translated T_Weak key at Y -15 and the next one
		/// T_Strong at Y 95, both centered, black and limited to 145 units without wrapping.
		/// </summary>
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextAlphaBetaInstance;
		private NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta TextAlphaBetaInstance2;
		/// <summary>
		/// Background frame behind the icons and bar, raised 11 units above the popup's origin; its
		/// Alpha follows the popup's through OnAfterAlphaSet.
		/// </summary>
		private NewBaron.Entities.Misc.FrameWithBorder BGFrameWithBorderInstance;
		/// <summary>
		/// The selection bar is made of this end cap and the body sprite below. Every state change
		/// moves both to the same row Y, and they share one alpha value.
		/// </summary>
		private FlatRedBall.Sprite SelectionEndCapSprite;
		private FlatRedBall.Sprite SelectionBodySprite;
		/// <summary>
		/// Helper masks at Y 118, above the top row, and at Y -95, below the bottom row. Only
		/// WhiteSelected shows the top one and only GreenSelected the bottom one.
		/// </summary>
		private FlatRedBall.Sprite TopHelperMaskSprite;
		private FlatRedBall.Sprite BotHelperMaskSprite;

		/// <summary>
		/// Backing value for Alpha. Nothing during construction assigns Alpha, so it reads 0 and
		/// the children keep their own alpha until the first assignment fires OnAfterAlphaSet.
		/// </summary>
		private float mAlpha;
		/// <summary>
		/// Change of Alpha per second, applied by Activity only while nonzero.
		/// InterpolateToState(Opacity) sets it, StopStateInterpolation(Opacity) zeroes it, and
		/// FadeIn reads it so a fade-in already underway is not restarted.
		/// </summary>
		public float AlphaVelocity;
		/// <summary>
		/// Layer the popup and its children were last added or moved to. MoveToLayer removes the
		/// four sprites from it before adding them to the new one; null means they were added with
		/// no layer.
		/// </summary>
		protected FlatRedBall.Graphics.Layer LayerProvidedByContainer;
		/// <summary>
		/// Set to true by Pause after the base class has paused the object's instructions.
		/// </summary>
		protected bool mIsPaused;

		/// <summary>
		/// Seconds for both the fade-in and the fade-out opacity tween. Fading in from Alpha 0 sets
		/// AlphaVelocity to (1 - 0) / 0.2 = 5 per second, and fading out from 1 gives -5.
		/// </summary>
		private const float fadeTime = 0.2f;
		/// <summary>
		/// True from the start of a fade-in until FadeOut's delayed setter clears it, so FadeIn
		/// does not retrigger while the popup is shown or still shrinking.
		/// </summary>
		private bool mDidFadeIn;
		/// <summary>
		/// Public with a setter so FadeOut can reset it by name through Set("DidFadeIn"); renaming
		/// the property means changing that string too.
		/// </summary>
		public bool DidFadeIn
		{
			get
			{
				return mDidFadeIn;
			}
			set
			{
				mDidFadeIn = value;
			}
		}

		// This is made global so that static lazy-loaded content can access it.
		public static string ContentManagerName {get; set;}
        /// <summary>
        /// Static value exposed only through LoadingState; it starts as Uninitialized and changes
        /// only when LoadingState is assigned.
        /// </summary>
        private static VariableState mLoadingState = VariableState.Uninitialized;

        #region State Interpolation

        /// <summary>
        /// The color the popup presents. Uninitialized is 0 and Unknown 1; the rest count on from 2
        /// for BlackSelected to 6 for RedSelected, and these ints are what mCurrentState stores.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0,
            Unknown = 1,
            BlackSelected,
            BlueSelected,
            WhiteSelected,
            GreenSelected,
            RedSelected
        }
        /// <summary>
        /// Opacity states kept in mCurrentOpacityState: after the two sentinel values, Opaque is 2
        /// and Transparent 3. Only Opaque and Transparent change Alpha.
        /// </summary>
        public enum Opacity
        {
            Uninitialized = 0,
            Unknown = 1,
            Opaque,
            Transparent
        }
        /// <summary>
        /// Derives the state from the stored int, so an int that is not a defined member reads back
        /// as Unknown; the field's default 0 reads as Uninitialized.
        /// </summary>
        public ColorStrengthPopup.VariableState CurrentState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(ColorStrengthPopup.VariableState), mCurrentState))
                {
                    return (ColorStrengthPopup.VariableState)mCurrentState;
                }
                else
                {
                    return ColorStrengthPopup.VariableState.Unknown;
                }
            }
            set
            {
                // The int is stored before the switch, which then reads it back through the
                // getter. For Uninitialized and Unknown no case matches, so only the stored value
                // changes and nothing on screen moves.
                mCurrentState = (int)value;
                switch (CurrentState)
                {
                    // Each selected case makes the popup visible, sets the four icon colors, moves
                    // both bar sprites to the row's Y and sets both masks. Rows by Y are White
                    // 100, Blue 56, Black 12, Red -32 and Green -78, so neighboring rows are 44
                    // apart except the last gap, which is 46.
                    case VariableState.BlackSelected:
                        {
                            Visible = true;
                            StrongColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                            StrongColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                            WeakColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                            WeakColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                            // The Parent check chooses between absolute and relative Y. Once
                            // PostInitialize has attached the sprite to this popup, the relative
                            // branch is taken. The property used in the first branch makes the
                            // same choice again.
                            if (SelectionBodySprite.Parent == null)
                            {
                                this.SelectionBodySpriteY = 12f;
                            }
                            else
                            {
                                SelectionBodySprite.RelativeY = 12f;
                            }
                            if (SelectionEndCapSprite.Parent == null)
                            {
                                this.SelectionEndCapSpriteY = 12f;
                            }
                            else
                            {
                                SelectionEndCapSprite.RelativeY = 12f;
                            }
                            // BlackSelected sits in the middle of the bar's travel, away from both
                            // ends, so it hides both masks.
                            TopHelperMaskSpriteVisible = false;
                            BotHelperMaskSpriteVisible = false;
                        }
                        break;
                    // Blue row at Y 56, one step below White; like the other middle rows it hides
                    // both masks.
                    case VariableState.BlueSelected:
                        {
                            Visible = true;
                            StrongColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                            StrongColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                            WeakColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                            WeakColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                            if (SelectionBodySprite.Parent == null)
                            {
                                this.SelectionBodySpriteY = 56f;
                            }
                            else
                            {
                                SelectionBodySprite.RelativeY = 56f;
                            }
                            if (SelectionEndCapSprite.Parent == null)
                            {
                                this.SelectionEndCapSpriteY = 56f;
                            }
                            else
                            {
                                SelectionEndCapSprite.RelativeY = 56f;
                            }
                            TopHelperMaskSpriteVisible = false;
                            BotHelperMaskSpriteVisible = false;
                        }
                        break;
                    // White is the top row at Y 100, the same Y the bar is given by PostInitialize
                    // and AssignCustomVariables.
                    case VariableState.WhiteSelected:
                        {
                            Visible = true;
                            StrongColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                            StrongColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                            WeakColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                            WeakColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                            if (SelectionBodySprite.Parent == null)
                            {
                                this.SelectionBodySpriteY = 100f;
                            }
                            else
                            {
                                SelectionBodySprite.RelativeY = 100f;
                            }
                            if (SelectionEndCapSprite.Parent == null)
                            {
                                this.SelectionEndCapSpriteY = 100f;
                            }
                            else
                            {
                                SelectionEndCapSprite.RelativeY = 100f;
                            }
                            // WhiteSelected is the only state that shows the top mask, the one
                            // placed just above this row at Y 118.
                            TopHelperMaskSpriteVisible = true;
                            BotHelperMaskSpriteVisible = false;
                        }
                        break;
                    // Green is the bottom row at Y -78.
                    case VariableState.GreenSelected:
                        {
                            Visible = true;
                            StrongColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                            StrongColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                            WeakColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                            WeakColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                            if (SelectionBodySprite.Parent == null)
                            {
                                this.SelectionBodySpriteY = -78f;
                            }
                            else
                            {
                                SelectionBodySprite.RelativeY = -78f;
                            }
                            if (SelectionEndCapSprite.Parent == null)
                            {
                                this.SelectionEndCapSpriteY = -78f;
                            }
                            else
                            {
                                SelectionEndCapSprite.RelativeY = -78f;
                            }
                            TopHelperMaskSpriteVisible = false;
                            // GreenSelected is the only state that shows the bottom mask, placed
                            // just below this row at Y -95.
                            BotHelperMaskSpriteVisible = true;
                        }
                        break;
                    // Red row at Y -32, between Black and Green; both masks are hidden.
                    case VariableState.RedSelected:
                        {
                            Visible = true;
                            StrongColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                            StrongColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                            WeakColorIcon1CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                            WeakColorIcon2CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                            if (SelectionBodySprite.Parent == null)
                            {
                                this.SelectionBodySpriteY = -32f;
                            }
                            else
                            {
                                SelectionBodySprite.RelativeY = -32f;
                            }
                            if (SelectionEndCapSprite.Parent == null)
                            {
                                this.SelectionEndCapSpriteY = -32f;
                            }
                            else
                            {
                                SelectionEndCapSprite.RelativeY = -32f;
                            }
                            TopHelperMaskSpriteVisible = false;
                            BotHelperMaskSpriteVisible = false;
                        }
                        break;
                }
            }
        }
        public ColorStrengthPopup.Opacity CurrentOpacityState
        {
            get
            {
                // Same scheme as CurrentState: an int that is not a defined Opacity member reads
                // as Unknown.
                if (System.Enum.IsDefined(typeof(ColorStrengthPopup.Opacity), mCurrentOpacityState))
                {
                    return (ColorStrengthPopup.Opacity)mCurrentOpacityState;
                }
                else
                {
                    return ColorStrengthPopup.Opacity.Unknown;
                }
            }
            set
            {
                // Opaque and Transparent write Alpha as exactly 1 or 0, which fires AfterAlphaSet
                // and pushes the value to the frame, captions and sprites; the sentinel values
                // only store the int.
                mCurrentOpacityState = (int)value;
                switch (CurrentOpacityState)
                {
                    case Opacity.Opaque:
                        {
                            Alpha = 1f;
                        }
                        break;
                    case Opacity.Transparent:
                        {
                            Alpha = 0f;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Pass-through to the child icon's own state. Its setter is how the color states,
        /// interpolation and defaults recolor the icon, so the icon's state is the single source of
        /// truth.
        /// </summary>
        public NewBaron.Entities.GeneralGui.ColorIcon.VariableState StrongColorIcon1CurrentState
        {
            get
            {
                return StrongColorIcon1.CurrentState;
            }
            set
            {
                StrongColorIcon1.CurrentState = value;
            }
        }
        public NewBaron.Entities.GeneralGui.ColorIcon.VariableState StrongColorIcon2CurrentState
        {
            get
            {
                return StrongColorIcon2.CurrentState;
            }
            set
            {
                StrongColorIcon2.CurrentState = value;
            }
        }
        public NewBaron.Entities.GeneralGui.ColorIcon.VariableState WeakColorIcon1CurrentState
        {
            get
            {
                return WeakColorIcon1.CurrentState;
            }
            set
            {
                WeakColorIcon1.CurrentState = value;
            }
        }
        public NewBaron.Entities.GeneralGui.ColorIcon.VariableState WeakColorIcon2CurrentState
        {
            get
            {
                return WeakColorIcon2.CurrentState;
            }
            set
            {
                WeakColorIcon2.CurrentState = value;
            }
        }

        /// <summary>
        /// Z of the bar body in whatever frame applies: absolute while unattached, relative to this
        /// popup once attached. The other Z and Y accessors that follow use the same rule for their
        /// sprite.
        /// </summary>
        public float SelectionBodySpriteZ
        {
            get
            {
                if (SelectionBodySprite.Parent == null)
                    return SelectionBodySprite.Z;
                else
                    return SelectionBodySprite.RelativeZ;
            }
            set
            {
                if (SelectionBodySprite.Parent == null)
                    SelectionBodySprite.Z = value;
                else
                    SelectionBodySprite.RelativeZ = value;
            }
        }

        public float SelectionEndCapSpriteZ
        {
            get
            {
                if (SelectionEndCapSprite.Parent == null)
                    return SelectionEndCapSprite.Z;
                else
                    return SelectionEndCapSprite.RelativeZ;
            }
            set
            {
                if (SelectionEndCapSprite.Parent == null)
                    SelectionEndCapSprite.Z = value;
                else
                    SelectionEndCapSprite.RelativeZ = value;
            }
        }


        public float SelectionBodySpriteY
        {
            get
            {
                if (SelectionBodySprite.Parent == null)
                    return SelectionBodySprite.Y;
                else
                    return SelectionBodySprite.RelativeY;
            }
            set
            {
                if (SelectionBodySprite.Parent == null)
                    SelectionBodySprite.Y = value;
                else
                    SelectionBodySprite.RelativeY = value;
            }
        }
        public float SelectionEndCapSpriteY
        {
            get
            {
                if (SelectionEndCapSprite.Parent == null)
                    return SelectionEndCapSprite.Y;
                else
                    return SelectionEndCapSprite.RelativeY;
            }
            set
            {
                if (SelectionEndCapSprite.Parent == null)
                    SelectionEndCapSprite.Y = value;
                else
                    SelectionEndCapSprite.RelativeY = value;
            }
        }
        /// <summary>
        /// Direct pass-through to the sprite's Visible flag; the state setters and
        /// InterpolateBetween switch the masks through this property and the next.
        /// </summary>
        public bool TopHelperMaskSpriteVisible
        {
            get
            {
                return TopHelperMaskSprite.Visible;
            }
            set
            {
                TopHelperMaskSprite.Visible = value;
            }
        }
        public bool BotHelperMaskSpriteVisible
        {
            get
            {
                return BotHelperMaskSprite.Visible;
            }
            set
            {
                BotHelperMaskSprite.Visible = value;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised around every Alpha assignment, even when the value does not change.
        /// PostInitialize subscribes OnAfterAlphaSet to AfterAlphaSet, which is how children follow
        /// the popup's alpha.
        /// </summary>
        public event System.EventHandler BeforeAlphaSet;
        public event System.EventHandler AfterAlphaSet;
        public float Alpha
        {
            get
            {
                return mAlpha;
            }
            set
            {
                // Handlers receive null event args, so subscribers must read the sender or the
                // property rather than the args.
                if (BeforeAlphaSet != null)
                    BeforeAlphaSet(this, null);
                mAlpha = value;
                if (AfterAlphaSet != null)
                    AfterAlphaSet(this, null);
            }
        }

        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;
        protected bool mVisible = true;
        /// <summary>
        /// Only stores the flag between the Before and After events; AbsoluteVisible is what
        /// combines it with the parent chain. The states, FadeIn and FadeOut's delayed setter are
        /// the writers in this class.
        /// </summary>
        public virtual bool Visible
        {
            get
            {
                return mVisible;
            }
            set
            {
                if (BeforeVisibleSet != null)
                    BeforeVisibleSet(this, null);
                mVisible = value;
                if (AfterVisibleSet != null)
                    AfterVisibleSet(this, null);
            }
        }

        /// <summary>
        /// When true, AbsoluteVisible depends only on this popup's own Visible, whatever the
        /// parent's state.
        /// </summary>
        public bool IgnoresParentVisibility { get; set; }

        /// <summary>
        /// True only when Visible is set and the parent, if there is one that implements IVisible
        /// and is not ignored, is itself absolutely visible. Example: a visible popup attached to a
        /// hidden IVisible parent reads false, while one attached to a parent that is not IVisible
        /// reads true.
        /// </summary>
        public bool AbsoluteVisible
        {
            get 
            {
                return 
                    Visible &&
                    (
                        Parent == null ||
                        IgnoresParentVisibility ||
                        !(Parent is FlatRedBall.Graphics.IVisible) ||
                        (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
            }
        }

        /// <summary>
        /// Explicit IVisible member: the parent is reported only when it implements IVisible and
        /// null otherwise, matching the test in AbsoluteVisible.
        /// </summary>
        FlatRedBall.Graphics.IVisible FlatRedBall.Graphics.IVisible.Parent
        {
            get
            {
                if (this.Parent != null && this.Parent is FlatRedBall.Graphics.IVisible)
                {
                    return this.Parent as FlatRedBall.Graphics.IVisible;
                }

                return null;

            }
        }
        #endregion

		/// <summary>
		/// Kept as an int so the getter can detect values outside VariableState. InterpolateBetween
		/// writes it directly, which avoids the setter's snapping.
		/// </summary>
		protected int mCurrentState;
		/// <summary>
		/// Same scheme for Opacity; InterpolateBetween(Opacity) writes it directly, while other
		/// code goes through CurrentOpacityState.
		/// </summary>
		protected int mCurrentOpacityState;
		
        
        #endregion

		#region Constructors

		/// <summary>
		/// Reads the current screen's content manager name, so a screen must be active; the chained
		/// constructor then sets that name aside as described below.
		/// </summary>
		public ColorStrengthPopup() 
			: this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
		{
			
		}
			
		/// <summary>
		/// Same as the parameterless form but with a given name; the popup still adds itself to the
		/// managers.
		/// </summary>
		public ColorStrengthPopup(string contentManagerName) 
			: this(contentManagerName, true)
		{
		}
		
		/// <summary>
		/// Pass false for addToManagers when a container will register the popup itself, for
		/// example through AddToManagers with its own layer.
		/// </summary>
		public ColorStrengthPopup(string contentManagerName, bool addToManagers) 
			: base()
		{
		    // Every constructor ends here, and whatever name was passed, the static
		    // ContentManagerName becomes the global content manager, so the scene and every child
		    // load into it.
		    ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;


			// Runs after the static name is set, because InitializeEntity loads content and builds
			// children with that name.
			InitializeEntity(addToManagers);
		}

		

		#endregion

		#region Methods

        /// <summary>
        /// Order matters here. LoadStaticContent fills SceneFile before any sprite is cloned from
        /// it. Children are built with addToManagers false so this method decides when they are
        /// registered, and PostInitialize attaches and lays everything out before AddToManagers
        /// runs.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);
            StrongColorIcon1 = new NewBaron.Entities.GeneralGui.ColorIcon(ContentManagerName, false);
            StrongColorIcon1.Name = "StrongColorIcon1";
            StrongColorIcon2 = new NewBaron.Entities.GeneralGui.ColorIcon(ContentManagerName, false);
            StrongColorIcon2.Name = "StrongColorIcon2";
            WeakColorIcon1 = new NewBaron.Entities.GeneralGui.ColorIcon(ContentManagerName, false);
            WeakColorIcon1.Name = "WeakColorIcon1";
            WeakColorIcon2 = new NewBaron.Entities.GeneralGui.ColorIcon(ContentManagerName, false);
            WeakColorIcon2.Name = "WeakColorIcon2";
            TextAlphaBetaInstance = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
            TextAlphaBetaInstance.Name = "TextAlphaBetaInstance";
            TextAlphaBetaInstance2 = new NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta(ContentManagerName, false);
            TextAlphaBetaInstance2.Name = "TextAlphaBetaInstance2";
            BGFrameWithBorderInstance = new NewBaron.Entities.Misc.FrameWithBorder(ContentManagerName, false);
            BGFrameWithBorderInstance.Name = "BGFrameWithBorderInstance";
            // Clone gives each popup its own sprites, so moving or fading one instance's bar
            // leaves the shared scene and other instances untouched.
            SelectionEndCapSprite = ((FlatRedBall.Sprite)SceneFile.Sprites.FindByName("selectionendsprite1")).Clone();
            SelectionBodySprite = ((FlatRedBall.Sprite)SceneFile.Sprites.FindByName("selectionbodysprite1")).Clone();
            TopHelperMaskSprite = ((FlatRedBall.Sprite)SceneFile.Sprites.FindByName("helpermask1")).Clone();
            BotHelperMaskSprite = ((FlatRedBall.Sprite)SceneFile.Sprites.FindByName("helpermaskFlip")).Clone();

            // PostInitialize runs once per instance from here; each extra call would subscribe
            // OnAfterAlphaSet again and attach nothing new.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Registers the popup, its children and its four sprites again on the given layer, as
        /// AddToManagers does. It skips AddToManagersBottomUp and CustomInitialize, so layout and
        /// states set since the popup was removed are kept.
        /// </summary>
        public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            StrongColorIcon1.ReAddToManagers(LayerProvidedByContainer);
            StrongColorIcon2.ReAddToManagers(LayerProvidedByContainer);
            WeakColorIcon1.ReAddToManagers(LayerProvidedByContainer);
            WeakColorIcon2.ReAddToManagers(LayerProvidedByContainer);
            TextAlphaBetaInstance.ReAddToManagers(LayerProvidedByContainer);
            TextAlphaBetaInstance2.ReAddToManagers(LayerProvidedByContainer);
            BGFrameWithBorderInstance.ReAddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(SelectionEndCapSprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(SelectionBodySprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(TopHelperMaskSprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(BotHelperMaskSprite, LayerProvidedByContainer);
        }

        /// <summary>
        /// Records the layer first because every child and sprite below is added to
        /// LayerProvidedByContainer; a null layer adds them with no layer.
        /// </summary>
        public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            StrongColorIcon1.AddToManagers(LayerProvidedByContainer);
            StrongColorIcon2.AddToManagers(LayerProvidedByContainer);
            WeakColorIcon1.AddToManagers(LayerProvidedByContainer);
            WeakColorIcon2.AddToManagers(LayerProvidedByContainer);
            TextAlphaBetaInstance.AddToManagers(LayerProvidedByContainer);
            TextAlphaBetaInstance2.AddToManagers(LayerProvidedByContainer);
            BGFrameWithBorderInstance.AddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(SelectionEndCapSprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(SelectionBodySprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(TopHelperMaskSprite, LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(BotHelperMaskSprite, LayerProvidedByContainer);

            // Runs after registration. AssignCustomVariables(false) resets the icons, captions,
            // bar and masks to their defaults, so any state set on the popup before this call is
            // overwritten.
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }

        /// <summary>
        /// Per-frame update the owner must call: it advances Alpha, then each child's Activity in
        /// field order, then CustomActivity, which may start a fade-out.
        /// </summary>
        public virtual void Activity()
        {
            // We do this first so that the CustomActivity can override.
            // This used to be called last, but it makes more sense to me to call
            // it first.
            if (AlphaVelocity != 0)
            {
                // Example: with AlphaVelocity 5 and a 0.016-second frame, Alpha rises by 0.08.
                // Nothing clamps it here; the scheduled StopStateInterpolation sets the exact 1 or
                // 0 when the tween's time is up.
                Alpha += AlphaVelocity * FlatRedBall.TimeManager.SecondDifference;
            }

            StrongColorIcon1.Activity();
            StrongColorIcon2.Activity();
            WeakColorIcon1.Activity();
            WeakColorIcon2.Activity();
            TextAlphaBetaInstance.Activity();
            TextAlphaBetaInstance2.Activity();
            BGFrameWithBorderInstance.Activity();



            CustomActivity();


        }

        /// <summary>
        /// Removes this popup from the SpriteManager first, then destroys and detaches each child
        /// and removes each cloned sprite, and ends with CustomDestroy. The null checks let it run
        /// on a popup whose construction stopped partway.
        /// </summary>
        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);

            if (StrongColorIcon1 != null)
            {
                StrongColorIcon1.Destroy();
                // Detaching after Destroy breaks the link to this popup, so the destroyed child is
                // no longer one of its attached children.
                StrongColorIcon1.Detach();
            }
            if (StrongColorIcon2 != null)
            {
                StrongColorIcon2.Destroy();
                StrongColorIcon2.Detach();
            }
            if (WeakColorIcon1 != null)
            {
                WeakColorIcon1.Destroy();
                WeakColorIcon1.Detach();
            }
            if (WeakColorIcon2 != null)
            {
                WeakColorIcon2.Destroy();
                WeakColorIcon2.Detach();
            }
            if (TextAlphaBetaInstance != null)
            {
                TextAlphaBetaInstance.Destroy();
                TextAlphaBetaInstance.Detach();
            }
            if (TextAlphaBetaInstance2 != null)
            {
                TextAlphaBetaInstance2.Destroy();
                TextAlphaBetaInstance2.Detach();
            }
            if (BGFrameWithBorderInstance != null)
            {
                BGFrameWithBorderInstance.Destroy();
                BGFrameWithBorderInstance.Detach();
            }
            if (SelectionEndCapSprite != null)
            {
                // The sprites are engine objects without their own Destroy, so they are taken out
                // through the SpriteManager instead.
                FlatRedBall.SpriteManager.RemoveSprite(SelectionEndCapSprite);
            }
            if (SelectionBodySprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(SelectionBodySprite);
            }
            if (TopHelperMaskSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(TopHelperMaskSprite);
            }
            if (BotHelperMaskSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(BotHelperMaskSprite);
            }

            // Runs last, once every child and sprite has been removed.
            CustomDestroy();
        }


        /// <summary>
        /// Saves ShapeManager.SuppressAddingOnVisibilityTrue, sets it for the whole setup and
        /// restores the saved value at the end, so visibility changes made while configuring
        /// children do not add shapes to the ShapeManager and the global flag ends as it began.
        /// </summary>
        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Makes every later Alpha assignment reach the frame, captions and sprites; this is
            // the only subscription of OnAfterAlphaSet in the class.
            this.AfterAlphaSet += OnAfterAlphaSet;
            {
                // CopyAbsoluteToRelative keeps the child's current world position as its offset
                // before AttachTo. After attaching, Parent is set, so each following position
                // check in this method takes the relative branch.
                if (StrongColorIcon1.Parent == null)
                {
                    StrongColorIcon1.CopyAbsoluteToRelative();
                    StrongColorIcon1.AttachTo(this, false);
                }
                if (StrongColorIcon1.Parent == null)
                {
                    // The strong icons sit at X -22 and 22, 44 apart and centered on the popup;
                    // the weak icons use the same two X values lower down.
                    StrongColorIcon1.X = -22f;
                }
                else
                {
                    StrongColorIcon1.RelativeX = -22f;
                }
                if (StrongColorIcon1.Parent == null)
                {
                    StrongColorIcon1.Y = 45f;
                }
                else
                {
                    StrongColorIcon1.RelativeY = 45f;
                }
                if (StrongColorIcon1.Parent == null)
                {
                    // Icons use Z 0.1 and captions Z 4, so each group sits at its own depth
                    // relative to the popup and the frame.
                    StrongColorIcon1.Z = 0.1f;
                }
                else
                {
                    StrongColorIcon1.RelativeZ = 0.1f;
                }
                if (StrongColorIcon2.Parent == null)
                {
                    StrongColorIcon2.CopyAbsoluteToRelative();
                    StrongColorIcon2.AttachTo(this, false);
                }
                if (StrongColorIcon2.Parent == null)
                {
                    StrongColorIcon2.X = 22f;
                }
                else
                {
                    StrongColorIcon2.RelativeX = 22f;
                }
                if (StrongColorIcon2.Parent == null)
                {
                    StrongColorIcon2.Y = 45f;
                }
                else
                {
                    StrongColorIcon2.RelativeY = 45f;
                }
                if (StrongColorIcon2.Parent == null)
                {
                    StrongColorIcon2.Z = 0.1f;
                }
                else
                {
                    StrongColorIcon2.RelativeZ = 0.1f;
                }
                if (WeakColorIcon1.Parent == null)
                {
                    WeakColorIcon1.CopyAbsoluteToRelative();
                    WeakColorIcon1.AttachTo(this, false);
                }
                if (WeakColorIcon1.Parent == null)
                {
                    WeakColorIcon1.X = -22f;
                }
                else
                {
                    WeakColorIcon1.RelativeX = -22f;
                }
                if (WeakColorIcon1.Parent == null)
                {
                    WeakColorIcon1.Y = -60f;
                }
                else
                {
                    WeakColorIcon1.RelativeY = -60f;
                }
                if (WeakColorIcon1.Parent == null)
                {
                    WeakColorIcon1.Z = 0.1f;
                }
                else
                {
                    WeakColorIcon1.RelativeZ = 0.1f;
                }
                if (WeakColorIcon2.Parent == null)
                {
                    WeakColorIcon2.CopyAbsoluteToRelative();
                    WeakColorIcon2.AttachTo(this, false);
                }
                if (WeakColorIcon2.Parent == null)
                {
                    WeakColorIcon2.X = 22f;
                }
                else
                {
                    WeakColorIcon2.RelativeX = 22f;
                }
                if (WeakColorIcon2.Parent == null)
                {
                    WeakColorIcon2.Y = -60f;
                }
                else
                {
                    WeakColorIcon2.RelativeY = -60f;
                }
                if (WeakColorIcon2.Parent == null)
                {
                    WeakColorIcon2.Z = 0.1f;
                }
                else
                {
                    WeakColorIcon2.RelativeZ = 0.1f;
                }
                if (TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstance.CopyAbsoluteToRelative();
                    TextAlphaBetaInstance.AttachTo(this, false);
                }
                // Caption text is looked up by key here and again in AssignCustomVariables, so a
                // change of language shows only after one of these runs again.
                TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Weak");
                if (TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstance.X = 0f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeX = 0f;
                }
                if (TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstance.Y = -15f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeY = -15f;
                }
                if (TextAlphaBetaInstance.Parent == null)
                {
                    TextAlphaBetaInstance.Z = 4f;
                }
                else
                {
                    TextAlphaBetaInstance.RelativeZ = 4f;
                }
                // Center alignment with a 145-unit maximum width and DoNotWrap keeps each caption
                // on one line, balanced over the icon pair at X -22 and 22.
                TextAlphaBetaInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
                TextAlphaBetaInstance.TextInstanceMaxWidth = 145f;
                TextAlphaBetaInstance.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.DoNotWrap;
                TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
                if (TextAlphaBetaInstance2.Parent == null)
                {
                    TextAlphaBetaInstance2.CopyAbsoluteToRelative();
                    TextAlphaBetaInstance2.AttachTo(this, false);
                }
                TextAlphaBetaInstance2.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Strong");
                if (TextAlphaBetaInstance2.Parent == null)
                {
                    TextAlphaBetaInstance2.X = 0f;
                }
                else
                {
                    TextAlphaBetaInstance2.RelativeX = 0f;
                }
                if (TextAlphaBetaInstance2.Parent == null)
                {
                    TextAlphaBetaInstance2.Y = 95f;
                }
                else
                {
                    TextAlphaBetaInstance2.RelativeY = 95f;
                }
                if (TextAlphaBetaInstance2.Parent == null)
                {
                    TextAlphaBetaInstance2.Z = 4f;
                }
                else
                {
                    TextAlphaBetaInstance2.RelativeZ = 4f;
                }
                TextAlphaBetaInstance2.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
                TextAlphaBetaInstance2.TextInstanceMaxWidth = 145f;
                TextAlphaBetaInstance2.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.DoNotWrap;
                TextAlphaBetaInstance2.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
                if (BGFrameWithBorderInstance.Parent == null)
                {
                    BGFrameWithBorderInstance.CopyAbsoluteToRelative();
                    BGFrameWithBorderInstance.AttachTo(this, false);
                }
                BGFrameWithBorderInstance.SpriteFrameObjectScaleX = 72f;
                BGFrameWithBorderInstance.SpriteFrameObjectScaleY = 111f;
                if (BGFrameWithBorderInstance.Parent == null)
                {
                    BGFrameWithBorderInstance.X = 0f;
                }
                else
                {
                    BGFrameWithBorderInstance.RelativeX = 0f;
                }
                if (BGFrameWithBorderInstance.Parent == null)
                {
                    BGFrameWithBorderInstance.Y = 11f;
                }
                else
                {
                    BGFrameWithBorderInstance.RelativeY = 11f;
                }
                if (SelectionEndCapSprite.Parent == null)
                {
                    SelectionEndCapSprite.CopyAbsoluteToRelative();
                    SelectionEndCapSprite.AttachTo(this, false);
                }
                if (SelectionEndCapSprite.Parent == null)
                {
                    // End cap and body meet edge to edge, since sprite scale is half the size: the
                    // body spans 130.5 ± 62.5, from 68 to 193, and the cap spans 197 ± 4, from 193
                    // to 201. Changing one X or ScaleX without the other opens a gap or an
                    // overlap.
                    SelectionEndCapSprite.X = 197f;
                }
                else
                {
                    SelectionEndCapSprite.RelativeX = 197f;
                }
                if (SelectionEndCapSprite.Parent == null)
                {
                    // Both bar sprites start at Y 100, the WhiteSelected row, while the stored
                    // state int is left unchanged.
                    SelectionEndCapSprite.Y = 100f;
                }
                else
                {
                    SelectionEndCapSprite.RelativeY = 100f;
                }
                SelectionEndCapSprite.ScaleX = 4f;
                SelectionEndCapSprite.ScaleY = 22f;
                if (SelectionBodySprite.Parent == null)
                {
                    SelectionBodySprite.CopyAbsoluteToRelative();
                    SelectionBodySprite.AttachTo(this, false);
                }
                if (SelectionBodySprite.Parent == null)
                {
                    SelectionBodySprite.X = 130.5f;
                }
                else
                {
                    SelectionBodySprite.RelativeX = 130.5f;
                }
                if (SelectionBodySprite.Parent == null)
                {
                    SelectionBodySprite.Y = 100f;
                }
                else
                {
                    SelectionBodySprite.RelativeY = 100f;
                }
                SelectionBodySprite.ScaleX = 62.5f;
                SelectionBodySprite.ScaleY = 22f;
                if (TopHelperMaskSprite.Parent == null)
                {
                    TopHelperMaskSprite.CopyAbsoluteToRelative();
                    TopHelperMaskSprite.AttachTo(this, false);
                }
                if (TopHelperMaskSprite.Parent == null)
                {
                    // Both masks share X 70 and a 5 by 4 scale; only their Y differs, 118 above
                    // the top row and -95 below the bottom row.
                    TopHelperMaskSprite.X = 70f;
                }
                else
                {
                    TopHelperMaskSprite.RelativeX = 70f;
                }
                if (TopHelperMaskSprite.Parent == null)
                {
                    TopHelperMaskSprite.Y = 118f;
                }
                else
                {
                    TopHelperMaskSprite.RelativeY = 118f;
                }
                TopHelperMaskSprite.ScaleX = 5f;
                TopHelperMaskSprite.ScaleY = 4f;
                if (BotHelperMaskSprite.Parent == null)
                {
                    BotHelperMaskSprite.CopyAbsoluteToRelative();
                    BotHelperMaskSprite.AttachTo(this, false);
                }
                if (BotHelperMaskSprite.Parent == null)
                {
                    BotHelperMaskSprite.X = 70f;
                }
                else
                {
                    BotHelperMaskSprite.RelativeX = 70f;
                }
                if (BotHelperMaskSprite.Parent == null)
                {
                    BotHelperMaskSprite.Y = -95f;
                }
                else
                {
                    BotHelperMaskSprite.RelativeY = -95f;
                }
                BotHelperMaskSprite.ScaleX = 5f;
                BotHelperMaskSprite.ScaleY = 4f;
            }
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// In the shown code this is called only at the end of AddToManagers. Passing false resets
        /// this popup's settings without asking the children to reset theirs.
        /// </summary>
        public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        /// <summary>
        /// Stops automatic updating of the popup rather than removing it, then removes every child
        /// and sprite from the managers. Unlike Destroy it leaves the objects intact, so
        /// ReAddToManagers can register them again.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            StrongColorIcon1.RemoveFromManagers();
            StrongColorIcon2.RemoveFromManagers();
            WeakColorIcon1.RemoveFromManagers();
            WeakColorIcon2.RemoveFromManagers();
            TextAlphaBetaInstance.RemoveFromManagers();
            TextAlphaBetaInstance2.RemoveFromManagers();
            BGFrameWithBorderInstance.RemoveFromManagers();
            if (SelectionEndCapSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(SelectionEndCapSprite);
            }
            if (SelectionBodySprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(SelectionBodySprite);
            }
            if (TopHelperMaskSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(TopHelperMaskSprite);
            }
            if (BotHelperMaskSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(BotHelperMaskSprite);
            }
        }
        /// <summary>
        /// Restores the designed defaults. With true, each child first resets its own defaults;
        /// then this method sets the icon colors, repeats PostInitialize's positions, captions and
        /// scales, zeroes the popup's own position, sets the bar depths and Y, and hides both
        /// masks.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                StrongColorIcon1.AssignCustomVariables(true);
                StrongColorIcon2.AssignCustomVariables(true);
                WeakColorIcon1.AssignCustomVariables(true);
                WeakColorIcon2.AssignCustomVariables(true);
                TextAlphaBetaInstance.AssignCustomVariables(true);
                TextAlphaBetaInstance2.AssignCustomVariables(true);
                BGFrameWithBorderInstance.AssignCustomVariables(true);
            }
            // Green, Red, White and Blue match none of the five selected states, and mCurrentState
            // is left as it was, so after a reset the icons show colors not tied to any
            // VariableState until one is assigned.
            StrongColorIcon1.CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
            if (StrongColorIcon1.Parent == null)
            {
                StrongColorIcon1.X = -22f;
            }
            else
            {
                StrongColorIcon1.RelativeX = -22f;
            }
            if (StrongColorIcon1.Parent == null)
            {
                StrongColorIcon1.Y = 45f;
            }
            else
            {
                StrongColorIcon1.RelativeY = 45f;
            }
            if (StrongColorIcon1.Parent == null)
            {
                StrongColorIcon1.Z = 0.1f;
            }
            else
            {
                StrongColorIcon1.RelativeZ = 0.1f;
            }
            StrongColorIcon2.CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
            if (StrongColorIcon2.Parent == null)
            {
                StrongColorIcon2.X = 22f;
            }
            else
            {
                StrongColorIcon2.RelativeX = 22f;
            }
            if (StrongColorIcon2.Parent == null)
            {
                StrongColorIcon2.Y = 45f;
            }
            else
            {
                StrongColorIcon2.RelativeY = 45f;
            }
            if (StrongColorIcon2.Parent == null)
            {
                StrongColorIcon2.Z = 0.1f;
            }
            else
            {
                StrongColorIcon2.RelativeZ = 0.1f;
            }
            WeakColorIcon1.CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            if (WeakColorIcon1.Parent == null)
            {
                WeakColorIcon1.X = -22f;
            }
            else
            {
                WeakColorIcon1.RelativeX = -22f;
            }
            if (WeakColorIcon1.Parent == null)
            {
                WeakColorIcon1.Y = -60f;
            }
            else
            {
                WeakColorIcon1.RelativeY = -60f;
            }
            if (WeakColorIcon1.Parent == null)
            {
                WeakColorIcon1.Z = 0.1f;
            }
            else
            {
                WeakColorIcon1.RelativeZ = 0.1f;
            }
            WeakColorIcon2.CurrentState = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
            if (WeakColorIcon2.Parent == null)
            {
                WeakColorIcon2.X = 22f;
            }
            else
            {
                WeakColorIcon2.RelativeX = 22f;
            }
            if (WeakColorIcon2.Parent == null)
            {
                WeakColorIcon2.Y = -60f;
            }
            else
            {
                WeakColorIcon2.RelativeY = -60f;
            }
            if (WeakColorIcon2.Parent == null)
            {
                WeakColorIcon2.Z = 0.1f;
            }
            else
            {
                WeakColorIcon2.RelativeZ = 0.1f;
            }
            TextAlphaBetaInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Weak");
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.X = 0f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeX = 0f;
            }
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Y = -15f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeY = -15f;
            }
            if (TextAlphaBetaInstance.Parent == null)
            {
                TextAlphaBetaInstance.Z = 4f;
            }
            else
            {
                TextAlphaBetaInstance.RelativeZ = 4f;
            }
            TextAlphaBetaInstance.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            TextAlphaBetaInstance.TextInstanceMaxWidth = 145f;
            TextAlphaBetaInstance.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.DoNotWrap;
            TextAlphaBetaInstance.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
            TextAlphaBetaInstance2.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Strong");
            if (TextAlphaBetaInstance2.Parent == null)
            {
                TextAlphaBetaInstance2.X = 0f;
            }
            else
            {
                TextAlphaBetaInstance2.RelativeX = 0f;
            }
            if (TextAlphaBetaInstance2.Parent == null)
            {
                TextAlphaBetaInstance2.Y = 95f;
            }
            else
            {
                TextAlphaBetaInstance2.RelativeY = 95f;
            }
            if (TextAlphaBetaInstance2.Parent == null)
            {
                TextAlphaBetaInstance2.Z = 4f;
            }
            else
            {
                TextAlphaBetaInstance2.RelativeZ = 4f;
            }
            TextAlphaBetaInstance2.TextInstanceHorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;
            TextAlphaBetaInstance2.TextInstanceMaxWidth = 145f;
            TextAlphaBetaInstance2.TextInstanceMaxWidthBehavior = FlatRedBall.Graphics.MaxWidthBehavior.DoNotWrap;
            TextAlphaBetaInstance2.CurrentColorCategoryState = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Black;
            BGFrameWithBorderInstance.SpriteFrameObjectScaleX = 72f;
            BGFrameWithBorderInstance.SpriteFrameObjectScaleY = 111f;
            if (BGFrameWithBorderInstance.Parent == null)
            {
                BGFrameWithBorderInstance.X = 0f;
            }
            else
            {
                BGFrameWithBorderInstance.RelativeX = 0f;
            }
            if (BGFrameWithBorderInstance.Parent == null)
            {
                BGFrameWithBorderInstance.Y = 11f;
            }
            else
            {
                BGFrameWithBorderInstance.RelativeY = 11f;
            }
            if (SelectionEndCapSprite.Parent == null)
            {
                SelectionEndCapSprite.X = 197f;
            }
            else
            {
                SelectionEndCapSprite.RelativeX = 197f;
            }
            if (SelectionEndCapSprite.Parent == null)
            {
                SelectionEndCapSprite.Y = 100f;
            }
            else
            {
                SelectionEndCapSprite.RelativeY = 100f;
            }
            SelectionEndCapSprite.ScaleX = 4f;
            SelectionEndCapSprite.ScaleY = 22f;
            if (SelectionBodySprite.Parent == null)
            {
                SelectionBodySprite.X = 130.5f;
            }
            else
            {
                SelectionBodySprite.RelativeX = 130.5f;
            }
            if (SelectionBodySprite.Parent == null)
            {
                SelectionBodySprite.Y = 100f;
            }
            else
            {
                SelectionBodySprite.RelativeY = 100f;
            }
            SelectionBodySprite.ScaleX = 62.5f;
            SelectionBodySprite.ScaleY = 22f;
            if (TopHelperMaskSprite.Parent == null)
            {
                TopHelperMaskSprite.X = 70f;
            }
            else
            {
                TopHelperMaskSprite.RelativeX = 70f;
            }
            if (TopHelperMaskSprite.Parent == null)
            {
                TopHelperMaskSprite.Y = 118f;
            }
            else
            {
                TopHelperMaskSprite.RelativeY = 118f;
            }
            TopHelperMaskSprite.ScaleX = 5f;
            TopHelperMaskSprite.ScaleY = 4f;
            if (BotHelperMaskSprite.Parent == null)
            {
                BotHelperMaskSprite.X = 70f;
            }
            else
            {
                BotHelperMaskSprite.RelativeX = 70f;
            }
            if (BotHelperMaskSprite.Parent == null)
            {
                BotHelperMaskSprite.Y = -95f;
            }
            else
            {
                BotHelperMaskSprite.RelativeY = -95f;
            }
            BotHelperMaskSprite.ScaleX = 5f;
            BotHelperMaskSprite.ScaleY = 4f;
            // The popup itself is put at zero in whichever frame applies: world coordinates while
            // unattached, offsets once attached.
            if (this.Parent == null)
            {
                X = 0f;
            }
            else
            {
                RelativeX = 0f;
            }
            if (this.Parent == null)
            {
                Y = 0f;
            }
            else
            {
                RelativeY = 0f;
            }
            if (this.Parent == null)
            {
                Z = 0f;
            }
            else
            {
                // Attached to a camera, RelativeZ -40 places the popup 40 units along the camera's
                // negative Z instead of at the camera's own depth; any other parent gets 0.
                if (Parent is FlatRedBall.Camera)
                {
                    RelativeZ = -40f;
                }
                else
                {
                    RelativeZ = 0f;
                }
            }
            // Body at Z 0.001 and end cap at 0 keep the two bar pieces at slightly different
            // depths, and both return to the top row at Y 100.
            SelectionBodySpriteZ = 0.001f;
            SelectionEndCapSpriteZ = 0f;
            SelectionBodySpriteY = 100f;
            SelectionEndCapSpriteY = 100f;
            TopHelperMaskSpriteVisible = false;
            BotHelperMaskSpriteVisible = false;
        }
        /// <summary>
        /// Forces a deep dependency update first, so every attached child has current absolute
        /// positions, then stops automatic updating for the popup, each child and each sprite,
        /// which stay where they are until updated by hand.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            StrongColorIcon1.ConvertToManuallyUpdated();
            StrongColorIcon2.ConvertToManuallyUpdated();
            WeakColorIcon1.ConvertToManuallyUpdated();
            WeakColorIcon2.ConvertToManuallyUpdated();
            TextAlphaBetaInstance.ConvertToManuallyUpdated();
            TextAlphaBetaInstance2.ConvertToManuallyUpdated();
            BGFrameWithBorderInstance.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.SelectionEndCapSprite);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.SelectionBodySprite);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.TopHelperMaskSprite);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.BotHelperMaskSprite);
        }
        /// <summary>
        /// Loads the shared scene and the children's static content. The argument must be non-null
        /// and non-empty or an ArgumentException is thrown before anything else happens.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            // From here the global name replaces the argument, so every call, whatever name it
            // received, loads into and tracks the same content manager.
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            // The scene loads only the first time a name is seen; later calls go straight to the
            // children's loads below.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    // Registration of the unload callback is skipped for the global content
                    // manager and for names already in mRegisteredUnloads.
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("ColorStrengthPopupStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
				// Assigning SceneFile replaces the shared scene for later instances; existing
				// popups keep the sprites they cloned earlier.
				SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/entities/roomfilling/colorstrengthpopup/scenefile.scnx", ContentManagerName);

            }
			// Children's static content is requested on every call, outside the once-per-name
			// check, and with the global name as well.
			NewBaron.Entities.GeneralGui.ColorIcon.LoadStaticContent(contentManagerName);
			NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.LoadStaticContent(contentManagerName);
			NewBaron.Entities.Misc.FrameWithBorder.LoadStaticContent(contentManagerName);

            CustomLoadStaticContent(contentManagerName);
        }


        /// <summary>
        /// The unload callback LoadStaticContent registers when registration happens; it releases
        /// nothing.
        /// </summary>
        public static void UnloadStaticContent() { }
        /// <summary>
        /// Static and shared by all instances; in the shown code only this accessor reads or writes
        /// mLoadingState.
        /// </summary>
        public static VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }

        /// <summary>
        /// Starts a timed move to a color state. Each icon tweens to its color through its own
        /// InterpolateToState, and both bar sprites get a Y velocity that covers the distance in
        /// secondsToTake. Visible and the masks do not change until the scheduled
        /// StopStateInterpolation assigns CurrentState. secondsToTake must be above zero because it
        /// divides each distance.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState(ColorStrengthPopup.VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case  VariableState.BlackSelected:
                    StrongColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red, secondsToTake);
                    StrongColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green, secondsToTake);
                    WeakColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White, secondsToTake);
                    WeakColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue, secondsToTake);
                    if (SelectionBodySprite.Parent != null)
                    {
                        // Example: from the top row at 100 to BlackSelected's 12 in 0.2 seconds
                        // gives (12 - 100) / 0.2 = -440 units per second.
                        SelectionBodySprite.RelativeYVelocity = (12f - SelectionBodySprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = (12f - SelectionBodySprite.Y) / (float)(secondsToTake);
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = (12f - SelectionEndCapSprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = (12f - SelectionEndCapSprite.Y) / (float)(secondsToTake);
                    }
                    break;
                case  VariableState.BlueSelected:
                    StrongColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red, secondsToTake);
                    StrongColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black, secondsToTake);
                    WeakColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green, secondsToTake);
                    WeakColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White, secondsToTake);
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = (56f - SelectionBodySprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = (56f - SelectionBodySprite.Y) / (float)(secondsToTake);
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = (56f - SelectionEndCapSprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = (56f - SelectionEndCapSprite.Y) / (float)(secondsToTake);
                    }
                    break;
                case  VariableState.WhiteSelected:
                    StrongColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black, secondsToTake);
                    StrongColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue, secondsToTake);
                    WeakColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red, secondsToTake);
                    WeakColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green, secondsToTake);
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = (100f - SelectionBodySprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = (100f - SelectionBodySprite.Y) / (float)(secondsToTake);
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = (100f - SelectionEndCapSprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = (100f - SelectionEndCapSprite.Y) / (float)(secondsToTake);
                    }
                    break;
                case  VariableState.GreenSelected:
                    StrongColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue, secondsToTake);
                    StrongColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White, secondsToTake);
                    WeakColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red, secondsToTake);
                    WeakColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black, secondsToTake);
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = (-78f - SelectionBodySprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = (-78f - SelectionBodySprite.Y) / (float)(secondsToTake);
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = (-78f - SelectionEndCapSprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = (-78f - SelectionEndCapSprite.Y) / (float)(secondsToTake);
                    }
                    break;
                case  VariableState.RedSelected:
                    StrongColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green, secondsToTake);
                    StrongColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White, secondsToTake);
                    WeakColorIcon1.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black, secondsToTake);
                    WeakColorIcon2.InterpolateToState(NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue, secondsToTake);
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = (-32f - SelectionBodySprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = (-32f - SelectionBodySprite.Y) / (float)(secondsToTake);
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = (-32f - SelectionEndCapSprite.RelativeY) / (float)(secondsToTake);
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = (-32f - SelectionEndCapSprite.Y) / (float)(secondsToTake);
                    }
                    break;
            }
            // The instruction joins this popup's Instructions and runs StopStateInterpolation at
            // CurrentTime + secondsToTake; it is returned so the caller can keep it. Earlier
            // pending instructions are not removed and still run at their own times.
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Ends a timed move: zeroes both bar velocities, then assigns CurrentState, which snaps
        /// the bar to the exact row Y and applies visibility, icon colors and masks. Frame steps
        /// seldom land exactly on the target, so this snap removes the leftover distance.
        /// </summary>
        public void StopStateInterpolation(ColorStrengthPopup.VariableState stateToStop)
        {
            switch (stateToStop)
            {
                // Every selected case zeroes the same two velocities; the state matters only for
                // the CurrentState assignment at the end.
                case  VariableState.BlackSelected:
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = 0;
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = 0;
                    }
                    break;
                case  VariableState.BlueSelected:
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = 0;
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = 0;
                    }
                    break;
                case  VariableState.WhiteSelected:
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = 0;
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = 0;
                    }
                    break;
                case  VariableState.GreenSelected:
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = 0;
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = 0;
                    }
                    break;
                case  VariableState.RedSelected:
                    if (SelectionBodySprite.Parent != null)
                    {
                        SelectionBodySprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionBodySprite.YVelocity = 0;
                    }
                    if (SelectionEndCapSprite.Parent != null)
                    {
                        SelectionEndCapSprite.RelativeYVelocity = 0;
                    }
                    else
                    {
                        SelectionEndCapSprite.YVelocity = 0;
                    }
                    break;
            }
            // Also runs for Uninitialized and Unknown, which only store the int and leave any bar
            // velocities as they were.
            this.CurrentState = stateToStop;
        }
        /// <summary>
        /// Places the popup partway between two color states with no timing. Icon colors go to the
        /// icons' own InterpolateBetween and the bar Y blends linearly. The on/off values, Visible
        /// and the masks, come from firstState while interpolationValue is below 1 and from
        /// secondState at 1 or more.
        /// </summary>
        public void InterpolateBetween(ColorStrengthPopup.VariableState firstState, ColorStrengthPopup.VariableState secondState, float interpolationValue)
        {
            // Each of these flags is set to true and never changed, so every part is interpolated
            // on each call.
            bool performStrongColorIcon1Interpolation =
                true;
            // White and, for the bar, 0 are only fallbacks, used when a state is not one of the
            // five selected values.
            NewBaron.Entities.GeneralGui.ColorIcon.VariableState StrongColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            NewBaron.Entities.GeneralGui.ColorIcon.VariableState StrongColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            bool performStrongColorIcon2Interpolation =
                true;
            NewBaron.Entities.GeneralGui.ColorIcon.VariableState StrongColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            NewBaron.Entities.GeneralGui.ColorIcon.VariableState StrongColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            bool performWeakColorIcon1Interpolation =
                true;
            NewBaron.Entities.GeneralGui.ColorIcon.VariableState WeakColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            NewBaron.Entities.GeneralGui.ColorIcon.VariableState WeakColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            bool performWeakColorIcon2Interpolation =
                true;
            NewBaron.Entities.GeneralGui.ColorIcon.VariableState WeakColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            NewBaron.Entities.GeneralGui.ColorIcon.VariableState WeakColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
            bool performSelectionBodySpriteInterpolation =
                true;
            float SelectionBodySpritePosition1 = 0f;
            float SelectionBodySpritePosition2 = 0f;
            bool performSelectionEndCapSpriteInterpolation =
                true;
            float SelectionEndCapSpritePosition1 = 0f;
            float SelectionEndCapSpritePosition2 = 0f;
            switch (firstState)
            {
                case  VariableState.BlackSelected:
                    // The below-1 test means firstState sets the on/off values for every value
                    // under 1, including negative ones.
                    if (interpolationValue < 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    StrongColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    WeakColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    WeakColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    SelectionBodySpritePosition1 = 12f;
                    SelectionEndCapSpritePosition1 = 12f;
                    if (interpolationValue < 1)
                    {
                        this.TopHelperMaskSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.BotHelperMaskSpriteVisible = false;
                    }
                    break;
                case  VariableState.BlueSelected:
                    if (interpolationValue < 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    StrongColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    WeakColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    WeakColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    SelectionBodySpritePosition1 = 56f;
                    SelectionEndCapSpritePosition1 = 56f;
                    if (interpolationValue < 1)
                    {
                        this.TopHelperMaskSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.BotHelperMaskSpriteVisible = false;
                    }
                    break;
                case  VariableState.WhiteSelected:
                    if (interpolationValue < 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    StrongColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    WeakColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    WeakColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    SelectionBodySpritePosition1 = 100f;
                    SelectionEndCapSpritePosition1 = 100f;
                    if (interpolationValue < 1)
                    {
                        this.TopHelperMaskSpriteVisible = true;
                    }
                    if (interpolationValue < 1)
                    {
                        this.BotHelperMaskSpriteVisible = false;
                    }
                    break;
                case  VariableState.GreenSelected:
                    if (interpolationValue < 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    StrongColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    WeakColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    WeakColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    SelectionBodySpritePosition1 = -78f;
                    SelectionEndCapSpritePosition1 = -78f;
                    if (interpolationValue < 1)
                    {
                        this.TopHelperMaskSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.BotHelperMaskSpriteVisible = true;
                    }
                    break;
                case  VariableState.RedSelected:
                    if (interpolationValue < 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    StrongColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    WeakColorIcon1Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    WeakColorIcon2Position1 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    SelectionBodySpritePosition1 = -32f;
                    SelectionEndCapSpritePosition1 = -32f;
                    if (interpolationValue < 1)
                    {
                        this.TopHelperMaskSpriteVisible = false;
                    }
                    if (interpolationValue < 1)
                    {
                        this.BotHelperMaskSpriteVisible = false;
                    }
                    break;
            }
            switch (secondState)
            {
                case  VariableState.BlackSelected:
                    // Mirror of the first switch: at interpolationValue 1 or more, secondState's
                    // on/off values overwrite those from firstState.
                    if (interpolationValue >= 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    StrongColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    WeakColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    WeakColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    SelectionBodySpritePosition2 = 12f;
                    SelectionEndCapSpritePosition2 = 12f;
                    if (interpolationValue >= 1)
                    {
                        this.TopHelperMaskSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.BotHelperMaskSpriteVisible = false;
                    }
                    break;
                case  VariableState.BlueSelected:
                    if (interpolationValue >= 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    StrongColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    WeakColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    WeakColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    SelectionBodySpritePosition2 = 56f;
                    SelectionEndCapSpritePosition2 = 56f;
                    if (interpolationValue >= 1)
                    {
                        this.TopHelperMaskSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.BotHelperMaskSpriteVisible = false;
                    }
                    break;
                case  VariableState.WhiteSelected:
                    if (interpolationValue >= 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    StrongColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    WeakColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    WeakColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    SelectionBodySpritePosition2 = 100f;
                    SelectionEndCapSpritePosition2 = 100f;
                    if (interpolationValue >= 1)
                    {
                        this.TopHelperMaskSpriteVisible = true;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.BotHelperMaskSpriteVisible = false;
                    }
                    break;
                case  VariableState.GreenSelected:
                    if (interpolationValue >= 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    StrongColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    WeakColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Red;
                    WeakColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    SelectionBodySpritePosition2 = -78f;
                    SelectionEndCapSpritePosition2 = -78f;
                    if (interpolationValue >= 1)
                    {
                        this.TopHelperMaskSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.BotHelperMaskSpriteVisible = true;
                    }
                    break;
                case  VariableState.RedSelected:
                    if (interpolationValue >= 1)
                    {
                        this.Visible = true;
                    }
                    StrongColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Green;
                    StrongColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.White;
                    WeakColorIcon1Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Black;
                    WeakColorIcon2Position2 = NewBaron.Entities.GeneralGui.ColorIcon.VariableState.Blue;
                    SelectionBodySpritePosition2 = -32f;
                    SelectionEndCapSpritePosition2 = -32f;
                    if (interpolationValue >= 1)
                    {
                        this.TopHelperMaskSpriteVisible = false;
                    }
                    if (interpolationValue >= 1)
                    {
                        this.BotHelperMaskSpriteVisible = false;
                    }
                    break;
            }
            if (performStrongColorIcon1Interpolation)
            {
                StrongColorIcon1.InterpolateBetween(StrongColorIcon1Position1, StrongColorIcon1Position2, interpolationValue);
            }
            if (performStrongColorIcon2Interpolation)
            {
                StrongColorIcon2.InterpolateBetween(StrongColorIcon2Position1, StrongColorIcon2Position2, interpolationValue);
            }
            if (performWeakColorIcon1Interpolation)
            {
                WeakColorIcon1.InterpolateBetween(WeakColorIcon1Position1, WeakColorIcon1Position2, interpolationValue);
            }
            if (performWeakColorIcon2Interpolation)
            {
                WeakColorIcon2.InterpolateBetween(WeakColorIcon2Position1, WeakColorIcon2Position2, interpolationValue);
            }
            if (performSelectionBodySpriteInterpolation)
            {
                if (SelectionBodySprite.Parent != null)
                {
                    // Linear blend. Example from BlackSelected (12) to WhiteSelected (100) at
                    // 0.25: 12 × 0.75 + 100 × 0.25 = 34. Values outside 0 to 1 extrapolate past
                    // the rows.
                    SelectionBodySprite.RelativeY = SelectionBodySpritePosition1 * (1 - interpolationValue) + SelectionBodySpritePosition2 * interpolationValue;
                }
                else
                {
                    this.SelectionBodySpriteY = SelectionBodySpritePosition1 * (1 - interpolationValue) + SelectionBodySpritePosition2 * interpolationValue;
                }
            }
            if (performSelectionEndCapSpriteInterpolation)
            {
                if (SelectionEndCapSprite.Parent != null)
                {
                    SelectionEndCapSprite.RelativeY = SelectionEndCapSpritePosition1 * (1 - interpolationValue) + SelectionEndCapSpritePosition2 * interpolationValue;
                }
                else
                {
                    this.SelectionEndCapSpriteY = SelectionEndCapSpritePosition1 * (1 - interpolationValue) + SelectionEndCapSpritePosition2 * interpolationValue;
                }
                // The stored state follows the same threshold as the on/off values and is written
                // to the field directly, so the setter does not snap the bar back to a row.
                if (interpolationValue < 1)
                {
                    mCurrentState = (int)firstState;
                }
                else
                {
                    mCurrentState = (int)secondState;
                }
            }
        }

        /// <summary>
        /// Timed opacity change: AlphaVelocity is set so Alpha reaches 1 or 0 in secondsToTake,
        /// Activity applies it each frame, and a scheduled StopStateInterpolation ends it. Example:
        /// from Alpha 1 toward Transparent over 0.2 seconds gives (0 - 1) / 0.2 = -5 per second.
        /// secondsToTake must be above zero.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState(ColorStrengthPopup.Opacity stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case  Opacity.Opaque:
                    // The velocity is computed from the current Alpha, so a tween started halfway,
                    // at Alpha 0.5 over 0.2 seconds, runs at 2.5 per second.
                    AlphaVelocity = (1 - Alpha) / (float)secondsToTake;
                    break;
                case  Opacity.Transparent:
                    AlphaVelocity = (0 - Alpha) / (float)secondsToTake;
                    break;
            }
            // While this instruction is pending, Instructions is not empty, which keeps
            // CustomActivity from starting an automatic fade-out in the middle of a tween.
            var instruction = new FlatRedBall.Instructions.DelegateInstruction<Opacity>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Zeroes AlphaVelocity for either real state, then assigns CurrentOpacityState, which
        /// writes Alpha as exactly 1 or 0 and removes any overshoot from Activity's frame-sized
        /// steps.
        /// </summary>
        public void StopStateInterpolation(ColorStrengthPopup.Opacity stateToStop)
        {
            switch (stateToStop)
            {
                case  Opacity.Opaque:
                    AlphaVelocity = 0;
                    break;
                case  Opacity.Transparent:
                    AlphaVelocity = 0;
                    break;
            }
            this.CurrentOpacityState = stateToStop;
        }
        /// <summary>
        /// Untimed alpha blend: Opaque counts as 1, Transparent as 0 and any other value as 0.
        /// Example from Opaque to Transparent at 0.3: 1 × 0.7 + 0 × 0.3 = 0.7.
        /// </summary>
        public void InterpolateBetween(ColorStrengthPopup.Opacity firstState, ColorStrengthPopup.Opacity secondState, float interpolationValue)
        {
            bool performAlphaInterpolation =
                true;
            float AlphaPosition1 = 0f;
            float AlphaPosition2 = 0f;
            switch (firstState)
            {
                case  Opacity.Opaque:
                    AlphaPosition1 = 1;
                    break;
                case  Opacity.Transparent:
                    AlphaPosition1 = 0;
                    break;
            }
            switch (secondState)
            {
                case  Opacity.Opaque:
                    AlphaPosition2 = 1;
                    break;
                case  Opacity.Transparent:
                    AlphaPosition2 = 0;
                    break;
            }
            if (performAlphaInterpolation)
            {
                // Assigning through Alpha fires AfterAlphaSet, so the children follow the blended
                // value.
                this.Alpha = AlphaPosition1 * (1 - interpolationValue) + AlphaPosition2 * interpolationValue;
            }
            // Written to the field directly, as in the VariableState version, because the setter
            // would snap Alpha to 1 or 0.
            if (interpolationValue < 1)
            {
                mCurrentOpacityState = (int)firstState;
            }
            else
            {
                mCurrentOpacityState = (int)secondState;
            }
        }

        /// <summary>
        /// Loads nothing for any state; it only sets the static ContentManagerName to the global
        /// content manager, and the contentManagerName argument is not read.
        /// </summary>
        public static void PreloadStateContent(ColorStrengthPopup.VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch (state)
            {
                case  VariableState.BlackSelected:
                    break;
                case  VariableState.BlueSelected:
                    break;
                case  VariableState.WhiteSelected:
                    break;
                case  VariableState.GreenSelected:
                    break;
                case  VariableState.RedSelected:
                    break;
            }
        }

        /// <summary>
        /// Same as the VariableState form: every case is empty and only the static name is set.
        /// </summary>
        public static void PreloadStateContent(ColorStrengthPopup.Opacity state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch (state)
            {
                case  Opacity.Opaque:
                    break;
                case  Opacity.Transparent:
                    break;
            }
        }

        /// <summary>
        /// Both static lookups recognize only "SceneFile" and return null for any other name;
        /// GetFile is the one the attribute points callers to.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
		public static object GetStaticMember(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
			}
			return null;
		}
		public static object GetFile(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
			}
			return null;
		}
		/// <summary>
		/// Private instance form of the same lookup, returning the shared SceneFile for that one
		/// name.
		/// </summary>
		object GetMember(string memberName)
		{
			switch(memberName)
			{
				case  "SceneFile":
					return SceneFile;
			}
			return null;
		}

        /// <summary>
        /// Pauses through the base class first, then records the paused flag.
        /// </summary>
        public override void Pause(FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        /// <summary>
        /// Exempts the popup, each child and each sprite from instruction pausing, so their
        /// scheduled work keeps running while other objects are paused.
        /// </summary>
        public virtual void SetToIgnorePausing()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            StrongColorIcon1.SetToIgnorePausing();
            StrongColorIcon2.SetToIgnorePausing();
            WeakColorIcon1.SetToIgnorePausing();
            WeakColorIcon2.SetToIgnorePausing();
            TextAlphaBetaInstance.SetToIgnorePausing();
            TextAlphaBetaInstance2.SetToIgnorePausing();
            BGFrameWithBorderInstance.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SelectionEndCapSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(SelectionBodySprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(TopHelperMaskSprite);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BotHelperMaskSprite);
        }

        /// <summary>
        /// Children move through their own MoveToLayer. Each sprite is removed from the previous
        /// layer, when there was one, and added to the new one.
        /// </summary>
        public virtual void MoveToLayer(FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            StrongColorIcon1.MoveToLayer(layerToMoveTo);
            StrongColorIcon2.MoveToLayer(layerToMoveTo);
            WeakColorIcon1.MoveToLayer(layerToMoveTo);
            WeakColorIcon2.MoveToLayer(layerToMoveTo);
            TextAlphaBetaInstance.MoveToLayer(layerToMoveTo);
            TextAlphaBetaInstance2.MoveToLayer(layerToMoveTo);
            BGFrameWithBorderInstance.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SelectionEndCapSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(SelectionEndCapSprite, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(SelectionBodySprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(SelectionBodySprite, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(TopHelperMaskSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(TopHelperMaskSprite, layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(BotHelperMaskSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(BotHelperMaskSprite, layerToMoveTo);
            // Recorded last so the removals above still use the old layer.
            LayerProvidedByContainer = layerToMoveTo;
        }

        private void CustomInitialize()
        {
        }

        /// <summary>
        /// Auto-dismiss rule, checked every frame: once the popup is opaque, nothing is pending in
        /// its Instructions and the primary cursor button is released, FadeOut starts, while
        /// holding the button keeps the popup shown. During a fade-in the pending stop instruction
        /// keeps the count above zero. During a fade-out the state stays Opaque until its stop
        /// instruction runs, and that same pending instruction keeps this from calling FadeOut
        /// again.
        /// </summary>
        private void CustomActivity()
        {
            if (this.Instructions.Count == 0 && CurrentOpacityState == Opacity.Opaque && !FlatRedBall.Gui.GuiManager.Cursor.PrimaryDown)
            {
                FadeOut();
            }
        }

        private void CustomDestroy()
        {
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        /// <summary>
        /// Always sets Visible, but starts a fade-in only when AlphaVelocity is not positive, the
        /// popup is not already opaque and DidFadeIn is false; otherwise the call does nothing
        /// more.
        /// </summary>
        public void FadeIn()
        {
            Visible = true;
            if (AlphaVelocity <= 0 && CurrentOpacityState != Opacity.Opaque && !DidFadeIn)
            {
                // Set before the tween starts, so repeated calls do nothing until FadeOut's
                // delayed setter clears it.
                mDidFadeIn = true;
                InterpolateToState(Opacity.Opaque, fadeTime);
                GrowAndWiggleAllIcons();
            }
        }

        /// <summary>
        /// Hides all four icons with the Invisible size state, then starts each icon's
        /// GrowAndWiggle in turn: the first at once and the others after 0.04, 0.08 and 0.12
        /// seconds.
        /// </summary>
        public void GrowAndWiggleAllIcons()
        {
            float delayBetweenIcons = 0.04f;
            StrongColorIcon1.CurrentSizeCategoryState = NewBaron.Entities.GeneralGui.ColorIcon.SizeCategory.Invisible;
            StrongColorIcon2.CurrentSizeCategoryState = NewBaron.Entities.GeneralGui.ColorIcon.SizeCategory.Invisible;
            WeakColorIcon1.CurrentSizeCategoryState = NewBaron.Entities.GeneralGui.ColorIcon.SizeCategory.Invisible;
            WeakColorIcon2.CurrentSizeCategoryState = NewBaron.Entities.GeneralGui.ColorIcon.SizeCategory.Invisible;
            StrongColorIcon1.GrowAndWiggle();
            // Call(...).After(...) schedules the method instead of running it now, which produces
            // the staggered start.
            StrongColorIcon2.Call(StrongColorIcon2.GrowAndWiggle).After(delayBetweenIcons);
            WeakColorIcon1.Call(WeakColorIcon1.GrowAndWiggle).After(delayBetweenIcons * 2);
            WeakColorIcon2.Call(WeakColorIcon2.GrowAndWiggle).After(delayBetweenIcons * 3);
        }

        /// <summary>
        /// Starts the transparent tween and shrinks the icons with the same 0.04-second stagger,
        /// then schedules Visible and DidFadeIn to become false once the last icon is done.
        /// </summary>
        public void FadeOut()
        {
            InterpolateToState(Opacity.Transparent, fadeTime);
            float delayBetweenIcons = 0.04f;
            StrongColorIcon1.Shrink();
            StrongColorIcon2.Call(StrongColorIcon2.Shrink).After(delayBetweenIcons);
            WeakColorIcon1.Call(WeakColorIcon1.Shrink).After(delayBetweenIcons * 2);
            WeakColorIcon2.Call(WeakColorIcon2.Shrink).After(delayBetweenIcons * 3);
            // The last icon starts shrinking after three delays. Example: with a ShrinkTime of
            // 0.2, Visible turns false at 0.04 × 3 + 0.2 = 0.32 seconds, after the 0.2-second
            // alpha fade has finished.
            float totalShrinkTime = delayBetweenIcons * 3 + WeakColorIcon2.ShrinkTime;
            // Set addresses the properties by name string, so renaming Visible or DidFadeIn needs
            // these strings changed to match.
            this.Set("Visible").To(false).After(totalShrinkTime);
            this.Set("DidFadeIn").To(false).After(totalShrinkTime);
        }

        /// <summary>
        /// Lowers the bottom mask by 0.25 relative to the popup, using RelativeY directly and so
        /// relying on the attachment made in PostInitialize. Each call shifts it again, and a later
        /// AssignCustomVariables puts it back at -95.
        /// </summary>
        public void PerformAndroidAdjustments()
        {
            BotHelperMaskSprite.RelativeY -= 0.25f;
        }

        /// <summary>
        /// Copies the popup's Alpha to the frame, the four sprites and both captions' text alpha.
        /// The four color icons are not set here; GrowAndWiggle and Shrink drive how they appear.
        /// </summary>
        private void OnAfterAlphaSet(object sender, System.EventArgs e)
        {
            BGFrameWithBorderInstance.Alpha = Alpha;
            SelectionEndCapSprite.Alpha = Alpha;
            SelectionBodySprite.Alpha = Alpha;
            TopHelperMaskSprite.Alpha = Alpha;
            BotHelperMaskSprite.Alpha = Alpha;
            TextAlphaBetaInstance.TextInstanceAlpha = Alpha;
            TextAlphaBetaInstance2.TextInstanceAlpha = Alpha;
        }

        #endregion
		
	}

}
