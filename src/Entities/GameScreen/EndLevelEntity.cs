/*
 * Runs the end-of-level panel: a 1000-by-1000 tinted backdrop, a research scroll on the left, a
 * rank scroll with an experience bar on the right, a centred title frame, two buttons, and an
 * unlock notification on its own layer. Each visual aspect is an enum-driven state whose setter
 * snaps child positions, colours or texts to fixed values. Rate-based, instruction-scheduled and
 * Tweener-driven overloads move between the same values over time. Making the entity visible in
 * any state but UIHidden starts a timed chain: the panels drop in, the research bars grow, the
 * rank bar fills one level at a time, the unlock notifications play, and only then are the buttons
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Instructions;
using FlatRedBall.Gui;
using NewBaron;
using NewBaron.Screens;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Localization;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.DataTypes;

using FlatRedBall.Graphics;

namespace NewBaron.Entities.GameScreen
{
	/// <summary>
	/// After PostInitialize this object is the parent of every child it creates, so the child
	/// offsets written by the setters and defaults are relative to this object's position. It takes
	/// part in clicking through HasCursorOver and in visibility through Visible and
	/// AbsoluteVisible.
	/// </summary>
	public class EndLevelEntity : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible, FlatRedBall.Gui.IClickable
	{
        // This is made global so that static lazy-loaded content can access it.
        public static new string ContentManagerName
        {
            get;
            set;
        }

        /// <summary>
        /// Shared by all instances and assigned once in LoadStaticContent. It is the texture of
        /// VictoryDefeatFrameSprite, whose four texture coordinates in SetObjectDefaults select one
        /// sub-rectangle of it.
        /// </summary>
        protected static Microsoft.Xna.Framework.Graphics.Texture2D masterUI;

        private FlatRedBall.Sprite BackgroundSprite;
        private EndLevelRankScroll EndLevelRankScrollInstance;
        private InGameRankDisplay RankDisplayInstance;
        private FlatRedBall.Graphics.Layer LeftClipLayer;
        private FlatRedBall.Graphics.Layer UnlockSlideLayer;
        private ResearchScroll ResearchScrollInstance;
        private NewBaron.Entities.GeneralGui.ScrollButton TopButton;
        private NewBaron.Entities.GeneralGui.ScrollButton BottomButton;
        private FlatRedBall.Sprite VictoryDefeatFrameSprite;
        private NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash WinOrLoseTitleObject;

        /// <summary>
        /// Player experience read in CustomInitialize when the entity is added to managers.
        /// ReactToLevelResearchSet converts it to a level to decide how many level-up unlocks to
        /// queue. It stays 0 if no player save existed at that moment.
        /// </summary>
        private int mExperienceAtStart;

        /// <summary>
        /// Each state category has one Tweener plus the from/to pair it blends. The tweener's
        /// PositionChanged callback feeds its progress into the matching InterpolateBetween, and
        /// Ended applies the 'to' state through the property setter. The pairs are written only by
        /// the five-argument InterpolateToState overloads.
        /// </summary>
        private FlatRedBall.Glue.StateInterpolation.Tweener mVariableStateTweener;
        private VariableState mFromVariableStateTween;
        private VariableState mToVariableStateTween;
        private FlatRedBall.Glue.StateInterpolation.Tweener mLossReasonTweener;
        private LossReason mFromLossReasonTween;
        private LossReason mToLossReasonTween;
        private FlatRedBall.Glue.StateInterpolation.Tweener mLeftSidePositionTweener;
        private LeftSidePosition mFromLeftSidePositionTween;
        private LeftSidePosition mToLeftSidePositionTween;
        private FlatRedBall.Glue.StateInterpolation.Tweener mMiddleSidePositionTweener;
        private MiddleSidePosition mFromMiddleSidePositionTween;
        private MiddleSidePosition mToMiddleSidePositionTween;
        private FlatRedBall.Glue.StateInterpolation.Tweener mRightSidePositionTweener;
        private RightSidePosition mFromRightSidePositionTween;
        private RightSidePosition mToRightSidePositionTween;
        private FlatRedBall.Glue.StateInterpolation.Tweener mButtonVisibilityTweener;
        private ButtonVisibility mFromButtonVisibilityTween;
        private ButtonVisibility mToButtonVisibilityTween;

        /// <summary>
        /// Layer the container asked this entity to draw on, or null. SetUpClipLayers places
        /// LeftClipLayer directly above it, HasCursorOver tests the cursor against it, and
        /// MoveToLayer removes sprites from it before replacing it.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        /// <summary>
        /// Set by Pause and cleared at the start of every Activity call. While it is set,
        /// HasCursorOver reports no hover, so the panel cannot be clicked until frames resume.
        /// </summary>
        protected bool mIsPaused;

        /// <summary>
        /// Overall result look. WinState and LoseState set the backdrop tint and the button texts.
        /// UIHidden makes the backdrop transparent, moves every panel to its Up position and hides
        /// both buttons.
        /// </summary>
        public enum VariableState
        {
            Uninitialized = 0, //This is the default value given before any set occurs
            Unknown = 1, //A set occurred but it didn't match any of the listed values

			WinState = 2,
			LoseState = 3,
			UIHidden = 4
			
        }


        
        /// <summary>
        /// Stored as an int so that the getter can report a value outside the enum as Unknown
        /// instead of casting it blindly.
        /// </summary>
        protected int mCurrentState = (int)VariableState.Uninitialized;
		public VariableState CurrentState
		{
			get
			{
                // Any int not declared in the enum, for example 7, reads back as Unknown.
                // Uninitialized (0) is declared, so it reads back as itself.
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
				// The field is written before the switch, so handlers triggered by the assignments
				// below, such as OnAfterVisibleSet, already see the new state. Setting
				// Uninitialized or Unknown changes only the field and touches no child.
				mCurrentState = (int)value;
				switch(CurrentState)
				{
                    // Win look: a black backdrop at half opacity, since green and blue stay 0 from
                    // SetObjectDefaults. The replay button is hidden and the bottom button is
                    // relabelled with the continue text.
                    case VariableState.WinState:
                        WinOrLoseTitleText = LocalizationManager.Translate("T_Victory");
                        ReplayButtonVisible = false;
                        BackgroundSpriteRed = 0f;
                        BackgroundSpriteAlpha = .5f;
                        BottomButtonDisplayText = LocalizationManager.Translate("T_Continue");
                        break;
                    case VariableState.LoseState:
                        // CurrentLossReasonState replaces the title set here. The loss reason must
                        // therefore be applied after LoseState for its title to remain.
                        WinOrLoseTitleText = LocalizationManager.Translate("");
                        ReplayButtonVisible = true;
                        // Red 1 with green and blue 0 under ColorOperation.Color gives a red
                        // backdrop. It is drawn at 0.8 opacity, heavier than the 0.5 of the win
                        // look.
                        BackgroundSpriteRed = 1f;
                        BackgroundSpriteAlpha = .8f;
                        BottomButtonDisplayText = LocalizationManager.Translate("T_LevelSelect");
                        break;
                    // Visible is assigned while mCurrentState already reads UIHidden.
                    // OnAfterVisibleSet therefore sees UIHidden and does not start the drop-in
                    // sequence.
                    case VariableState.UIHidden:
                        Visible = true;
                        BackgroundSpriteAlpha = 0f;
                        CurrentLeftSidePositionState = LeftSidePosition.Up;
                        CurrentRightSidePositionState = RightSidePosition.Up;
                        CurrentMiddleSidePositionState = MiddleSidePosition.Up;
                        CurrentButtonVisibilityState = ButtonVisibility.HideButtons;
                        break;
				}
			}
		}

		/// <summary>
		/// Selects only the title text. It changes no position or colour.
		/// </summary>
		public enum LossReason
        {
            Uninitialized = 0, //This is the default value given before any set occurs
            Unknown = 1, //A set occurred but it didn't match any of the listed values

			Defeat = 2,
			TimeUp = 3
			
        }


        
        protected int mCurrentLossReasonState = (int)LossReason.Uninitialized;
		private NewBaron.Screens.WinOrLoseOrPlaying mWinOrLose;

        public NewBaron.Screens.WinOrLoseOrPlaying WinOrLose
        {
            get { return mWinOrLose; }
            set
			{
				mWinOrLose = value;
            }
        }

		private NewBaron.DataTypes.LevelResearch mLevelResearch;

        public NewBaron.DataTypes.LevelResearch LevelResearch
        {
            get { return mLevelResearch; }
            set 
			{ 
				// Assigning the research result at once builds the research entries and queues the
				// unlocks. The player save must be non-null at that point, because
				// ReactToLevelResearchSet reads its rank and per-creep unlock status.
				mLevelResearch = value;
                ReactToLevelResearchSet();
            }
        }

		public LossReason CurrentLossReasonState
		{
			get
			{
                if (System.Enum.IsDefined(typeof(LossReason), mCurrentLossReasonState) == false)
                {
                    return LossReason.Unknown;
                }
                else
                {
				    return (LossReason)mCurrentLossReasonState;
                }
			}
			set
			{
				// Only Defeat and TimeUp change anything. Each writes the same title object that
				// the VariableState setter writes, so whichever setter runs last decides the
				// title.
				mCurrentLossReasonState = (int)value;
				switch(CurrentLossReasonState)
				{
                    case LossReason.Defeat:
                        WinOrLoseTitleText = LocalizationManager.Translate("T_Defeat");
                        break;
                    case LossReason.TimeUp:
                        WinOrLoseTitleText = LocalizationManager.Translate("T_TimeUp");
                        break;
				}
			}
		}
		/// <summary>
		/// Up and Down are the two Y offsets of the research scroll: 500 and 0 relative to this
		/// entity once it is attached.
		/// </summary>
		public enum LeftSidePosition
        {
            Uninitialized = 0, //This is the default value given before any set occurs
            Unknown = 1, //A set occurred but it didn't match any of the listed values

			Up = 2,
			Down = 3
			
        }


        
        protected int mCurrentLeftSidePositionState = (int)LeftSidePosition.Uninitialized;

		public LeftSidePosition CurrentLeftSidePositionState
		{
			get
			{
                if (System.Enum.IsDefined(typeof(LeftSidePosition), mCurrentLeftSidePositionState) == false)
                {
                    return LeftSidePosition.Unknown;
                }
                else
                {
				    return (LeftSidePosition)mCurrentLeftSidePositionState;
                }
			}
			set
			{
				mCurrentLeftSidePositionState = (int)value;
				switch(CurrentLeftSidePositionState)
				{
                    case LeftSidePosition.Up:
						// Both branches land on the same coordinate. The parent test picks
						// RelativeY for an attached scroll and world Y otherwise, and the
						// ResearchScrollInstanceY property repeats the same test.
						if(ResearchScrollInstance.Parent == null)
						{
							ResearchScrollInstanceY = 500f;
						}
						else
						{
							ResearchScrollInstance.RelativeY = 500f;
						}
                        break;
                    case LeftSidePosition.Down:
						if(ResearchScrollInstance.Parent == null)
						{
							ResearchScrollInstanceY = 0f;
						}
						else
						{
							ResearchScrollInstance.RelativeY = 0f;
						}
                        break;
				}
			}
		}
		/// <summary>
		/// Moves the title frame and the title text as a pair.
		/// </summary>
		public enum MiddleSidePosition
        {
            Uninitialized = 0, //This is the default value given before any set occurs
            Unknown = 1, //A set occurred but it didn't match any of the listed values

			Up = 2,
			Down = 3
			
        }


        
        protected int mCurrentMiddleSidePositionState = (int)MiddleSidePosition.Uninitialized;

		public MiddleSidePosition CurrentMiddleSidePositionState
		{
			get
			{
                if (System.Enum.IsDefined(typeof(MiddleSidePosition), mCurrentMiddleSidePositionState) == false)
                {
                    return MiddleSidePosition.Unknown;
                }
                else
                {
				    return (MiddleSidePosition)mCurrentMiddleSidePositionState;
                }
			}
			set
			{
				mCurrentMiddleSidePositionState = (int)value;
				switch(CurrentMiddleSidePositionState)
				{
                    // Up puts the frame at 376 and the title at 350; Down puts them at 176 and
                    // 150. Both objects move by 200 and keep the same 26-unit gap.
                    case MiddleSidePosition.Up:
						if(VictoryDefeatFrameSprite.Parent == null)
						{
							VictoryDefeatFrameSpriteY = 376f;
						}
						else
						{
							VictoryDefeatFrameSprite.RelativeY = 376f;
						}
						if(WinOrLoseTitleObject.Parent == null)
						{
							WinOrLoseTitleObjectY = 350f;
						}
						else
						{
							WinOrLoseTitleObject.RelativeY = 350f;
						}
                        break;
                    case MiddleSidePosition.Down:
						if(VictoryDefeatFrameSprite.Parent == null)
						{
							VictoryDefeatFrameSpriteY = 176f;
						}
						else
						{
							VictoryDefeatFrameSprite.RelativeY = 176f;
						}
						if(WinOrLoseTitleObject.Parent == null)
						{
							WinOrLoseTitleObjectY = 150f;
						}
						else
						{
							WinOrLoseTitleObject.RelativeY = 150f;
						}
                        break;
				}
			}
		}
		/// <summary>
		/// Moves the rank scroll and the rank display as a pair.
		/// </summary>
		public enum RightSidePosition
        {
            Uninitialized = 0, //This is the default value given before any set occurs
            Unknown = 1, //A set occurred but it didn't match any of the listed values

			Up = 2,
			Down = 3
			
        }


        
        protected int mCurrentRightSidePositionState = (int)RightSidePosition.Uninitialized;

		public RightSidePosition CurrentRightSidePositionState
		{
			get
			{
                if (System.Enum.IsDefined(typeof(RightSidePosition), mCurrentRightSidePositionState) == false)
                {
                    return RightSidePosition.Unknown;
                }
                else
                {
				    return (RightSidePosition)mCurrentRightSidePositionState;
                }
			}
			set
			{
				mCurrentRightSidePositionState = (int)value;
				switch(CurrentRightSidePositionState)
				{
                    // In both positions the rank display sits 4 units above the rank scroll
                    // (500/504 and 0/4), so the two move as one.
                    case RightSidePosition.Up:
						if(EndLevelRankScrollInstance.Parent == null)
						{
							EndLevelRankScrollInstanceY = 500f;
						}
						else
						{
							EndLevelRankScrollInstance.RelativeY = 500f;
						}
						if(RankDisplayInstance.Parent == null)
						{
							RankDisplayInstanceY = 504f;
						}
						else
						{
							RankDisplayInstance.RelativeY = 504f;
						}
                        break;
                    case RightSidePosition.Down:
						if(EndLevelRankScrollInstance.Parent == null)
						{
							EndLevelRankScrollInstanceY = 0f;
						}
						else
						{
							EndLevelRankScrollInstance.RelativeY = 0f;
						}
						if(RankDisplayInstance.Parent == null)
						{
							RankDisplayInstanceY = 4f;
						}
						else
						{
							RankDisplayInstance.RelativeY = 4f;
						}
                        break;
				}
			}
		}
		/// <summary>
		/// Drives both buttons together.
		/// </summary>
		public enum ButtonVisibility
        {
            Uninitialized = 0, //This is the default value given before any set occurs
            Unknown = 1, //A set occurred but it didn't match any of the listed values

			ShowButtons = 2,
			HideButtons = 3
			
        }


        
        protected int mCurrentButtonVisibilityState = (int)ButtonVisibility.Uninitialized;
		
        public ButtonVisibility CurrentButtonVisibilityState
		{
			get
			{
                if (System.Enum.IsDefined(typeof(ButtonVisibility), mCurrentButtonVisibilityState) == false)
                {
                    return ButtonVisibility.Unknown;
                }
                else
                {
				    return (ButtonVisibility)mCurrentButtonVisibilityState;
                }
			}
			set
			{
				mCurrentButtonVisibilityState = (int)value;
				switch(CurrentButtonVisibilityState)
				{
                    // ShowButtons makes the replay button visible even after WinState hid it. The
                    // order in which these two state kinds are applied decides the replay button's
                    // final visibility.
                    case ButtonVisibility.ShowButtons:
                        ReplayButtonVisible = true;
                        BottomButtonVisible = true;
                        break;
                    case ButtonVisibility.HideButtons:
                        ReplayButtonVisible = false;
                        BottomButtonVisible = false;
                        break;
				}
			}
		}



        // Make public so that it can be accessed externally:
        private NewBaron.Entities.GameScreen.Hud.UnlockSlideInNotification mUnlockSlideInNotificationInstance;
        /// <summary>
        /// Exposed with a private setter so that callers can queue unlocks or subscribe to its
        /// events. It is drawn on UnlockSlideLayer, not on the container's layer.
        /// </summary>
        public NewBaron.Entities.GameScreen.Hud.UnlockSlideInNotification UnlockSlideInNotificationInstance
        {
            get { return mUnlockSlideInNotificationInstance; }
            private set { mUnlockSlideInNotificationInstance = value; }
        }

        /// <summary>
        /// Seconds to wait after the drop-in finishes before the research bars start growing.
        /// OnAfterVisibleSet adds it to the 1.6 s that DropIn returns. AssignCustomVariables resets
        /// it to 1.
        /// </summary>
        public float IdleTimeBeforeBarsStartGrowing = 1;
		public string WinOrLoseTitleText
		{
			get
			{
				return WinOrLoseTitleObject.DisplayText;
			}
			set
			{
				WinOrLoseTitleObject.DisplayText = value;
			}
		}
		/// <summary>
		/// Maps to TopButton, which carries the retry text and raises RetryClick.
		/// </summary>
		public bool ReplayButtonVisible
		{
			get
			{
				return TopButton.Visible;
			}
			set
			{
				TopButton.Visible = value;
			}
		}
		/// <summary>
		/// Colour pass-throughs to the backdrop sprite, used by the VariableState setter and by the
		/// blends in InterpolateBetween.
		/// </summary>
		public float BackgroundSpriteRed
		{
			get
			{
				return BackgroundSprite.Red;
			}
			set
			{
				BackgroundSprite.Red = value;
			}
		}
		public float BackgroundSpriteAlpha
		{
			get
			{
				return BackgroundSprite.Alpha;
			}
			set
			{
				BackgroundSprite.Alpha = value;
			}
		}
		/// <summary>
		/// Reads and writes RelativeY once the scroll is attached, which happens in PostInitialize,
		/// and world Y before that. The other Y properties below follow the same rule for their own
		/// child.
		/// </summary>
		public float ResearchScrollInstanceY
		{
			get
			{
				if(ResearchScrollInstance.Parent == null)
				{
					return ResearchScrollInstance.Y;
				}
				else
				{
					return ResearchScrollInstance.RelativeY;
				}
			}
			set
			{
				if(ResearchScrollInstance.Parent == null)
				{
					ResearchScrollInstance.Y = value;
				}
				else
				{
					ResearchScrollInstance.RelativeY = value;
				}
			}
		}
		public float VictoryDefeatFrameSpriteY
		{
			get
			{
				if(VictoryDefeatFrameSprite.Parent == null)
				{
					return VictoryDefeatFrameSprite.Y;
				}
				else
				{
					return VictoryDefeatFrameSprite.RelativeY;
				}
			}
			set
			{
				if(VictoryDefeatFrameSprite.Parent == null)
				{
					VictoryDefeatFrameSprite.Y = value;
				}
				else
				{
					VictoryDefeatFrameSprite.RelativeY = value;
				}
			}
		}
		public float WinOrLoseTitleObjectY
		{
			get
			{
				if(WinOrLoseTitleObject.Parent == null)
				{
					return WinOrLoseTitleObject.Y;
				}
				else
				{
					return WinOrLoseTitleObject.RelativeY;
				}
			}
			set
			{
				if(WinOrLoseTitleObject.Parent == null)
				{
					WinOrLoseTitleObject.Y = value;
				}
				else
				{
					WinOrLoseTitleObject.RelativeY = value;
				}
			}
		}
		public float EndLevelRankScrollInstanceY
		{
			get
			{
				if(EndLevelRankScrollInstance.Parent == null)
				{
					return EndLevelRankScrollInstance.Y;
				}
				else
				{
					return EndLevelRankScrollInstance.RelativeY;
				}
			}
			set
			{
				if(EndLevelRankScrollInstance.Parent == null)
				{
					EndLevelRankScrollInstance.Y = value;
				}
				else
				{
					EndLevelRankScrollInstance.RelativeY = value;
				}
			}
		}
		public float RankDisplayInstanceY
		{
			get
			{
				if(RankDisplayInstance.Parent == null)
				{
					return RankDisplayInstance.Y;
				}
				else
				{
					return RankDisplayInstance.RelativeY;
				}
			}
			set
			{
				if(RankDisplayInstance.Parent == null)
				{
					RankDisplayInstance.Y = value;
				}
				else
				{
					RankDisplayInstance.RelativeY = value;
				}
			}
		}
		/// <summary>
		/// Raised through the tunnel handlers when TopButton or BottomButton reports a
		/// ClickNoSlide. The argument passed on is the button that was clicked.
		/// </summary>
		public event FlatRedBall.Gui.WindowEvent RetryClick;
		public event FlatRedBall.Gui.WindowEvent ContinueClick;
		public string BottomButtonDisplayText
		{
			get
			{
				return BottomButton.DisplayText;
			}
			set
			{
				BottomButton.DisplayText = value;
			}
		}
		public bool BottomButtonVisible
		{
			get
			{
				return BottomButton.Visible;
			}
			set
			{
				BottomButton.Visible = value;
			}
		}
		/// <summary>
		/// Re-raised from the research scroll's own AllResearchFinishedGrowing, with the scroll as
		/// sender.
		/// </summary>
		public event System.EventHandler ResearchScrollInstanceAllResearchFinishedGrowing;
		/// <summary>
		/// The two events bracket every assignment to Visible.
		/// </summary>
		public event System.EventHandler BeforeVisibleSet;
		public event System.EventHandler AfterVisibleSet;
		protected bool mVisible = true;
		public virtual bool Visible
		{
			get
			{
				return mVisible;
			}
			// Both events fire on every assignment, even when the value does not change.
			// PostInitialize hooks OnAfterVisibleSet to the second one, so setting Visible to true
			// again restarts the drop-in sequence.
			set
			{
				if(BeforeVisibleSet != null)
				{
					BeforeVisibleSet(this, null);
				}
				mVisible = value;
				if(AfterVisibleSet != null)
				{
					AfterVisibleSet(this, null);
				}
			}
		}
		/// <summary>
		/// When true, AbsoluteVisible ignores the parent chain and depends only on Visible.
		/// </summary>
		public bool IgnoresParentVisibility
		{
			get;
			set;
		}
		public bool AbsoluteVisible
		{
			get
			{
				// Visible only counts if every IVisible ancestor is also absolutely visible,
				// unless IgnoresParentVisibility cuts the chain. A parent that is not IVisible, or
				// no parent at all, ends the check as visible.
				return Visible && (!(this.Parent is FlatRedBall.Graphics.IVisible) || IgnoresParentVisibility || (this.Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
			}
		}
		/// <summary>
		/// Explicit interface member. It exposes the parent only when that parent takes part in
		/// visibility; otherwise it returns null.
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

        /// <summary>
        /// Guards only the registration of the unload callback inside LoadStaticContent.
        /// </summary>
        private static object mLockObject = new object();
        // A list of things that need to be unloaded when content is reloaded
        private static List<string> mRegisteredUnloads = new List<string>();

        /// <summary>
        /// Names of content managers whose static content has been loaded. LoadStaticContent always
        /// substitutes the global manager's name, so this list holds at most that one entry, and
        /// masterUI is assigned once.
        /// </summary>
        private static List<string> LoadedContentManagers = new List<string>();
        private static VariableState mLoadingState = VariableState.Uninitialized;
        /// <summary>
        /// Static storage for a VariableState, separate from any instance's CurrentState.
        /// </summary>
        public static VariableState LoadingState
        {
            get { return mLoadingState; }
            set { mLoadingState = value; }
        }

        /// <summary>
        /// Passes the current screen's content manager name, which the three-argument constructor
        /// then replaces with the global one.
        /// </summary>
        public EndLevelEntity()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }

        /// <summary>
        /// Adds the entity to managers immediately, on the default layer.
        /// </summary>
        public EndLevelEntity(string contentManagerName)
            : this(contentManagerName, true)
        {
        }

        public EndLevelEntity(string contentManagerName, bool addToManagers)
            : base()
        {
            // The contentManagerName argument is not used. All content for this entity and its
            // children is requested from the global content manager.
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }

        protected virtual void InitializeEntity(bool addToManagers)
        {
            // Static content loads first, so masterUI is already set when SetObjectDefaults
            // assigns it to VictoryDefeatFrameSprite.
            LoadStaticContent(ContentManagerName);
            BackgroundSprite = new FlatRedBall.Sprite();
            BackgroundSprite.Name = "BackgroundSprite";
            // Children are created with addToManagers false. They enter the managers only through
            // this entity's AddToManagers, on the layers it chooses for them.
            EndLevelRankScrollInstance = new EndLevelRankScroll(ContentManagerName, false);
            EndLevelRankScrollInstance.Name = "EndLevelRankScrollInstance";
            RankDisplayInstance = new InGameRankDisplay(ContentManagerName, false);
            RankDisplayInstance.Name = "RankDisplayInstance";
            LeftClipLayer = new FlatRedBall.Graphics.Layer();
            LeftClipLayer.Name = "LeftClipLayer";
            UnlockSlideLayer = new FlatRedBall.Graphics.Layer();
            UnlockSlideLayer.Name = "UnlockSlideLayer";
            ResearchScrollInstance = new ResearchScroll(ContentManagerName, false);
            ResearchScrollInstance.Name = "ResearchScrollInstance";
            TopButton = new NewBaron.Entities.GeneralGui.ScrollButton(ContentManagerName, false);
            TopButton.Name = "TopButton";
            BottomButton = new NewBaron.Entities.GeneralGui.ScrollButton(ContentManagerName, false);
            BottomButton.Name = "BottomButton";
            VictoryDefeatFrameSprite = new FlatRedBall.Sprite();
            VictoryDefeatFrameSprite.Name = "VictoryDefeatFrameSprite";
            WinOrLoseTitleObject = new NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash(ContentManagerName, false);
            WinOrLoseTitleObject.Name = "WinOrLoseTitleObject";
            mUnlockSlideInNotificationInstance = new NewBaron.Entities.GameScreen.Hud.UnlockSlideInNotification(ContentManagerName, false);
            mUnlockSlideInNotificationInstance.Name = "mUnlockSlideInNotificationInstance";

            // Every tweener is built here, before any state can be tweened. Activity advances
            // them, and they stay idle until Start is called.
            mVariableStateTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            // The lambdas read the from/to fields when they run, not when they are created. A
            // tween therefore blends whatever pair InterpolateToState stored last.
            mVariableStateTweener.PositionChanged = (value) => InterpolateBetween(mFromVariableStateTween, mToVariableStateTween, value);
            // When a tween finishes, the state setter runs once with the target. This snaps every
            // value exactly to it, whatever the easing produced on the last frame.
            mVariableStateTweener.Ended += () => CurrentState = mToVariableStateTween;
            mLossReasonTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mLossReasonTweener.PositionChanged = (value) => InterpolateBetween(mFromLossReasonTween, mToLossReasonTween, value);
            mLossReasonTweener.Ended += () => CurrentLossReasonState = mToLossReasonTween;
            mLeftSidePositionTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mLeftSidePositionTweener.PositionChanged = (value) => InterpolateBetween(mFromLeftSidePositionTween, mToLeftSidePositionTween, value);
            mLeftSidePositionTweener.Ended += () => CurrentLeftSidePositionState = mToLeftSidePositionTween;
            mMiddleSidePositionTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mMiddleSidePositionTweener.PositionChanged = (value) => InterpolateBetween(mFromMiddleSidePositionTween, mToMiddleSidePositionTween, value);
            mMiddleSidePositionTweener.Ended += () => CurrentMiddleSidePositionState = mToMiddleSidePositionTween;
            mRightSidePositionTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mRightSidePositionTweener.PositionChanged = (value) => InterpolateBetween(mFromRightSidePositionTween, mToRightSidePositionTween, value);
            mRightSidePositionTweener.Ended += () => CurrentRightSidePositionState = mToRightSidePositionTween;
            mButtonVisibilityTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mButtonVisibilityTweener.PositionChanged = (value) => InterpolateBetween(mFromButtonVisibilityTween, mToButtonVisibilityTween, value);
            mButtonVisibilityTweener.Ended += () => CurrentButtonVisibilityState = mToButtonVisibilityTween;

            // PostInitialize attaches the children and sets their defaults before AddToManagers
            // runs. State setters used later depend on that attachment to choose relative
            // coordinates.
            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }

        /// <summary>
        /// Builds two extra layers. LeftClipLayer is handed to the research scroll in
        /// CustomInitialize; UnlockSlideLayer holds the unlock notification.
        /// LayerProvidedByContainer must be set before this runs, because LeftClipLayer is placed
        /// relative to it.
        /// </summary>
        private void SetUpClipLayers()
        {
            FlatRedBall.Camera camera = FlatRedBall.SpriteManager.Camera;
            FlatRedBall.SpriteManager.AddLayer(LeftClipLayer);
            // Stacking order: the container's layer, then LeftClipLayer, then UnlockSlideLayer on
            // top, so the notification draws over the research scroll.
            FlatRedBall.SpriteManager.MoveLayerAboveLayer(LeftClipLayer, LayerProvidedByContainer);
            LeftClipLayer.UsePixelCoordinates();
            // Destination edges are fractions of the camera's viewport. For an 800x480 viewport
            // this gives left 20, right 260, top 70 and bottom 408 pixels.
            LeftClipLayer.LayerCameraSettings.LeftDestination = FlatRedBall.Math.MathFunctions.RoundToInt(camera.DestinationRectangle.Right * 0.025);
            LeftClipLayer.LayerCameraSettings.TopDestination = FlatRedBall.Math.MathFunctions.RoundToInt(camera.DestinationRectangle.Bottom * 0.145833301544189);
            LeftClipLayer.LayerCameraSettings.BottomDestination = FlatRedBall.Math.MathFunctions.RoundToInt(camera.DestinationRectangle.Bottom * 0.85);
            LeftClipLayer.LayerCameraSettings.RightDestination = FlatRedBall.Math.MathFunctions.RoundToInt(camera.DestinationRectangle.Right * 0.325);
            // The orthogonal size matches the destination fractions: 0.3 = 0.325 − 0.025, and
            // 0.7041667 ≈ 0.85 − 0.1458333. In the 800x480 example the layer shows 240x338 units
            // in 240x338 pixels, keeping one unit per pixel.
            LeftClipLayer.LayerCameraSettings.OrthogonalWidth = camera.OrthogonalWidth * 0.3f;
            LeftClipLayer.LayerCameraSettings.OrthogonalHeight = camera.OrthogonalHeight * 0.7041667f;
            // Registered after LeftClipLayer so that it can be moved above it.
            FlatRedBall.SpriteManager.AddLayer(UnlockSlideLayer);
            FlatRedBall.SpriteManager.MoveLayerAboveLayer(UnlockSlideLayer, LeftClipLayer);
            UnlockSlideLayer.UsePixelCoordinates();
            // For an orthogonal camera the notification layer copies the camera's full view size,
            // so it draws at the camera's scale. For a perspective camera no size is set.
            if (camera.Orthogonal)
            {
                UnlockSlideLayer.LayerCameraSettings.OrthogonalWidth = camera.OrthogonalWidth;
                UnlockSlideLayer.LayerCameraSettings.OrthogonalHeight = camera.OrthogonalHeight;
            }
        }

        /// <summary>
        /// Re-adds objects after RemoveFromManagers. Unlike AddToManagers it does not reset
        /// variables or run CustomInitialize, so the current texts, positions and states survive.
        /// </summary>
        public virtual void ReAddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            FlatRedBall.SpriteManager.AddToLayer(BackgroundSprite, LayerProvidedByContainer);
            EndLevelRankScrollInstance.ReAddToManagers(LayerProvidedByContainer);
            RankDisplayInstance.ReAddToManagers(LayerProvidedByContainer);
            // The clip layers are rebuilt here because RemoveFromManagers removed them.
            // LayerProvidedByContainer is assigned above, before they are placed.
            SetUpClipLayers();
            ResearchScrollInstance.ReAddToManagers(LayerProvidedByContainer);
            TopButton.ReAddToManagers(LayerProvidedByContainer);
            BottomButton.ReAddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(VictoryDefeatFrameSprite, LayerProvidedByContainer);
            WinOrLoseTitleObject.ReAddToManagers(LayerProvidedByContainer);
            // The notification goes back on UnlockSlideLayer, even if MoveToLayer had moved it
            // elsewhere.
            mUnlockSlideInNotificationInstance.ReAddToManagers(UnlockSlideLayer);
        }

        /// <summary>
        /// First-time add. It registers this entity for engine updates, builds the clip layers,
        /// places each child, resets the exposed variables to their defaults and then runs
        /// CustomInitialize.
        /// </summary>
        public virtual void AddToManagers(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            // Runs before the children are added, so UnlockSlideLayer is already registered with
            // the sprite manager when the notification is placed on it.
            SetUpClipLayers();
            FlatRedBall.SpriteManager.AddToLayer(BackgroundSprite, LayerProvidedByContainer);
            EndLevelRankScrollInstance.AddToManagers(LayerProvidedByContainer);
            RankDisplayInstance.AddToManagers(LayerProvidedByContainer);
            ResearchScrollInstance.AddToManagers(LayerProvidedByContainer);
            TopButton.AddToManagers(LayerProvidedByContainer);
            BottomButton.AddToManagers(LayerProvidedByContainer);
            FlatRedBall.SpriteManager.AddToLayer(VictoryDefeatFrameSprite, LayerProvidedByContainer);
            WinOrLoseTitleObject.AddToManagers(LayerProvidedByContainer);
            // Only the notification uses UnlockSlideLayer. Every other child shares the
            // container's layer.
            mUnlockSlideInNotificationInstance.AddToManagers(UnlockSlideLayer);
            // Resets the exposed variables after every child is in the managers. This overrides
            // anything set between construction and this call.
            AddToManagersBottomUp(layerToAddTo);
            // Runs last, because it needs LeftClipLayer built and RankDisplayInstance added. It
            // also records the player's experience for ReactToLevelResearchSet.
            CustomInitialize();
        }

        /// <summary>
        /// Per-frame update, called by the owner. Children run first. Then each tweener advances by
        /// the frame time, calling InterpolateBetween and, when it completes, the state setter.
        /// </summary>
        public virtual void Activity()
        {
            mIsPaused = false;
            EndLevelRankScrollInstance.Activity();
            RankDisplayInstance.Activity();
            ResearchScrollInstance.Activity();
            TopButton.Activity();
            BottomButton.Activity();
            WinOrLoseTitleObject.Activity();
            UnlockSlideInNotificationInstance.Activity();
            // All six tweeners advance every frame. An idle tweener does nothing until Start is
            // called on it.
            mVariableStateTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            mLossReasonTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            mLeftSidePositionTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            mMiddleSidePositionTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            mRightSidePositionTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            mButtonVisibilityTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            CustomActivity();
        }

        /// <summary>
        /// Tears down every object this entity created, including the two layers.
        /// </summary>
        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);

            if (BackgroundSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(BackgroundSprite);
            }
            if (EndLevelRankScrollInstance != null)
            {
                EndLevelRankScrollInstance.Destroy();
                // Each child is destroyed and then detached, so none stays attached to this
                // entity.
                EndLevelRankScrollInstance.Detach();
            }
            if (RankDisplayInstance != null)
            {
                RankDisplayInstance.Destroy();
                RankDisplayInstance.Detach();
            }
            if (LeftClipLayer != null)
            {
                // Layers are removed by reference. Removing them again in a later call meets the
                // same null checks.
                FlatRedBall.SpriteManager.RemoveLayer(LeftClipLayer);
            }
            if (UnlockSlideLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(UnlockSlideLayer);
            }
            if (ResearchScrollInstance != null)
            {
                ResearchScrollInstance.Destroy();
                ResearchScrollInstance.Detach();
            }
            if (TopButton != null)
            {
                TopButton.Destroy();
                TopButton.Detach();
            }
            if (BottomButton != null)
            {
                BottomButton.Destroy();
                BottomButton.Detach();
            }
            if (VictoryDefeatFrameSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(VictoryDefeatFrameSprite);
            }
            if (WinOrLoseTitleObject != null)
            {
                WinOrLoseTitleObject.Destroy();
                WinOrLoseTitleObject.Detach();
            }
            if (UnlockSlideInNotificationInstance != null)
            {
                UnlockSlideInNotificationInstance.Destroy();
                UnlockSlideInNotificationInstance.Detach();
            }

            // Runs after all children are gone.
            CustomDestroy();
        }

        /// <summary>
        /// Wires the events and attaches the children. ShapeManager add-suppression is switched on
        /// while this runs and then restored to its previous value, so the global flag is unchanged
        /// for callers.
        /// </summary>
        public virtual void PostInitialize()
        {
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Each button has two handlers: the private one in this class and a tunnel that
            // re-raises the click as this entity's public event.
            TopButton.ClickNoSlide += OnRetryClick;
            TopButton.ClickNoSlide += OnRetryClickTunnel;
            BottomButton.ClickNoSlide += OnContinueClick;
            BottomButton.ClickNoSlide += OnContinueClickTunnel;
            // Links Visible to the drop-in sequence; see OnAfterVisibleSet.
            this.AfterVisibleSet += OnAfterVisibleSet;
            // Subscribed before the tunnel on the next line, so the rank bar starts growing before
            // outside subscribers hear of completion.
            ResearchScrollInstance.AllResearchFinishedGrowing += OnResearchScrollInstanceAllResearchFinishedGrowing;
            ResearchScrollInstance.AllResearchFinishedGrowing += OnResearchScrollInstanceAllResearchFinishedGrowingTunnel;

            // CopyAbsoluteToRelative before AttachTo keeps each child's current world offset as
            // its relative offset. Children that already have a parent are left where they are.
            if (BackgroundSprite.Parent == null)
            {
                BackgroundSprite.CopyAbsoluteToRelative();
                BackgroundSprite.AttachTo(this, false);
            }
            if (EndLevelRankScrollInstance.Parent == null)
            {
                EndLevelRankScrollInstance.CopyAbsoluteToRelative();
                EndLevelRankScrollInstance.AttachTo(this, false);
            }
            if (RankDisplayInstance.Parent == null)
            {
                RankDisplayInstance.CopyAbsoluteToRelative();
                RankDisplayInstance.AttachTo(this, false);
            }
            if (ResearchScrollInstance.Parent == null)
            {
                ResearchScrollInstance.CopyAbsoluteToRelative();
                ResearchScrollInstance.AttachTo(this, false);
            }
            if (TopButton.Parent == null)
            {
                TopButton.CopyAbsoluteToRelative();
                TopButton.AttachTo(this, false);
            }
            if (BottomButton.Parent == null)
            {
                BottomButton.CopyAbsoluteToRelative();
                BottomButton.AttachTo(this, false);
            }
            if (VictoryDefeatFrameSprite.Parent == null)
            {
                VictoryDefeatFrameSprite.CopyAbsoluteToRelative();
                VictoryDefeatFrameSprite.AttachTo(this, false);
            }
            if (WinOrLoseTitleObject.Parent == null)
            {
                WinOrLoseTitleObject.CopyAbsoluteToRelative();
                WinOrLoseTitleObject.AttachTo(this, false);
            }
            if (mUnlockSlideInNotificationInstance.Parent == null)
            {
                mUnlockSlideInNotificationInstance.CopyAbsoluteToRelative();
                mUnlockSlideInNotificationInstance.AttachTo(this, false);
            }

            // Defaults are applied after attachment, so the SetRelativeOrAbsolute helpers write
            // relative coordinates.
            SetObjectDefaults();
            // Restored only after the defaults are set, so any visibility changes made in
            // SetObjectDefaults also run with suppression on.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Writes the coordinate the engine honours for this object: world X for a root object,
        /// RelativeX for an attached one. An attached object's world position is derived from its
        /// parent and its relative offset.
        /// </summary>
        private static void SetRelativeOrAbsoluteX(FlatRedBall.PositionedObject positionedObject, float value)
        {
            if (positionedObject.Parent == null)
            {
                positionedObject.X = value;
            }
            else
            {
                positionedObject.RelativeX = value;
            }
        }

        private static void SetRelativeOrAbsoluteY(FlatRedBall.PositionedObject positionedObject, float value)
        {
            if (positionedObject.Parent == null)
            {
                positionedObject.Y = value;
            }
            else
            {
                positionedObject.RelativeY = value;
            }
        }

        private static void SetRelativeOrAbsoluteZ(FlatRedBall.PositionedObject positionedObject, float value)
        {
            if (positionedObject.Parent == null)
            {
                positionedObject.Z = value;
            }
            else
            {
                positionedObject.RelativeZ = value;
            }
        }

        /// <summary>
        /// Fixed layout around this entity's origin. The research scroll sits at x −260, the rank
        /// scroll at +260 and the rank display at +230, with the buttons centred and the frame and
        /// title above them.
        /// </summary>
        private void SetObjectDefaults()
        {
            // The backdrop is 1000 by 1000 units and sits at Z −1, behind every other child.
            BackgroundSprite.Height = 1000f;
            BackgroundSprite.Width = 1000f;
            SetRelativeOrAbsoluteZ(BackgroundSprite, -1f);
            BackgroundSprite.Alpha = 0.5f;
            BackgroundSprite.BlendOperation = FlatRedBall.Graphics.BlendOperation.Regular;
            BackgroundSprite.Blue = 0f;
            // With ColorOperation.Color the sprite shows the solid colour set by Red, Green and
            // Blue, so those three channels alone decide the tint.
            BackgroundSprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Color;
            BackgroundSprite.Green = 0f;
            BackgroundSprite.Red = 0f;

            // The rank display's Y of 4 above the scroll's 0 matches the RightSidePosition.Down
            // values.
            SetRelativeOrAbsoluteX(EndLevelRankScrollInstance, 260f);
            SetRelativeOrAbsoluteY(EndLevelRankScrollInstance, 0f);

            SetRelativeOrAbsoluteX(RankDisplayInstance, 230f);
            SetRelativeOrAbsoluteY(RankDisplayInstance, 4f);
            SetRelativeOrAbsoluteZ(RankDisplayInstance, 1f);

            SetRelativeOrAbsoluteX(ResearchScrollInstance, -260f);
            SetRelativeOrAbsoluteY(ResearchScrollInstance, 0f);

            // The top button carries the retry text; the replay properties and the states only
            // toggle its visibility.
            TopButton.DisplayText = LocalizationManager.Translate("T_Retry");
            SetRelativeOrAbsoluteX(TopButton, 0f);
            SetRelativeOrAbsoluteY(TopButton, 70f);
            SetRelativeOrAbsoluteZ(TopButton, 0f);

            BottomButton.DisplayText = LocalizationManager.Translate("T_LevelSelect");
            // Only Y and Z are set for the bottom button, so its X keeps whatever value it had
            // when it was attached.
            SetRelativeOrAbsoluteY(BottomButton, -190f);
            SetRelativeOrAbsoluteZ(BottomButton, 0f);

            // The frame's image is the sub-rectangle of masterUI given by the four texture
            // coordinates below.
            VictoryDefeatFrameSprite.Texture = masterUI;
            SetRelativeOrAbsoluteY(VictoryDefeatFrameSprite, 176f);
            SetRelativeOrAbsoluteZ(VictoryDefeatFrameSprite, 0f);
            VictoryDefeatFrameSprite.PixelSize = 1f;
            VictoryDefeatFrameSprite.LeftTextureCoordinate = 0.2182617f;
            VictoryDefeatFrameSprite.RightTextureCoordinate = 0.2685547f;
            VictoryDefeatFrameSprite.BottomTextureCoordinate = 0.1787109f;
            VictoryDefeatFrameSprite.TopTextureCoordinate = 0.1469727f;

            // The title's Y of 154 differs from the 150 and 350 used by MiddleSidePosition. The
            // first middle-state assignment replaces it.
            WinOrLoseTitleObject.Visible = true;
            SetRelativeOrAbsoluteY(WinOrLoseTitleObject, 154f);
            SetRelativeOrAbsoluteZ(WinOrLoseTitleObject, 3f);
            WinOrLoseTitleObject.DisplayText = LocalizationManager.Translate("T_Victory");
            WinOrLoseTitleObject.HorizontalAlignment = FlatRedBall.Graphics.HorizontalAlignment.Center;

            // The notification starts hidden and is shown only through its own methods.
            mUnlockSlideInNotificationInstance.Visible = false;
        }

        /// <summary>
        /// Passes false, so child entities are not reset again from here.
        /// </summary>
        public virtual void AddToManagersBottomUp(FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }

        /// <summary>
        /// Takes everything out of engine management without destroying it. ReAddToManagers
        /// reverses it.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            // The entity stops being updated automatically but keeps its state and children.
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            if (BackgroundSprite != null)
            {
                // One-way removal drops the sprites from the managers without clearing the
                // sprite's own references.
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(BackgroundSprite);
            }
            EndLevelRankScrollInstance.RemoveFromManagers();
            RankDisplayInstance.RemoveFromManagers();
            if (LeftClipLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(LeftClipLayer);
            }
            if (UnlockSlideLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(UnlockSlideLayer);
            }
            ResearchScrollInstance.RemoveFromManagers();
            TopButton.RemoveFromManagers();
            BottomButton.RemoveFromManagers();
            if (VictoryDefeatFrameSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(VictoryDefeatFrameSprite);
            }
            WinOrLoseTitleObject.RemoveFromManagers();
            UnlockSlideInNotificationInstance.RemoveFromManagers();
        }

        /// <summary>
        /// Restores every exposed variable to its default. When the argument is true, the children
        /// reset themselves first.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                // Only reached when a caller asks for a deep reset. AddToManagersBottomUp passes
                // false.
                EndLevelRankScrollInstance.AssignCustomVariables(true);
                RankDisplayInstance.AssignCustomVariables(true);
                ResearchScrollInstance.AssignCustomVariables(true);
                TopButton.AssignCustomVariables(true);
                BottomButton.AssignCustomVariables(true);
                WinOrLoseTitleObject.AssignCustomVariables(true);
                UnlockSlideInNotificationInstance.AssignCustomVariables(true);
            }
            // SetObjectDefaults runs again here, so calling this method also repositions every
            // child and resets the backdrop colour.
            SetObjectDefaults();
            WinOrLoseTitleText = LocalizationManager.Translate("T_Victory");
            IdleTimeBeforeBarsStartGrowing = 1f;
            ReplayButtonVisible = true;
            BackgroundSpriteRed = 0f;
            BackgroundSpriteAlpha = 0.5f;
            ResearchScrollInstanceY = 0f;
            VictoryDefeatFrameSpriteY = 176f;
            WinOrLoseTitleObjectY = 154f;
            EndLevelRankScrollInstanceY = 0f;
            RankDisplayInstanceY = 4f;
            // This replaces the level-select text set in SetObjectDefaults. Applying WinState or
            // LoseState afterwards sets the bottom button's text again.
            BottomButtonDisplayText = LocalizationManager.Translate("Hello");
        }

        /// <summary>
        /// Freezes this entity and its children for static display.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            // Dependencies are updated first, so attached children hold correct world positions at
            // the moment they stop being updated.
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(BackgroundSprite);
            EndLevelRankScrollInstance.ConvertToManuallyUpdated();
            RankDisplayInstance.ConvertToManuallyUpdated();
            ResearchScrollInstance.ConvertToManuallyUpdated();
            TopButton.ConvertToManuallyUpdated();
            BottomButton.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(VictoryDefeatFrameSprite);
            WinOrLoseTitleObject.ConvertToManuallyUpdated();
            UnlockSlideInNotificationInstance.ConvertToManuallyUpdated();
        }

        /// <summary>
        /// Loads content shared by all instances, then has every child type do the same.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            // The check runs on the caller's value before it is replaced. A null or empty name
            // still throws, even though the name would not be used.
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // Every load goes through the global content manager, whatever name was passed in.
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            // Only the first call assigns masterUI. Later calls skip straight to the child loads.
            if (!LoadedContentManagers.Contains(contentManagerName))
            {
                LoadedContentManagers.Add(contentManagerName);
                lock (mLockObject)
                {
                    if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
                    {
                        FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("EndLevelEntityStaticUnload", UnloadStaticContent);
                        mRegisteredUnloads.Add(ContentManagerName);
                    }
                }
                // masterUI refers to the texture held by GlobalContent.
                masterUI = GlobalContent.masterUI;
            }
            // The child loads run on every call, not only the first.
            EndLevelRankScroll.LoadStaticContent(contentManagerName);
            InGameRankDisplay.LoadStaticContent(contentManagerName);
            ResearchScroll.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.ScrollButton.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.Texts.TextJupiterCrash.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GameScreen.Hud.UnlockSlideInNotification.LoadStaticContent(contentManagerName);
            // The last hook in the static load.
            CustomLoadStaticContent(contentManagerName);
        }

        public static void UnloadStaticContent()
        {
        }

        #region State Interpolation

        /// <summary>
        /// Rate-based transition. It sets per-second colour rates so the engine moves the backdrop
        /// toward the target, and schedules StopStateInterpolation after secondsToTake. Example:
        /// Red at 0 heading for LoseState over 2 s gets RedRate (1 − 0) / 2 = 0.5 per second.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (VariableState stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                 case VariableState.WinState:
                    BackgroundSprite.RedRate = (0 - BackgroundSprite.Red) / (float)secondsToTake;
                    BackgroundSprite.AlphaRate = (0.5f - BackgroundSprite.Alpha) / (float)secondsToTake;
                     break;
                 case VariableState.LoseState:
                    BackgroundSprite.RedRate = (1 - BackgroundSprite.Red) / (float)secondsToTake;
                    BackgroundSprite.AlphaRate = (0.8f - BackgroundSprite.Alpha) / (float)secondsToTake;
                     break;
                 // UIHidden sets no red target. Only alpha is animated, and red is left unchanged,
                 // since the UIHidden setter does not touch it either.
                 case VariableState.UIHidden:
                    BackgroundSprite.AlphaRate = (0 - BackgroundSprite.Alpha) / (float)secondsToTake;
                     break;
            }

			// The instruction carries the target state, so the stop knows which rates to zero and
			// which state to apply.
			var instruction = new FlatRedBall.Instructions.DelegateInstruction<VariableState>(StopStateInterpolation, stateToInterpolateTo);
            // The delay is measured on the engine clock from now. The returned instruction lives
            // in this entity's Instructions list.
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + (double)secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Zeros the rates InterpolateToState set for this state, then applies the state, so the
        /// values land exactly on their targets whatever the frame timing.
        /// </summary>
        public void StopStateInterpolation (VariableState stateToStop)
        {
            switch(stateToStop)
            {
                 case VariableState.WinState:
                    BackgroundSprite.RedRate = 0;
                    BackgroundSprite.AlphaRate = 0;
                     break;
                 case VariableState.LoseState:
                    BackgroundSprite.RedRate = 0;
                    BackgroundSprite.AlphaRate = 0;
                     break;
                case VariableState.UIHidden:
                    BackgroundSprite.AlphaRate = 0;
                     break;
            }

            // The state setter also applies the texts and visibility that the rates cannot
            // animate.
            CurrentState = stateToStop;
        }
        /// <summary>
        /// Blends two VariableStates by interpolationValue. Colour channels are interpolated
        /// linearly, while texts, visibility and the stored state switch at 1. Example: WinState to
        /// LoseState at 0.25 gives red 0·0.75 + 1·0.25 = 0.25 and alpha 0.5·0.75 + 0.8·0.25 =
        /// 0.575.
        /// </summary>
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            // Both flags stay true, so red and alpha are written on every call. A state that names
            // no red value, such as UIHidden, contributes 0 to the red blend.
            bool setBackgroundSpriteRed = true;
            float backgroundSpriteRedFirstValue = 0;
            float backgroundSpriteRedSecondValue = 0;
            bool setBackgroundSpriteAlpha = true;
            float backgroundSpriteAlphaFirstValue = 0;
            float backgroundSpriteAlphaSecondValue = 0;

            #region First State Assignments

            // Discrete values come from the first state only while interpolationValue is below 1.
            // The second-state block takes over at 1, so exactly one set of texts and visibility
            // is written per call.
            if (firstState == VariableState.WinState)
            {
                if (interpolationValue < 1)
                {
                    WinOrLoseTitleText = LocalizationManager.Translate("T_Victory");
                }
                if (interpolationValue < 1)
                {
                    ReplayButtonVisible = false;
                }
                backgroundSpriteRedFirstValue = 0f;
                backgroundSpriteAlphaFirstValue = .5f;
                if (interpolationValue < 1)
                {
                    BottomButtonDisplayText = LocalizationManager.Translate("T_Continue");
                }
            }
            else if (firstState == VariableState.LoseState)
            {
                if (interpolationValue < 1)
                {
                    WinOrLoseTitleText = LocalizationManager.Translate("");
                }
                if (interpolationValue < 1)
                {
                    ReplayButtonVisible = true;
                }
                backgroundSpriteRedFirstValue = 1f;
                backgroundSpriteAlphaFirstValue = .8f;
                if (interpolationValue < 1)
                {
                    BottomButtonDisplayText = LocalizationManager.Translate("T_LevelSelect");
                }
            }
            else if (firstState == VariableState.UIHidden)
            {
                if (interpolationValue < 1)
                {
                    Visible = true;
                }
                // UIHidden sets only an alpha end point. Its red end point stays at the default 0.
                backgroundSpriteAlphaFirstValue = 0f;
            }

            #endregion

            #region Second State Assignments

            if (secondState == VariableState.WinState)
            {
                if (interpolationValue >= 1)
                {
                    WinOrLoseTitleText = LocalizationManager.Translate("T_Victory");
                }
                if (interpolationValue >= 1)
                {
                    ReplayButtonVisible = false;
                }
                backgroundSpriteRedSecondValue = 0f;
                backgroundSpriteAlphaSecondValue = .5f;
                if (interpolationValue >= 1)
                {
                    BottomButtonDisplayText = LocalizationManager.Translate("T_Continue");
                }
            }
            else if (secondState == VariableState.LoseState)
            {
                if (interpolationValue >= 1)
                {
                    WinOrLoseTitleText = LocalizationManager.Translate("");
                }
                if (interpolationValue >= 1)
                {
                    ReplayButtonVisible = true;
                }
                backgroundSpriteRedSecondValue = 1f;
                backgroundSpriteAlphaSecondValue = .8f;
                if (interpolationValue >= 1)
                {
                    BottomButtonDisplayText = LocalizationManager.Translate("T_LevelSelect");
                }
            }
            else if (secondState == VariableState.UIHidden)
            {
                if (interpolationValue >= 1)
                {
                    Visible = true;
                }
                backgroundSpriteAlphaSecondValue = 0f;
            }

            #endregion

            if (setBackgroundSpriteRed)
            {
                // Linear blend a·(1 − t) + b·t: t = 0 gives the first state's value and t = 1 the
                // second's. The result is not clamped.
                BackgroundSpriteRed = backgroundSpriteRedFirstValue * (1 - interpolationValue) + backgroundSpriteRedSecondValue * interpolationValue;
            }
            if (setBackgroundSpriteAlpha)
            {
                BackgroundSpriteAlpha = backgroundSpriteAlphaFirstValue * (1 - interpolationValue) + backgroundSpriteAlphaSecondValue * interpolationValue;
            }

            // Values above 1, which overshooting easings produce, still count as having reached
            // the second state.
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
        /// LossReason has nothing to animate, so this only schedules a delayed switch of the title
        /// after secondsToTake.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (LossReason stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                 case LossReason.Defeat:
                     break;
                 case LossReason.TimeUp:
                     break;
            }

			var instruction = new FlatRedBall.Instructions.DelegateInstruction<LossReason>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + (double)secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// When the delay expires, applying the loss reason sets the title text; there are no rates
        /// to stop.
        /// </summary>
        public void StopStateInterpolation (LossReason stateToStop)
        {
            switch(stateToStop)
            {
                 case LossReason.Defeat:
                     break;
                 case LossReason.TimeUp:
                     break;
            }

            CurrentLossReasonState = stateToStop;
        }
        /// <summary>
        /// The title changes at a single point: the first state's text below 1 and the second's
        /// from 1 upward.
        /// </summary>
        public void InterpolateBetween (LossReason firstState, LossReason secondState, float interpolationValue)
        {
            #region First State Assignments

            if (firstState == LossReason.Defeat)
            {
                if (interpolationValue < 1)
                {
                    WinOrLoseTitleText = LocalizationManager.Translate("T_Defeat");
                }
            }
            else if (firstState == LossReason.TimeUp)
            {
                if (interpolationValue < 1)
                {
                    WinOrLoseTitleText = LocalizationManager.Translate("T_TimeUp");
                }
            }

            #endregion

            #region Second State Assignments

            if (secondState == LossReason.Defeat)
            {
                if (interpolationValue >= 1)
                {
                    WinOrLoseTitleText = LocalizationManager.Translate("T_Defeat");
                }
            }
            else if (secondState == LossReason.TimeUp)
            {
                if (interpolationValue >= 1)
                {
                    WinOrLoseTitleText = LocalizationManager.Translate("T_TimeUp");
                }
            }

            #endregion

            if (interpolationValue < 1)
            {
                mCurrentLossReasonState = (int)firstState;
            }
            else
            {
                mCurrentLossReasonState = (int)secondState;
            }
        }
        /// <summary>
        /// Sets a constant Y velocity that covers the distance to the target in secondsToTake. From
        /// RelativeY 500 to Down over 1 s, that is −500 units per second. The scheduled stop zeros
        /// it and snaps to the exact target.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (LeftSidePosition stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                 case LeftSidePosition.Up:
					if(ResearchScrollInstance.Parent != null)
					{
						ResearchScrollInstance.RelativeYVelocity = (500 - ResearchScrollInstance.RelativeY) / (float)secondsToTake;
					}
					else
					{
						ResearchScrollInstance.YVelocity = (500 - ResearchScrollInstance.Y) / (float)secondsToTake;
					}
                    break;
                 case LeftSidePosition.Down:
					if(ResearchScrollInstance.Parent != null)
					{
						ResearchScrollInstance.RelativeYVelocity = (0 - ResearchScrollInstance.RelativeY) / (float)secondsToTake;
					}
					else
					{
						ResearchScrollInstance.YVelocity = (0 - ResearchScrollInstance.Y) / (float)secondsToTake;
					}
                    break;
            }

			// Same scheduling as the other rate-based overloads, typed for LeftSidePosition.
			var instruction = new FlatRedBall.Instructions.DelegateInstruction<LeftSidePosition>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + (double)secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Both cases zero the same velocity; only the final state setter's target differs.
        /// </summary>
        public void StopStateInterpolation (LeftSidePosition stateToStop)
        {
            switch(stateToStop)
            {
                 case LeftSidePosition.Up:
					if(ResearchScrollInstance.Parent != null)
					{
						ResearchScrollInstance.RelativeYVelocity = 0;
					}
					else
					{
						ResearchScrollInstance.YVelocity = 0;
					}
                     break;
                 case LeftSidePosition.Down:
					if(ResearchScrollInstance.Parent != null)
					{
						ResearchScrollInstance.RelativeYVelocity = 0;
					}
					else
					{
						ResearchScrollInstance.YVelocity = 0;
					}
                     break;
            }

            CurrentLeftSidePositionState = stateToStop;
        }
        /// <summary>
        /// Linear blend of the scroll's Y between the two states' offsets. The result is not
        /// clamped, so an overshooting easing moves past the target: Up to Down at 1.1 gives
        /// 500·(−0.1) + 0·1.1 = −50.
        /// </summary>
        public void InterpolateBetween (LeftSidePosition firstState, LeftSidePosition secondState, float interpolationValue)
        {
            #region State Interpolate

			// performedAction is fixed at true, so the blend and the state update always run. A
			// state other than Up or Down contributes a Y of 0.
			bool performedAction = true;
			float oldResearchScrollInstanceY = 0.0f;
			float newResearchScrollInstanceY = 0.0f;

            if (firstState == LeftSidePosition.Up)
            {
				oldResearchScrollInstanceY = 500;
            }
            else if (firstState == LeftSidePosition.Down)
            {
				oldResearchScrollInstanceY = 0;
            }

            if (secondState == LeftSidePosition.Up)
            {
				newResearchScrollInstanceY = 500;
            }
            else if (secondState == LeftSidePosition.Down)
            {
				newResearchScrollInstanceY = 0;
            }

			if(performedAction)
			{
				if(ResearchScrollInstance.Parent != null)
				{
				    // The parent test matches the one inside ResearchScrollInstanceY, so both
				    // branches write the same coordinate.
				    ResearchScrollInstance.RelativeY = oldResearchScrollInstanceY * (1 - interpolationValue) + newResearchScrollInstanceY * interpolationValue;
				}
				else
				{
				    ResearchScrollInstanceY = oldResearchScrollInstanceY * (1 - interpolationValue) + newResearchScrollInstanceY * interpolationValue;
				}
			}

			if(performedAction)
			{
                if (interpolationValue < 1)
                {
                    mCurrentLeftSidePositionState = (int)firstState;
                }
                else
                {
                    mCurrentLeftSidePositionState = (int)secondState;
                }
			}
            #endregion
        }
        /// <summary>
        /// Gives the frame and the title their own velocities. Starting from a state position, both
        /// travel 200 units between Up and Down, so over the same duration they move at equal speed
        /// and keep their 26-unit gap.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (MiddleSidePosition stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                 case MiddleSidePosition.Up:
					if(VictoryDefeatFrameSprite.Parent != null)
					{
						VictoryDefeatFrameSprite.RelativeYVelocity = (376 - VictoryDefeatFrameSprite.RelativeY) / (float)secondsToTake;
					}
					else
					{
						VictoryDefeatFrameSprite.YVelocity = (376 - VictoryDefeatFrameSprite.Y) / (float)secondsToTake;
					}
					if(WinOrLoseTitleObject.Parent != null)
					{
						WinOrLoseTitleObject.RelativeYVelocity = (350 - WinOrLoseTitleObject.RelativeY) / (float)secondsToTake;
					}
					else
					{
						WinOrLoseTitleObject.YVelocity = (350 - WinOrLoseTitleObject.Y) / (float)secondsToTake;
					}
                    break;
                 case MiddleSidePosition.Down:
					if(VictoryDefeatFrameSprite.Parent != null)
					{
						VictoryDefeatFrameSprite.RelativeYVelocity = (176 - VictoryDefeatFrameSprite.RelativeY) / (float)secondsToTake;
					}
					else
					{
						VictoryDefeatFrameSprite.YVelocity = (176 - VictoryDefeatFrameSprite.Y) / (float)secondsToTake;
					}
					if(WinOrLoseTitleObject.Parent != null)
					{
						WinOrLoseTitleObject.RelativeYVelocity = (150 - WinOrLoseTitleObject.RelativeY) / (float)secondsToTake;
					}
					else
					{
						WinOrLoseTitleObject.YVelocity = (150 - WinOrLoseTitleObject.Y) / (float)secondsToTake;
					}
                    break;
            }

			var instruction = new FlatRedBall.Instructions.DelegateInstruction<MiddleSidePosition>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + (double)secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Zeros both velocities in either case, then applies the state for exact final positions.
        /// </summary>
        public void StopStateInterpolation (MiddleSidePosition stateToStop)
        {
            switch(stateToStop)
            {
                 case MiddleSidePosition.Up:
					if(VictoryDefeatFrameSprite.Parent != null)
					{
						VictoryDefeatFrameSprite.RelativeYVelocity = 0;
					}
					else
					{
						VictoryDefeatFrameSprite.YVelocity = 0;
					}
					if(WinOrLoseTitleObject.Parent != null)
					{
						WinOrLoseTitleObject.RelativeYVelocity = 0;
					}
					else
					{
						WinOrLoseTitleObject.YVelocity = 0;
					}
                     break;
                 case MiddleSidePosition.Down:
					if(VictoryDefeatFrameSprite.Parent != null)
					{
						VictoryDefeatFrameSprite.RelativeYVelocity = 0;
					}
					else
					{
						VictoryDefeatFrameSprite.YVelocity = 0;
					}
					if(WinOrLoseTitleObject.Parent != null)
					{
						WinOrLoseTitleObject.RelativeYVelocity = 0;
					}
					else
					{
						WinOrLoseTitleObject.YVelocity = 0;
					}
                     break;
            }

            CurrentMiddleSidePositionState = stateToStop;
        }
        /// <summary>
        /// Blends the frame and the title together. At 0.5 from Up to Down the frame sits at 276
        /// and the title at 250.
        /// </summary>
        public void InterpolateBetween (MiddleSidePosition firstState, MiddleSidePosition secondState, float interpolationValue)
        {
            #region State Interpolate

			bool performedAction = true;
			float oldVictoryDefeatFrameSpriteY = 0.0f;
			float newVictoryDefeatFrameSpriteY = 0.0f;
			float oldWinOrLoseTitleObjectY = 0.0f;
			float newWinOrLoseTitleObjectY = 0.0f;

            if (firstState == MiddleSidePosition.Up)
            {
				oldVictoryDefeatFrameSpriteY = 376;
				oldWinOrLoseTitleObjectY = 350;
            }
            else if (firstState == MiddleSidePosition.Down)
            {
				oldVictoryDefeatFrameSpriteY = 176;
				oldWinOrLoseTitleObjectY = 150;
            }

            if (secondState == MiddleSidePosition.Up)
            {
				newVictoryDefeatFrameSpriteY = 376;
				newWinOrLoseTitleObjectY = 350;
            }
            else if (secondState == MiddleSidePosition.Down)
            {
				newVictoryDefeatFrameSpriteY = 176;
				newWinOrLoseTitleObjectY = 150;
            }

			if(performedAction)
			{
				if(VictoryDefeatFrameSprite.Parent != null)
				{
				    VictoryDefeatFrameSprite.RelativeY = oldVictoryDefeatFrameSpriteY * (1 - interpolationValue) + newVictoryDefeatFrameSpriteY * interpolationValue;
				}
				else
				{
				    VictoryDefeatFrameSpriteY = oldVictoryDefeatFrameSpriteY * (1 - interpolationValue) + newVictoryDefeatFrameSpriteY * interpolationValue;
				}
				if(WinOrLoseTitleObject.Parent != null)
				{
				    WinOrLoseTitleObject.RelativeY = oldWinOrLoseTitleObjectY * (1 - interpolationValue) + newWinOrLoseTitleObjectY * interpolationValue;
				}
				else
				{
				    WinOrLoseTitleObjectY = oldWinOrLoseTitleObjectY * (1 - interpolationValue) + newWinOrLoseTitleObjectY * interpolationValue;
				}
			}

			if(performedAction)
			{
                if (interpolationValue < 1)
                {
                    mCurrentMiddleSidePositionState = (int)firstState;
                }
                else
                {
                    mCurrentMiddleSidePositionState = (int)secondState;
                }
			}
            #endregion
        }
        /// <summary>
        /// Same velocity scheme for the rank scroll and the rank display, with targets 500 and 504
        /// for Up and 0 and 4 for Down.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (RightSidePosition stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                 case RightSidePosition.Up:
					if(EndLevelRankScrollInstance.Parent != null)
					{
						EndLevelRankScrollInstance.RelativeYVelocity = (500 - EndLevelRankScrollInstance.RelativeY) / (float)secondsToTake;
					}
					else
					{
						EndLevelRankScrollInstance.YVelocity = (500 - EndLevelRankScrollInstance.Y) / (float)secondsToTake;
					}
					if(RankDisplayInstance.Parent != null)
					{
						RankDisplayInstance.RelativeYVelocity = (504 - RankDisplayInstance.RelativeY) / (float)secondsToTake;
					}
					else
					{
						RankDisplayInstance.YVelocity = (504 - RankDisplayInstance.Y) / (float)secondsToTake;
					}
                    break;
                 case RightSidePosition.Down:
					if(EndLevelRankScrollInstance.Parent != null)
					{
						EndLevelRankScrollInstance.RelativeYVelocity = (0 - EndLevelRankScrollInstance.RelativeY) / (float)secondsToTake;
					}
					else
					{
						EndLevelRankScrollInstance.YVelocity = (0 - EndLevelRankScrollInstance.Y) / (float)secondsToTake;
					}
					if(RankDisplayInstance.Parent != null)
					{
						RankDisplayInstance.RelativeYVelocity = (4 - RankDisplayInstance.RelativeY) / (float)secondsToTake;
					}
					else
					{
						RankDisplayInstance.YVelocity = (4 - RankDisplayInstance.Y) / (float)secondsToTake;
					}
                    break;
            }

			var instruction = new FlatRedBall.Instructions.DelegateInstruction<RightSidePosition>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + (double)secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Zeros both velocities, then applies the state for exact final positions.
        /// </summary>
        public void StopStateInterpolation (RightSidePosition stateToStop)
        {
            switch(stateToStop)
            {
                 case RightSidePosition.Up:
					if(EndLevelRankScrollInstance.Parent != null)
					{
						EndLevelRankScrollInstance.RelativeYVelocity = 0;
					}
					else
					{
						EndLevelRankScrollInstance.YVelocity = 0;
					}
					if(RankDisplayInstance.Parent != null)
					{
						RankDisplayInstance.RelativeYVelocity = 0;
					}
					else
					{
						RankDisplayInstance.YVelocity = 0;
					}
                     break;
                 case RightSidePosition.Down:
					if(EndLevelRankScrollInstance.Parent != null)
					{
						EndLevelRankScrollInstance.RelativeYVelocity = 0;
					}
					else
					{
						EndLevelRankScrollInstance.YVelocity = 0;
					}
					if(RankDisplayInstance.Parent != null)
					{
						RankDisplayInstance.RelativeYVelocity = 0;
					}
					else
					{
						RankDisplayInstance.YVelocity = 0;
					}
                     break;
            }

            CurrentRightSidePositionState = stateToStop;
        }
        /// <summary>
        /// At 0.5 from Up to Down the rank scroll is at 250 and the display at 254, keeping the
        /// 4-unit offset throughout the blend.
        /// </summary>
        public void InterpolateBetween (RightSidePosition firstState, RightSidePosition secondState, float interpolationValue)
        {
            #region State Interpolate

			bool performedAction = true;
			float oldEndLevelRankScrollInstanceY = 0.0f;
			float newEndLevelRankScrollInstanceY = 0.0f;
			float oldRankDisplayInstanceY = 0.0f;
			float newRankDisplayInstanceY = 0.0f;

            if (firstState == RightSidePosition.Up)
            {
				oldEndLevelRankScrollInstanceY = 500;
				oldRankDisplayInstanceY = 504;
            }
            else if (firstState == RightSidePosition.Down)
            {
				oldEndLevelRankScrollInstanceY = 0;
				oldRankDisplayInstanceY = 4;
            }

            if (secondState == RightSidePosition.Up)
            {
				newEndLevelRankScrollInstanceY = 500;
				newRankDisplayInstanceY = 504;
            }
            else if (secondState == RightSidePosition.Down)
            {
				newEndLevelRankScrollInstanceY = 0;
				newRankDisplayInstanceY = 4;
            }

			if(performedAction)
			{
				if(EndLevelRankScrollInstance.Parent != null)
				{
				    EndLevelRankScrollInstance.RelativeY = oldEndLevelRankScrollInstanceY * (1 - interpolationValue) + newEndLevelRankScrollInstanceY * interpolationValue;
				}
				else
				{
				    EndLevelRankScrollInstanceY = oldEndLevelRankScrollInstanceY * (1 - interpolationValue) + newEndLevelRankScrollInstanceY * interpolationValue;
				}
			}

			if(performedAction)
			{
				if(RankDisplayInstance.Parent != null)
				{
				    RankDisplayInstance.RelativeY = oldRankDisplayInstanceY * (1 - interpolationValue) + newRankDisplayInstanceY * interpolationValue;
				}
				else
				{
				    RankDisplayInstanceY = oldRankDisplayInstanceY * (1 - interpolationValue) + newRankDisplayInstanceY * interpolationValue;
				}
			}

			if(performedAction)
			{
                if (interpolationValue < 1)
                {
                    mCurrentRightSidePositionState = (int)firstState;
                }
                else
                {
                    mCurrentRightSidePositionState = (int)secondState;
                }
			}
            #endregion
        }
        /// <summary>
        /// No numeric values to animate. The buttons' visibility changes only when the scheduled
        /// stop applies the state.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (ButtonVisibility stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                 case ButtonVisibility.ShowButtons:
                     break;
                 case ButtonVisibility.HideButtons:
                     break;
            }

			var instruction = new FlatRedBall.Instructions.DelegateInstruction<ButtonVisibility>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + (double)secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Applying the state sets both buttons' visibility at once.
        /// </summary>
        public void StopStateInterpolation (ButtonVisibility stateToStop)
        {
            switch(stateToStop)
            {
                 case ButtonVisibility.ShowButtons:
                     break;
                 case ButtonVisibility.HideButtons:
                     break;
            }

            CurrentButtonVisibilityState = stateToStop;
        }
        /// <summary>
        /// Visibility flips in one step when interpolationValue reaches 1. Below that, the first
        /// state's visibility is reapplied on every call.
        /// </summary>
        public void InterpolateBetween (ButtonVisibility firstState, ButtonVisibility secondState, float interpolationValue)
        {
            #region First State Assignments

            if (firstState == ButtonVisibility.ShowButtons)
            {
                if (interpolationValue < 1)
                {
                    ReplayButtonVisible = true;
                }
                if (interpolationValue < 1)
                {
                    BottomButtonVisible = true;
                }
            }
            else if (firstState == ButtonVisibility.HideButtons)
            {
                if (interpolationValue < 1)
                {
                    ReplayButtonVisible = false;
                }
                if (interpolationValue < 1)
                {
                    BottomButtonVisible = false;
                }
            }

            #endregion

            #region Second State Assignments

            if (secondState == ButtonVisibility.ShowButtons)
            {
                if (interpolationValue >= 1)
                {
                    ReplayButtonVisible = true;
                }
                if (interpolationValue >= 1)
                {
                    BottomButtonVisible = true;
                }
            }
            else if (secondState == ButtonVisibility.HideButtons)
            {
                if (interpolationValue >= 1)
                {
                    ReplayButtonVisible = false;
                }
                if (interpolationValue >= 1)
                {
                    BottomButtonVisible = false;
                }
            }

            #endregion

            // The stored state follows the same threshold as the visibility, so
            // CurrentButtonVisibilityState names the state whose visibility is showing.
            if (interpolationValue < 1)
            {
                mCurrentButtonVisibilityState = (int)firstState;
            }
            else
            {
                mCurrentButtonVisibilityState = (int)secondState;
            }
        }
        #endregion

        /// <summary>
        /// Calls Translate on each text key the state uses and discards the results. The
        /// contentManagerName argument is not used; the static ContentManagerName is set to the
        /// global manager.
        /// </summary>
        public static void PreloadStateContent (VariableState state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            switch(state)
            {
                 case VariableState.WinState:
                    LocalizationManager.Translate("T_Victory");
                    LocalizationManager.Translate("T_Continue");
                     break;
                 case VariableState.LoseState:
                    LocalizationManager.Translate("");
                    LocalizationManager.Translate("T_LevelSelect");
                     break;
            }
        }

        /// <summary>
        /// Translates the loss title keys. The second argument is not used.
        /// </summary>
        public static void PreloadStateContent (LossReason state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            switch(state)
            {
                 case LossReason.Defeat:
                    LocalizationManager.Translate("T_Defeat");
                     break;
                 case LossReason.TimeUp:
                    LocalizationManager.Translate("T_TimeUp");
                     break;
            }
        }

        /// <summary>
        /// The position states use no content, so nothing happens beyond setting the content
        /// manager name.
        /// </summary>
        public static void PreloadStateContent (LeftSidePosition state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            switch(state)
            {
                 case LeftSidePosition.Up:
                     break;
                 case LeftSidePosition.Down:
                     break;
            }
        }

        public static void PreloadStateContent (MiddleSidePosition state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            switch(state)
            {
                 case MiddleSidePosition.Up:
                     break;
                 case MiddleSidePosition.Down:
                     break;
            }
        }

        public static void PreloadStateContent (RightSidePosition state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            switch(state)
            {
                 case RightSidePosition.Up:
                     break;
                 case RightSidePosition.Down:
                     break;
            }
        }

        public static void PreloadStateContent (ButtonVisibility state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;

            switch(state)
            {
                 case ButtonVisibility.ShowButtons:
                     break;
                 case ButtonVisibility.HideButtons:
                     break;
            }
        }

        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            switch(memberName)
            {
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Looks up a static file by member name. Only "masterUI" is known; any other name yields
        /// null.
        /// </summary>
        public static object GetFile (string memberName)
        {
            switch(memberName)
            {
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Instance form of the same lookup.
        /// </summary>
        object GetMember (string memberName)
        {
            switch(memberName)
            {
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Hit test for the whole panel. It exits early when the panel is paused, not absolutely
        /// visible, or on a hidden layer, or when the cursor is outside that layer. After that, the
        /// first child found under the cursor, in the order listed, makes it true.
        /// </summary>
        public virtual bool HasCursorOver(FlatRedBall.Gui.Cursor cursor)
        {
            if (mIsPaused)
            {
                return false;
            }
            if (!AbsoluteVisible)
            {
                return false;
            }
            // A hidden container layer makes the whole panel unclickable, whatever its own
            // visibility.
            if (LayerProvidedByContainer != null && LayerProvidedByContainer.Visible == false)
            {
                return false;
            }
            // The cursor must be within the container layer before any child is tested.
            if (!cursor.IsOn(LayerProvidedByContainer))
            {
                return false;
            }
            // While the backdrop has non-zero alpha it covers a 1000x1000 area, so any cursor over
            // that area counts as over the entity. With UIHidden's alpha of 0 the test falls
            // through to the individual children.
            if (BackgroundSprite.Alpha != 0 && BackgroundSprite.AbsoluteVisible && cursor.IsOn3D(BackgroundSprite, LayerProvidedByContainer))
            {
                return true;
            }
            // Child entities run their own hit tests with the same cursor.
            if (ResearchScrollInstance.HasCursorOver(cursor))
            {
                return true;
            }
            if (TopButton.HasCursorOver(cursor))
            {
                return true;
            }
            if (BottomButton.HasCursorOver(cursor))
            {
                return true;
            }
            if (VictoryDefeatFrameSprite.Alpha != 0 && VictoryDefeatFrameSprite.AbsoluteVisible && cursor.IsOn3D(VictoryDefeatFrameSprite, LayerProvidedByContainer))
            {
                return true;
            }
            if (WinOrLoseTitleObject.HasCursorOver(cursor))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only on a frame with a primary click while the cursor is over the panel.
        /// </summary>
        public virtual bool WasClickedThisFrame(FlatRedBall.Gui.Cursor cursor)
        {
            return cursor.PrimaryClick && HasCursorOver(cursor);
        }

        /// <summary>
        /// Sets the flag after the base pause. HasCursorOver then reports no hover until Activity
        /// runs again.
        /// </summary>
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }

        /// <summary>
        /// Keeps this entity, its sprites and each child running their instructions while the game
        /// is paused. This includes the delayed calls scheduled by DropIn and OnAfterVisibleSet.
        /// </summary>
        public virtual void SetToIgnorePausing ()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(BackgroundSprite);
            EndLevelRankScrollInstance.SetToIgnorePausing();
            RankDisplayInstance.SetToIgnorePausing();
            ResearchScrollInstance.SetToIgnorePausing();
            TopButton.SetToIgnorePausing();
            BottomButton.SetToIgnorePausing();
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(VictoryDefeatFrameSprite);
            WinOrLoseTitleObject.SetToIgnorePausing();
            UnlockSlideInNotificationInstance.SetToIgnorePausing();
        }

        /// <summary>
        /// Tweened transition. The start state is applied at once and the pair stored; the tweener
        /// then runs from 0 to 1 over the duration, advanced by Activity each frame.
        /// </summary>
        public void InterpolateToState (VariableState fromState, VariableState toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            // A zero or negative duration skips the tween and applies the target directly, so no
            // Ended callback fires.
            if (secondsToTake <= 0)
            {
                CurrentState = toState;
            }
            else
            {
                // Applying fromState first means the tween's first frame starts from the
                // from-state's values rather than from wherever the panel currently is.
                CurrentState = fromState;
                mFromVariableStateTween = fromState;
                mToVariableStateTween = toState;
                // GetInterpolationFunction picks the easing curve. With Back easing the progress
                // passes 1 before settling, and InterpolateBetween treats any value from 1 upward
                // as the second state.
                mVariableStateTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        /// <summary>
        /// The remaining tweened overloads follow the same pattern, each with its own category's
        /// tweener and from/to pair.
        /// </summary>
        public void InterpolateToState (LossReason fromState, LossReason toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentLossReasonState = toState;
            }
            else
            {
                CurrentLossReasonState = fromState;
                mFromLossReasonTween = fromState;
                mToLossReasonTween = toState;
                mLossReasonTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        public void InterpolateToState (LeftSidePosition fromState, LeftSidePosition toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentLeftSidePositionState = toState;
            }
            else
            {
                CurrentLeftSidePositionState = fromState;
                mFromLeftSidePositionTween = fromState;
                mToLeftSidePositionTween = toState;
                mLeftSidePositionTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        public void InterpolateToState (MiddleSidePosition fromState, MiddleSidePosition toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentMiddleSidePositionState = toState;
            }
            else
            {
                CurrentMiddleSidePositionState = fromState;
                mFromMiddleSidePositionTween = fromState;
                mToMiddleSidePositionTween = toState;
                mMiddleSidePositionTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        public void InterpolateToState (RightSidePosition fromState, RightSidePosition toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentRightSidePositionState = toState;
            }
            else
            {
                CurrentRightSidePositionState = fromState;
                mFromRightSidePositionTween = fromState;
                mToRightSidePositionTween = toState;
                mRightSidePositionTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        public void InterpolateToState (ButtonVisibility fromState, ButtonVisibility toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentButtonVisibilityState = toState;
            }
            else
            {
                CurrentButtonVisibilityState = fromState;
                mFromButtonVisibilityTween = fromState;
                mToButtonVisibilityTween = toState;
                mButtonVisibilityTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        /// <summary>
        /// Removal uses the old layer, so LayerProvidedByContainer is updated only at the end. The
        /// two clip layers keep their place in the layer order.
        /// </summary>
        public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(BackgroundSprite);
            }
            // Added even when there was no previous layer; in that case nothing is removed first.
            FlatRedBall.SpriteManager.AddToLayer(BackgroundSprite, layerToMoveTo);
            EndLevelRankScrollInstance.MoveToLayer(layerToMoveTo);
            RankDisplayInstance.MoveToLayer(layerToMoveTo);
            ResearchScrollInstance.MoveToLayer(layerToMoveTo);
            TopButton.MoveToLayer(layerToMoveTo);
            BottomButton.MoveToLayer(layerToMoveTo);
            if (LayerProvidedByContainer != null)
            {
                LayerProvidedByContainer.Remove(VictoryDefeatFrameSprite);
            }
            FlatRedBall.SpriteManager.AddToLayer(VictoryDefeatFrameSprite, layerToMoveTo);
            WinOrLoseTitleObject.MoveToLayer(layerToMoveTo);
            // The notification moves to the new layer too, leaving UnlockSlideLayer. A later
            // ReAddToManagers puts it back there.
            UnlockSlideInNotificationInstance.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }

        /// <summary>
        /// Re-raises TopButton's click as RetryClick, passing the button as the calling window.
        /// Without subscribers nothing happens.
        /// </summary>
        void OnRetryClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.RetryClick != null)
            {
                RetryClick(callingWindow);
            }
        }

        void OnContinueClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.ContinueClick != null)
            {
                ContinueClick(callingWindow);
            }
        }

        /// <summary>
        /// Forwards the research scroll's completion event, keeping the scroll as sender. It runs
        /// after OnResearchScrollInstanceAllResearchFinishedGrowing, which was subscribed first.
        /// </summary>
        void OnResearchScrollInstanceAllResearchFinishedGrowingTunnel (object sender, EventArgs e)
        {
            if (this.ResearchScrollInstanceAllResearchFinishedGrowing != null)
            {
                ResearchScrollInstanceAllResearchFinishedGrowing(sender, e);
            }
        }

        /// <summary>
        /// Runs at the end of AddToManagers, once LeftClipLayer exists and RankDisplayInstance is
        /// in the managers.
        /// </summary>
        private void CustomInitialize()
        {
            // Hands LeftClipLayer, built by SetUpClipLayers, to the research scroll.
            ResearchScrollInstance.ClipLayer = LeftClipLayer;
            RankDisplayInstance.UpdateToProfile();

            // Without a save, mExperienceAtStart stays 0, and ReactToLevelResearchSet counts
            // level-ups from whatever level 0 experience maps to.
            if (GlobalData.ProfileManager.PlayerSave != null)
            {
                mExperienceAtStart = GlobalData.ProfileManager.PlayerSave.Experience;
            }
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
        /// Builds the post-level report from LevelResearch. It queues a level-up unlock per rank
        /// gained and adds one research entry per enemy type in AdditionalResearch. It also queues
        /// enemy unlocks, orders the notifications, and keeps the buttons hidden until the
        /// notifications are done.
        /// </summary>
        private void ReactToLevelResearchSet()
        {
            // The level held when the entity was added to managers, taken from mExperienceAtStart.
            int levelAtStart = NewBaron.Data.PlayerSave.LevelForExperience0Base(mExperienceAtStart);
            int currentRank = GlobalData.ProfileManager.PlayerSave.CurrentRank;
            // Queues one level-up unlock per level between the start level and the current rank. A
            // start level of 1 with CurrentRank 3 queues ShowLevelUpUnlock(3) and
            // ShowLevelUpUnlock(4); equal values queue none.
            for (int level = levelAtStart; level < currentRank; level++)
            {
                UnlockSlideInNotificationInstance.ShowLevelUpUnlock(level + 2);
            }

            List<EnemyInfo> enemyInfosToAdd = new List<EnemyInfo>();
            bool addedAnyResearch = false;

            // The collection's enumeration order decides the order among locked enemies and,
            // reversed, among unlocked ones.
            foreach (KeyValuePair<EnemyInfo, EnemySpecificKillInfo> kvp in LevelResearch.AdditionalResearch)
            {
                EnemyInfo enemyInfo = kvp.Key;
                int additionalKills = kvp.Value.EffectiveNumberOfKills;
                // An enemy counts as unlocked when its kills before the level plus this level's
                // kills reach UnlockRequirement. For example, 8 before and 3 now against a
                // requirement of 10 gives 11 ≥ 10.
                bool isUnlocked = additionalKills + LevelResearch.NumberOfKillsBefore[enemyInfo].EffectiveNumberOfKills >= enemyInfo.UnlockRequirement;

                // Unlocked enemies go first
                if (isUnlocked)
                {
                    // Inserting at index 0 puts unlocked enemies first but in reverse encounter
                    // order. Unlocked A, locked B and unlocked C yield [C, A, B].
                    enemyInfosToAdd.Insert(0, enemyInfo);
                }
                else
                {
                    enemyInfosToAdd.Add(enemyInfo);
                }
            }

            foreach (EnemyInfo enemyInfo in enemyInfosToAdd)
            {
                // Counts are looked up again here, because the first loop kept only the enemies,
                // not their counts.
                int killsBefore = LevelResearch.NumberOfKillsBefore[enemyInfo].EffectiveNumberOfKills;
                int totalKills = LevelResearch.AdditionalResearch[enemyInfo].EffectiveNumberOfKills + killsBefore;

                NewBaron.Data.CreepUnlockStatus unlockStatus = GlobalData.ProfileManager.PlayerSave.GetCreepUnlockStatusFor(enemyInfo.Name);
                // Cross-checks the computed total against the save. A mismatch is only written to
                // the debug console and the loop continues; enemies unlocked through script are
                // exempt from the check.
                if (totalKills != unlockStatus.NumberOfKills && !unlockStatus.UnlockedThroughScript)
                {
                    FlatRedBall.Debugging.Debugger.CommandLineWrite("Research addition error in EndLevelEntity.ReactToLevelResearchSet().");
                }

                // Any enemy whose total reaches the requirement is queued as an unlock, whether or
                // not killsBefore already met it.
                if (totalKills >= enemyInfo.UnlockRequirement)
                {
                    AddUnlock(enemyInfo);
                }

                int additionalKills = LevelResearch.AdditionalResearch[enemyInfo].EffectiveNumberOfKills;
                // Entries reach the scroll in enemyInfosToAdd order, with unlocked enemies first.
                ResearchScrollInstance.AddEntry(enemyInfo, killsBefore, additionalKills);
                addedAnyResearch = true;
            }

            // Comparator for the queued unlocks. Level-up unlocks come first, ordered by
            // Level1Base ascending; enemy unlocks keep the order of enemyInfosToAdd; any other
            // pairing compares equal.
            UnlockSlideInNotificationInstance.SortUnlocks((first, second) =>
                {
                    bool isFirstLevelUp = first is UnlockSlideInNotification.LevelUpUnlock;
                    bool isSecondLevelUp = second is UnlockSlideInNotification.LevelUpUnlock;

                    if (isFirstLevelUp && !isSecondLevelUp)
                    {
                        return -1;
                    }
                    if (!isFirstLevelUp && isSecondLevelUp)
                    {
                        return 1;
                    }
                    if (isFirstLevelUp && isSecondLevelUp)
                    {
                        return ((UnlockSlideInNotification.LevelUpUnlock)first).Level1Base.CompareTo(
                            ((UnlockSlideInNotification.LevelUpUnlock)second).Level1Base);
                    }
                    // An EnemyInfo queued through AddUnlock is ranked by its place in this level's
                    // enemy list.
                    if (first is EnemyInfo && second is EnemyInfo)
                    {
                        // IndexOf returns −1 for an enemy not in this level's list, which sorts it
                        // before every listed one.
                        int firstIndex = enemyInfosToAdd.IndexOf(first as EnemyInfo);
                        int secondIndex = enemyInfosToAdd.IndexOf(second as EnemyInfo);
                        return firstIndex.CompareTo(secondIndex);
                    }
                    return 0;
                });

            // Tells the scroll which look to show, depending on whether any entry was added.
            if (addedAnyResearch)
            {
                ResearchScrollInstance.CurrentResearchAcquiredState = ResearchScroll.ResearchAcquired.NewResearch;
            }
            else
            {
                ResearchScrollInstance.CurrentResearchAcquiredState = ResearchScroll.ResearchAcquired.NoNewResearch;
            }

            // Buttons stay hidden until all unlocks have been shown
            BottomButton.Visible = false;
            // TopButton's current visibility, which follows the state (shown for LoseState, hidden
            // for WinState), is remembered and restored after the notifications. BottomButton is
            // always shown at that point.
            bool wasTopButtonVisible = TopButton.Visible;
            TopButton.Visible = false;

            // Runs when the notification finishes its queue.
            // UnlockSlideInNotificationInstance.Start begins that queue at the end of the rank-bar
            // sequence.
            UnlockSlideInNotificationInstance.AfterAllUnlocks += () =>
                {
                    BottomButton.Visible = true;
                    TopButton.Visible = wasTopButtonVisible;
                };
        }

        /// <summary>
        /// Forwarders, so callers can queue unlocks of each kind through this entity.
        /// </summary>
        public void AddUnlock(EnemyInfo objectThatWasUnlocked)
        {
            UnlockSlideInNotificationInstance.AddUnlock(objectThatWasUnlocked);
        }

        public void AddUnlock(AbilityInfo objectThatWasUnlocked)
        {
            UnlockSlideInNotificationInstance.AddUnlock(objectThatWasUnlocked);
        }

        public void AddUnlock(BuildingInfo buildingInfo)
        {
            UnlockSlideInNotificationInstance.AddUnlock(buildingInfo);
        }

        /// <summary>
        /// Schedules the entrance and returns its total length in seconds. The left panel tweens
        /// from 0 to 1 s, the middle from 0.3 to 1.3 s and the right from 0.6 to 1.6 s, each with
        /// Back/Out easing.
        /// </summary>
        public float DropIn()
        {
            // Setting Up first places every panel at its start offset, so panels not yet tweening
            // wait 200 to 500 units higher instead of appearing at Down.
            CurrentLeftSidePositionState = LeftSidePosition.Up;
            CurrentMiddleSidePositionState = MiddleSidePosition.Up;
            CurrentRightSidePositionState = RightSidePosition.Up;

            // Starts immediately. The two delayed calls below start the other panels 0.3 s and 0.6
            // s later.
            InterpolateToState(LeftSidePosition.Up, LeftSidePosition.Down, 1,
                FlatRedBall.Glue.StateInterpolation.InterpolationType.Back, FlatRedBall.Glue.StateInterpolation.Easing.Out);

            // Call(...).After(t) schedules the lambda as an instruction on this entity t seconds
            // from now. Pausing therefore delays it unless SetToIgnorePausing was used.
            this.Call(() =>
                {
                    InterpolateToState(MiddleSidePosition.Up, MiddleSidePosition.Down, 1,
                        FlatRedBall.Glue.StateInterpolation.InterpolationType.Back, FlatRedBall.Glue.StateInterpolation.Easing.Out);
                    // Scheduled 1.01 s after the middle tween starts, just after its 1 s end sets
                    // the title to 150, so the title ends at 149.75 instead of being overwritten.
                    this.Call(() => WinOrLoseTitleObject.RelativeY -= .25f).After(1.01f);
                }).After(.3f);

            // The last panel starts at 0.6 s.
            this.Call(() =>
                {
                    InterpolateToState(RightSidePosition.Up, RightSidePosition.Down, 1,
                        FlatRedBall.Glue.StateInterpolation.InterpolationType.Back, FlatRedBall.Glue.StateInterpolation.Easing.Out);
                }).After(.6f);

            // Equals the last tween's end, 0.6 + 1. OnAfterVisibleSet adds
            // IdleTimeBeforeBarsStartGrowing to it.
            return 1.6f;
        }

        /// <summary>
        /// Shifts several children by a quarter unit and runs each child's own adjustment. The
        /// offsets are added, so each call shifts the children again.
        /// </summary>
        public void PerformAndroidAdjustments()
        {
            UnlockSlideInNotificationInstance.RelativeY -= .25f;
            UnlockSlideInNotificationInstance.PerformAndroidAdjustments();
            EndLevelRankScrollInstance.PerformAndroidAdjustments();
            ResearchScrollInstance.PerformAndroidAdjustments();
            RankDisplayInstance.PerformAndroidGameScreenAdjustments();

            // The buttons move right and up and the title moves left, each by 0.25 units relative
            // to this entity.
            BottomButton.RelativeY += .25f;
            BottomButton.RelativeX += .25f;
            TopButton.RelativeX += .25f;
            TopButton.RelativeY += .25f;
            WinOrLoseTitleObject.RelativeX -= .25f;
        }

        private void OnRetryClick(FlatRedBall.Gui.IWindow callingWindow)
        {
        }

        private void OnContinueClick(FlatRedBall.Gui.IWindow callingWindow)
        {
        }

        /// <summary>
        /// Entry point of the end-of-level sequence. Making the entity visible in any state but
        /// UIHidden drops the panels in, schedules the research growth, and primes the rank bar.
        /// </summary>
        private void OnAfterVisibleSet(object sender, EventArgs e)
        {
            if (Visible && CurrentState != VariableState.UIHidden)
            {
                float dropInTime = DropIn();
                // StartGrowth is scheduled as an instruction. With the defaults it runs 1.6 + 1 =
                // 2.6 s after the entity becomes visible.
                this.Call(ResearchScrollInstance.StartGrowth).After(dropInTime + IdleTimeBeforeBarsStartGrowing);
                // Priming happens now. The rank bar itself only starts growing once the research
                // bars report that they have finished.
                SetupRankDisplay();
            }
        }

        /// <summary>
        /// Primes the rank bar for the level just played. The bar's empty and full points are the
        /// experience thresholds of the level held at the start of play; it starts at the
        /// start-of-level experience and grows toward the save's current experience.
        /// </summary>
        private void SetupRankDisplay()
        {
            NewBaron.Data.PlayerSave playerSave = GlobalData.ProfileManager.PlayerSave;
            // The starting level comes from the stats captured at the start of the level, not from
            // mExperienceAtStart.
            int startingLevel = NewBaron.Data.PlayerSave.LevelForExperience0Base(GlobalData.LevelDataManager.StartOfLevelStats.Experience);

            RankDisplayInstance.EmptyDiscreteValue = NewBaron.Data.PlayerSave.ExperienceForLevel(startingLevel);
            RankDisplayInstance.DiscreteFullBarRequirement = NewBaron.Data.PlayerSave.ExperienceForLevel(startingLevel + 1);
            // With no save, DiscreteValueToGrowTo keeps its previous value.
            if (playerSave != null)
            {
                RankDisplayInstance.DiscreteValueToGrowTo = playerSave.Experience;
            }
            // The level shown next to the bar. HandleRankDisplayGrowthFinished advances it by one
            // for each level crossed.
            RankDisplayInstance.DisplayedLevel0Base = startingLevel;
            RankDisplayInstance.StartingDiscreteValue = GlobalData.LevelDataManager.StartOfLevelStats.Experience;
        }

        /// <summary>
        /// Second stage: the research bars are done, so the rank bar starts growing.
        /// </summary>
        private void OnResearchScrollInstanceAllResearchFinishedGrowing(object sender, EventArgs e)
        {
            RankDisplayInstance.StartGrowth();
            // The handler is added after StartGrowth and stays attached, so it also runs for the
            // refills that StartFillingRankBarAgain starts.
            RankDisplayInstance.GrowthFinished += HandleRankDisplayGrowthFinished;
        }

        /// <summary>
        /// Loop step. If the target experience exceeds the bar's full point, the rank-up is
        /// announced, the displayed level advanced and the bar refilled after 1 s. Otherwise the
        /// bar has settled and the unlock notifications start, which in turn reveal the buttons.
        /// </summary>
        private void HandleRankDisplayGrowthFinished(ResearchDisplay obj)
        {
            if (GetShouldRankDisplayShowNextLevel())
            {
                RankDisplayInstance.ShowRankUpAnnouncementAnimation();
                // The displayed level advances before the refill. StartFillingRankBarAgain derives
                // its own level from the threshold.
                RankDisplayInstance.DisplayedLevel0Base = RankDisplayInstance.DisplayedLevel0Base + 1;
                // The refill starts 1 s after the rank-up announcement begins.
                this.Call(() => StartFillingRankBarAgain()).After(1);
            }
            else
            {
                // Final stage. Its AfterAllUnlocks handler, added in ReactToLevelResearchSet,
                // shows the buttons.
                UnlockSlideInNotificationInstance.Start();
            }
        }

        /// <summary>
        /// Moves the bar up one level. The old full point becomes the new empty and starting value,
        /// and the next level's threshold becomes the full point. Growth then ends in
        /// HandleRankDisplayGrowthFinished again, so several level-ups chain one after another.
        /// </summary>
        private void StartFillingRankBarAgain()
        {
            RankDisplayInstance.EmptyDiscreteValue = RankDisplayInstance.DiscreteFullBarRequirement;
            // The level is derived from the threshold itself rather than counted, so each refill
            // uses the level that threshold belongs to.
            int level = NewBaron.Data.PlayerSave.LevelForExperience0Base(RankDisplayInstance.EmptyDiscreteValue);
            RankDisplayInstance.DiscreteFullBarRequirement = NewBaron.Data.PlayerSave.ExperienceForLevel(level + 1);
            RankDisplayInstance.StartingDiscreteValue = RankDisplayInstance.EmptyDiscreteValue;
            RankDisplayInstance.StartGrowth();
        }

        /// <summary>
        /// Strict comparison: experience exactly equal to the full point fills the bar without a
        /// rank-up step.
        /// </summary>
        private bool GetShouldRankDisplayShowNextLevel()
        {
            return RankDisplayInstance.DiscreteValueToGrowTo > RankDisplayInstance.DiscreteFullBarRequirement;
        }
	}
}
