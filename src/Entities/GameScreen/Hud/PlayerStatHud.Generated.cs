/*
 * Builds and runs an in-game heads-up display: a PositionedObject that owns six child entities
 * (money and energy counters, an objective panel, a wave progress bar, an upgrade button and a
 * pop-up time-left banner), attaches them at fixed offsets and refreshes them each frame.
 * Construction goes through InitializeEntity, which loads static content, creates the children,
 * wires four tweeners and calls PostInitialize. AddToManagers then registers everything, applies
 * defaults through AssignCustomVariables and ends with CustomInitialize. Each Activity call
 * updates the children and tweeners before CustomActivity copies money and energy from the player
 * save, advances the wave bar and upgrade cooldown, and shows countdown announcements. Four
 * enum-backed states set grouped properties and can be blended over time, either by velocities
 * plus a delayed instruction or by a tweener.
 */
namespace NewBaron.Entities.GameScreen.Hud
{
    using Microsoft.Xna.Framework;
    using System;
    using FlatRedBall;
    using FlatRedBall.Screens;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Media;
    using FlatRedBall.Graphics.Animation;
    using FlatRedBall.Audio;
    using FlatRedBall.Gui;
    using FlatRedBall.Input;
    using Vector3 = Microsoft.Xna.Framework.Vector3;
    using Texture2D = Microsoft.Xna.Framework.Graphics.Texture2D;
    using Keys = Microsoft.Xna.Framework.Input.Keys;
    using FlatRedBall.Localization;
    using FlatRedBall.Graphics;
    using FlatRedBall.Instructions;
    using Math = System.Math;
    
    
    public partial class PlayerStatHud : FlatRedBall.PositionedObject, FlatRedBall.Graphics.IDestroyable, FlatRedBall.Graphics.IVisible
    {
        // This is made global so that static lazy-loaded content can access it.
        public static string ContentManagerName { get; set; }
        /// <summary>
        /// Guards mRegisteredUnloads while LoadStaticContent checks and adds to it.
        /// </summary>
        private static object mLockObject = new object();
        /// <summary>
        /// Names of content managers that already have the static unload callback, so it is added
        /// at most once per manager.
        /// </summary>
        private static System.Collections.Generic.List<string> mRegisteredUnloads = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Content manager names LoadStaticContent has already handled; being static, the list is
        /// shared by every instance.
        /// </summary>
        private static System.Collections.Generic.List<string> LoadedContentManagers = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Uninitialized and Unknown appear in each of the four enums, but no setter branch handles
        /// them, so assigning either stores the number and changes nothing on screen. Unknown is
        /// also what the getters return when the stored int matches no member.
        /// </summary>
        public enum EnergyVisibility
        {
            Uninitialized,
            Unknown,
            EnergyVisible,
            EnergyInvisible
        }
        public enum MoneyVisibility
        {
            Uninitialized,
            Unknown,
            MoneyVisible,
            MoneyInvisible
        }
        /// <summary>
        /// Each value maps to one ObjectiveStatus state on the CountUpTimer child: Time to
        /// Countdown, KillUnits to NumberObjective, Hidden to Hidden.
        /// </summary>
        public enum ObjectiveType
        {
            Uninitialized,
            Unknown,
            Time,
            KillUnits,
            Hidden
        }
        /// <summary>
        /// TimeLeftOn puts the banner at (-50, 10) and shows it; TimeLeftOff puts it at (288, 91)
        /// and hides it. ShowTimeLeftAnnouncement slides from the first to the second.
        /// </summary>
        public enum TimeLeftAnnouncementCategory
        {
            Uninitialized,
            Unknown,
            TimeLeftOn,
            TimeLeftOff
        }
        /// <summary>
        /// The state is kept as a raw int so InterpolateBetween can record the current state
        /// without running the setter, which would overwrite the blended values it has just
        /// applied.
        /// </summary>
        protected int mCurrentEnergyVisibilityState;
        public EnergyVisibility CurrentEnergyVisibilityState
        {
            get
            {
                // Enum.IsDefined keeps the getter from returning a cast of an int that no member
                // has; a stored 7, for example, reads back as Unknown.
                if (System.Enum.IsDefined(typeof(EnergyVisibility), mCurrentEnergyVisibilityState) == false)
                {
                    return EnergyVisibility.Unknown;
                }
                else
                {
                    return (EnergyVisibility)mCurrentEnergyVisibilityState;
                }
            }
            set
            {
                // The value is stored first and the switch reads it back through the getter, so an
                // undefined number becomes Unknown and no branch runs.
                mCurrentEnergyVisibilityState = (int)value; 
                switch(CurrentEnergyVisibilityState)
                {
                    case EnergyVisibility.EnergyVisible:
                    {
                        EnergyDisplayVisible = true;
                    }
                    break;
                    case EnergyVisibility.EnergyInvisible:
                    {
                        EnergyDisplayVisible = false;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Same pattern as the energy state, driving MoneyLabelVisible instead of
        /// EnergyDisplayVisible.
        /// </summary>
        protected int mCurrentMoneyVisibilityState;
        public MoneyVisibility CurrentMoneyVisibilityState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(MoneyVisibility), mCurrentMoneyVisibilityState) == false)
                {
                    return MoneyVisibility.Unknown;
                }
                else
                {
                    return (MoneyVisibility)mCurrentMoneyVisibilityState;
                }
            }
            set
            {
                mCurrentMoneyVisibilityState = (int)value; 
                switch(CurrentMoneyVisibilityState)
                {
                    case MoneyVisibility.MoneyVisible:
                    {
                        MoneyLabelVisible = true;
                    }
                    break;
                    case MoneyVisibility.MoneyInvisible:
                    {
                        MoneyLabelVisible = false;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Backing int for the banner state, written directly by InterpolateBetween during a blend.
        /// </summary>
        protected int mCurrentTimeLeftAnnouncementCategoryState;
        public TimeLeftAnnouncementCategory CurrentTimeLeftAnnouncementCategoryState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(TimeLeftAnnouncementCategory), mCurrentTimeLeftAnnouncementCategoryState) == false)
                {
                    return TimeLeftAnnouncementCategory.Unknown;
                }
                else
                {
                    return (TimeLeftAnnouncementCategory)mCurrentTimeLeftAnnouncementCategoryState;
                }
            }
            set
            {
                // The X and Y go through TimeLeftAnnouncementX and TimeLeftAnnouncementY, which
                // write relative coordinates once the banner is attached, as PostInitialize
                // arranges, so these are offsets from the HUD.
                mCurrentTimeLeftAnnouncementCategoryState = (int)value; 
                switch(CurrentTimeLeftAnnouncementCategoryState)
                {
                    case TimeLeftAnnouncementCategory.TimeLeftOn:
                    {
                        TimeLeftAnnouncementX = -50f;
                        TimeLeftAnnouncementY = 10f;
                        TimeLeftAnnouncementVisible = true;
                    }
                    break;
                    case TimeLeftAnnouncementCategory.TimeLeftOff:
                    {
                        TimeLeftAnnouncementX = 288f;
                        TimeLeftAnnouncementY = 91f;
                        TimeLeftAnnouncementVisible = false;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Backing int for the objective state; InterpolateBetween writes it directly while a blend
        /// runs.
        /// </summary>
        protected int mCurrentObjectiveTypeState;
        public ObjectiveType CurrentObjectiveTypeState
        {
            get
            {
                if (System.Enum.IsDefined(typeof(ObjectiveType), mCurrentObjectiveTypeState) == false)
                {
                    return ObjectiveType.Unknown;
                }
                else
                {
                    return (ObjectiveType)mCurrentObjectiveTypeState;
                }
            }
            set
            {
                // Only the child's state changes; this HUD keeps no objective data of its own.
                mCurrentObjectiveTypeState = (int)value; 
                switch(CurrentObjectiveTypeState)
                {
                    case ObjectiveType.Time:
                    {
                        CountUpTimerCurrentState = NewBaron.Entities.GameScreen.Hud.ObjectiveStatus.VariableState.Countdown;
                    }
                    break;
                    case ObjectiveType.KillUnits:
                    {
                        CountUpTimerCurrentState = NewBaron.Entities.GameScreen.Hud.ObjectiveStatus.VariableState.NumberObjective;
                    }
                    break;
                    case ObjectiveType.Hidden:
                    {
                        CountUpTimerCurrentState = NewBaron.Entities.GameScreen.Hud.ObjectiveStatus.VariableState.Hidden;
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// The six children are created in InitializeEntity and attached in PostInitialize. Every
        /// lifecycle method below forwards to all of them in the same order.
        /// </summary>
        private IconWithNumber MoneyDisplay;
        private IconWithNumber EnergyDisplay;
        /// <summary>
        /// CountUpTimer is the only child exposed publicly, read-only from outside.
        /// </summary>
        private ObjectiveStatus mCountUpTimer;
        public ObjectiveStatus CountUpTimer
        {
            get
            {
                return mCountUpTimer;
            }
            private set
            {
                mCountUpTimer = value;
            }
        }
        private NewBaron.Entities.RoomFilling.StatBar SpawnWaveBar;
        private UpgradeButton UpgradeButtonInstance;
        private IconWithNumber TimeLeftAnnouncement;
        /// <summary>
        /// Must be set before the first Activity: ContinueUpdatingTimer is true after
        /// CustomInitialize, so UpdateCountdown reaches this every frame, and a null reference
        /// throws. SetWaveDuration and UpdateSpawnWaveBar also use it when
        /// UsePauseAdjustedCurrentTime is false.
        /// </summary>
        public NewBaron.Screens.ScreenInterfaces.ITimedLogicScreen ContainingScreen { get; set; }
        /// <summary>
        /// Start and end of the current wave, stored on whichever clock UsePauseAdjustedCurrentTime
        /// selected when SetWaveDuration ran. Only the start and the difference are read later.
        /// </summary>
        private double mWaveStartTime;
        private double mWaveEndTime;
        /// <summary>
        /// Selects the clock for the wave bar. It should not change between SetWaveDuration and the
        /// bar's updates, or the start is taken on one clock and the elapsed time on the other.
        /// </summary>
        public bool UsePauseAdjustedCurrentTime;
        /// <summary>
        /// Start of the last upgrade, on the current screen's pause-adjusted clock.
        /// CustomInitialize sets it far in the past so no cooldown shows at first.
        /// </summary>
        private double mTimeUpgradeStarted;
        public BuildingBase MainBuilding { get; set; }
        /// <summary>
        /// Countdown thresholds in seconds, not yet announced. SetupForCountdown appends them in
        /// ascending order and TryShowingTimeLeftAnnouncement removes each one after showing it.
        /// </summary>
        System.Collections.Generic.List<int> mTimeAnnouncementsToShow = new System.Collections.Generic.List<int>();
        /// <summary>
        /// The displayed text is the only storage. Setting 12345 writes "12,345" in a culture that
        /// groups with commas; reading strips the current culture's group separator and parses
        /// "12345" back. Text that is not a whole number makes long.Parse throw.
        /// </summary>
        public long MoneyValue
        {
            get
            {
                return long.Parse(MoneyDisplay.Text.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, ""));
            }
            set
            {
                MoneyDisplay.Text = value.ToString("n0");
            }
        }
        /// <summary>
        /// Same text round trip as MoneyValue, on the energy counter.
        /// </summary>
        public long EnergyValue
        {
            get
            {
                return long.Parse(EnergyDisplay.Text.Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, ""));
            }
            set
            {
                EnergyDisplay.Text = value.ToString("n0");
            }
        }
        /// <summary>
        /// This and the following visibility and upgrade properties pass straight through to a
        /// child. The state setters and AssignCustomVariables use them so that state data names HUD
        /// properties, not children.
        /// </summary>
        public bool MoneyLabelVisible
        {
            get
            {
                return MoneyDisplay.Visible;
            }
            set
            {
                MoneyDisplay.Visible = value;
            }
        }
        public bool EnergyDisplayVisible
        {
            get
            {
                return EnergyDisplay.Visible;
            }
            set
            {
                EnergyDisplay.Visible = value;
            }
        }
        public bool SpawnWaveBarVisible
        {
            get
            {
                return SpawnWaveBar.Visible;
            }
            set
            {
                SpawnWaveBar.Visible = value;
            }
        }
        /// <summary>
        /// UpdateToCooldown writes this every frame, so a value set from outside lasts only until
        /// the next Activity.
        /// </summary>
        public float UpgradeCooldownRatio
        {
            get
            {
                return UpgradeButtonInstance.CooldownRatioLeft;
            }
            set
            {
                UpgradeButtonInstance.CooldownRatioLeft = value;
            }
        }
        public int UpgradeCost
        {
            get
            {
                return UpgradeButtonInstance.UpgradeCost;
            }
            set
            {
                UpgradeButtonInstance.UpgradeCost = value;
            }
        }
        public bool UpgradeEnabled
        {
            get
            {
                return UpgradeButtonInstance.Enabled;
            }
            set
            {
                UpgradeButtonInstance.Enabled = value;
            }
        }
        public bool UpgradeButtonVisible
        {
            get
            {
                return UpgradeButtonInstance.Visible;
            }
            set
            {
                UpgradeButtonInstance.Visible = value;
            }
        }
        /// <summary>
        /// Reads and writes relative coordinates while the banner has a parent and absolute ones
        /// otherwise. State values and interpolation targets therefore mean offsets from the HUD
        /// once PostInitialize has attached it.
        /// </summary>
        public float TimeLeftAnnouncementX
        {
            get
            {
                if (TimeLeftAnnouncement.Parent == null)
                {
                    return TimeLeftAnnouncement.X;
                }
                else
                {
                    return TimeLeftAnnouncement.RelativeX;
                }
            }
            set
            {
                if (TimeLeftAnnouncement.Parent == null)
                {
                    TimeLeftAnnouncement.X = value;
                }
                else
                {
                    TimeLeftAnnouncement.RelativeX = value;
                }
            }
        }
        /// <summary>
        /// Same parent-dependent choice as TimeLeftAnnouncementX, for Y.
        /// </summary>
        public float TimeLeftAnnouncementY
        {
            get
            {
                if (TimeLeftAnnouncement.Parent == null)
                {
                    return TimeLeftAnnouncement.Y;
                }
                else
                {
                    return TimeLeftAnnouncement.RelativeY;
                }
            }
            set
            {
                if (TimeLeftAnnouncement.Parent == null)
                {
                    TimeLeftAnnouncement.Y = value;
                }
                else
                {
                    TimeLeftAnnouncement.RelativeY = value;
                }
            }
        }
        public bool TimeLeftAnnouncementVisible
        {
            get
            {
                return TimeLeftAnnouncement.Visible;
            }
            set
            {
                TimeLeftAnnouncement.Visible = value;
            }
        }
        /// <summary>
        /// Pass-through to the objective child's state; the CurrentObjectiveTypeState setter goes
        /// through here.
        /// </summary>
        public NewBaron.Entities.GameScreen.Hud.ObjectiveStatus.VariableState CountUpTimerCurrentState
        {
            get
            {
                return CountUpTimer.CurrentState;
            }
            set
            {
                CountUpTimer.CurrentState = value;
            }
        }
        /// <summary>
        /// Always uses the current screen's pause-adjusted clock, whatever
        /// UsePauseAdjustedCurrentTime says. If LevelUpTime were 5 and 2 seconds had passed since
        /// mTimeUpgradeStarted, 3 remain and this is true; after 5 seconds the difference is 0 and
        /// it is false.
        /// </summary>
        public bool IsUpgradeInCooldown
        {
            get
            {
                double secondsLeft = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mTimeUpgradeStarted);
                double cooldown = BuildingBase.LevelUpTime - secondsLeft;
                // If this is greater than 0, it is true
                return cooldown > 0;
            }
        }
        /// <summary>
        /// Write-only. Callers must pass a time on the current screen's pause-adjusted clock, the
        /// same clock IsUpgradeInCooldown and UpdateToCooldown measure against.
        /// </summary>
        public double TimeUpgradeStarted
        {
            set
            {
                mTimeUpgradeStarted = value;
            }
        }
        public int UpgradeLevel
        {
            get
            {
                return UpgradeButtonInstance.UpgradeLevel;
            }
            set
            {
                UpgradeButtonInstance.UpgradeLevel = value;
            }
        }
        /// <summary>
        /// Clearing ContinueUpdatingTimer also stops UpdateCountdown from touching ContainingScreen
        /// each frame.
        /// </summary>
        public void HideTimer()
        {
            CountUpTimer.Visible = false;
            ContinueUpdatingTimer = false;
        }
        /// <summary>
        /// Turns per-frame countdown updating back on, so ContainingScreen must be set again if
        /// CustomDestroy cleared it.
        /// </summary>
        public void ShowTimer()
        {
            CountUpTimer.Visible = true;
            ContinueUpdatingTimer = true;
        }
        /// <summary>
        /// Same effect as setting SpawnWaveBarVisible to false. While the bar is hidden,
        /// UpdateSpawnWaveBar leaves its ratio unchanged.
        /// </summary>
        public void HideSkullMeter()
        {
            SpawnWaveBar.Visible = false;
        }
        /// <summary>
        /// Showing the bar before any SetWaveDuration leaves start and end at 0, so
        /// UpdateSpawnWaveBar skips the ratio update.
        /// </summary>
        public void ShowSkullMeter()
        {
            SpawnWaveBar.Visible = true;
        }
        /// <summary>
        /// A positive duration starts a wave now on the selected clock and shows the bar. For
        /// example, a time of 100 with duration 20 stores 100 and 120. Zero or negative hides the
        /// bar and leaves the old times in place.
        /// </summary>
        public void SetWaveDuration(double duration)
        {
            if (duration > 0)
            {
                if (UsePauseAdjustedCurrentTime)
                {
                    mWaveStartTime = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedCurrentTime;
                    mWaveEndTime = mWaveStartTime + duration;
                }
                else
                {
                    mWaveStartTime = ContainingScreen.CurrentTime;
                    mWaveEndTime = mWaveStartTime + duration;
                }
                SpawnWaveBar.Visible = true;
            }
            else
            {
                SpawnWaveBar.Visible = false;
            }
        }
        /// <summary>
        /// Gates UpdateCountdown. CustomInitialize sets it to true; HideTimer and ShowTimer toggle
        /// it.
        /// </summary>
        public bool ContinueUpdatingTimer { get; set; }
        /// <summary>
        /// Runs at the end of AddToManagers, after AssignCustomVariables, so the Android nudges
        /// below add to freshly assigned positions and the bar stays hidden until a wave is set.
        /// </summary>
        private void CustomInitialize()
        {
            // Far enough in the past that PauseAdjustedSecondsSince returns more than a level-up
            // takes, so IsUpgradeInCooldown starts false and the ratio starts at 0.
            mTimeUpgradeStarted = -10000;
            ContinueUpdatingTimer = true;
            SpawnWaveBarVisible = false;
            PerformAndroidAdjustments();
        }
        /// <summary>
        /// Runs after the children and tweeners have updated in Activity. Counters are refreshed
        /// first, and the announcement check comes last, so a banner shown this frame starts from
        /// the latest values.
        /// </summary>
        private void CustomActivity()
        {
            UpdateToPlayer();
            UpdateCountdown();
            UpdateSpawnWaveBar();
            UpdateToCooldown();
            TryShowingTimeLeftAnnouncement();
        }
        /// <summary>
        /// AddToManagers reassigns these children's positions in AssignCustomVariables before
        /// CustomInitialize calls this, so each add applies the offsets once instead of stacking
        /// them. ReAddToManagers does not call this.
        /// </summary>
        private void PerformAndroidAdjustments()
        {
            // The pixel perfect rendering doesn't work on android
            // if the background is at an irregular pixel so we
            // have to offset it by a quarter pixel to give us a full,
            // non-interlaced, sprite.
            MoneyDisplay.RelativeX += .25f;
            MoneyDisplay.RelativeY += .25f;
            EnergyDisplay.RelativeX += .25f;

            // Apparently this rendering needs a lighter
            // hand. Maybe it's the clock where the
            // second hand moves too quickly. 
            CountUpTimer.RelativeX += .1f;

            SpawnWaveBar.RelativeX += .25f;
            SpawnWaveBar.RelativeY += .25f;

            UpgradeButtonInstance.RelativeX += .25f;
            UpgradeButtonInstance.RelativeY += .25f;
        }
        /// <summary>
        /// Adds each threshold the countdown is long enough to reach. 45 adds 10 and 30; 90 adds
        /// all three; 5 adds none. The list is not cleared first, so a second call appends again.
        /// </summary>
        public void SetupForCountdown(int numberOfSeconds)
        {
            if (numberOfSeconds >= 10)
            {
                mTimeAnnouncementsToShow.Add(10);
            }
            if (numberOfSeconds >= 30)
            {
                mTimeAnnouncementsToShow.Add(30);
            }
            if (numberOfSeconds >= 60)
            {
                mTimeAnnouncementsToShow.Add(60);
            }
        }

        /// <summary>
        /// Called every frame. It announces at most one threshold per call, and only while game
        /// time remains.
        /// </summary>
        private void TryShowingTimeLeftAnnouncement()
        {
            // The current screen must be a NewBaron.Screens.GameScreen, or the cast throws
            // InvalidCastException.
            NewBaron.Screens.GameScreen gameScreen = (NewBaron.Screens.GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;
            double secondsSince = gameScreen.SecondsSince(0);
            // Remaining time is EndOfGameTime minus seconds since time 0; with EndOfGameTime 90
            // and 35 elapsed, 55 remain.
            double secondsLeft = gameScreen.EndOfGameTime - secondsSince;
            // When time has run out nothing is announced, so thresholds not yet reached stay in
            // the list.
            if (secondsLeft > 0)
            {
                // Picks the first threshold at or above the remaining time. With [10, 30, 60] and
                // 55 left, 10 and 30 fail and 60 matches, so the "1:00" banner shows; 30 then
                // matches once 30 or less remain.
                for (int i = 0; i < mTimeAnnouncementsToShow.Count; i++)
                {
                    if (secondsLeft <= mTimeAnnouncementsToShow[i])
                    {
                        ShowTimeLeftAnnouncement(mTimeAnnouncementsToShow[i]);

                        // Removing inside the loop is sound only because of the break that
                        // follows: each threshold is announced once, and no index is skipped.
                        mTimeAnnouncementsToShow.RemoveAt(i);

                        // Once any announcement fires the clock animation is switched to fast, and
                        // nothing here switches it back.
                        CountUpTimer.CurrentClockAnimationSpeedState = ObjectiveStatus.ClockAnimationSpeed.Fast;

                        break;
                    }
                }
            }


        }

        /// <summary>
        /// With LevelUpTime 4 and 1 second since the upgrade, 3 seconds remain and the ratio is 3 /
        /// 4 = 0.75. It falls to 0 as the cooldown ends, and is forced to 0 outside a cooldown.
        /// </summary>
        private void UpdateToCooldown()
        {
            if (IsUpgradeInCooldown)
            {
                double secondsLeft = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mTimeUpgradeStarted);
                double seconds = BuildingBase.LevelUpTime - secondsLeft;
                UpgradeCooldownRatio = (float)(seconds / BuildingBase.LevelUpTime);
            }
            else
            {
                UpgradeCooldownRatio = 0;
            }

        }

        /// <summary>
        /// The bar drains from full to empty over the wave. For a 20-second wave 5 seconds in,
        /// ratio = 5 / 20 = 0.25 and the bar is set to 0.75.
        /// </summary>
        private void UpdateSpawnWaveBar()
        {
            if (SpawnWaveBar.Visible)
            {
                double totalWaveTime = mWaveEndTime - mWaveStartTime;

                double secondsSinceWaveStart;

                // Must use the same clock as SetWaveDuration, since mWaveStartTime was stored on
                // it.
                if (UsePauseAdjustedCurrentTime)
                {
                    secondsSinceWaveStart = FlatRedBall.Screens.ScreenManager.CurrentScreen.PauseAdjustedSecondsSince(mWaveStartTime);
                }
                else
                {
                    secondsSinceWaveStart = ContainingScreen.SecondsSince(mWaveStartTime);
                }

                // Guards the division when the bar is shown without a positive SetWaveDuration and
                // both times are still 0.
                if (totalWaveTime != 0)
                {
                    double ratio = secondsSinceWaveStart / totalWaveTime;
                    SpawnWaveBar.Ratio = (float)(1 - ratio);
                }
            }
        }

        /// <summary>
        /// Requires a non-null ContainingScreen while ContinueUpdatingTimer is true.
        /// </summary>
        private void UpdateCountdown()
        {
            if (ContinueUpdatingTimer)
            {
                ContainingScreen.SecondsSince(0);
            }

        }

        /// <summary>
        /// Formats whole seconds as minutes and two-digit seconds: 75 gives "1:15", 30 gives
        /// "0:30", 10 gives "0:10". Fractions are truncated, so 59.9 gives "0:59".
        /// </summary>
        private static string GetTimeStringFromSeconds(double totalSeconds)
        {
            int minutes = (int)(totalSeconds / 60.0);
            int seconds = (int)(totalSeconds % 60.0);

            string minuteString = "0";
            if (minutes > 0)
            {
                minuteString = minutes.ToString();
            }

            string secondString = seconds.ToString("00");

            string timeString = minuteString + ":" + secondString;

            return timeString;
        }

        /// <summary>
        /// Clears the screen reference so the destroyed HUD holds none; ShowTimer afterwards would
        /// need it set again.
        /// </summary>
        private void CustomDestroy()
        {
            ContainingScreen = null;
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {


        }

        
        /// <summary>
        /// Copies the player save values into the counters every frame and clamps them at 0, so a
        /// save value of -30 shows as 0.
        /// </summary>
        private void UpdateToPlayer()
        {
            MoneyValue = (long)System.Math.Max(0, GlobalData.ProfileManager.PlayerSave.InGameData.Money);

            EnergyValue = (long)System.Math.Max(0, GlobalData.ProfileManager.PlayerSave.InGameData.Energy);
        }

        /// <summary>
        /// Puts the banner on screen, then slides it off. It is shown immediately at the TimeLeftOn
        /// position, and one second later a 0.6-second cubic ease-in tween moves it to the
        /// TimeLeftOff position; the tween's end hides it.
        /// </summary>
        private void ShowTimeLeftAnnouncement(int secondsLeft)
        {
            // The localized text receives the formatted time as its argument; 30 seconds passes
            // "0:30".
            TimeLeftAnnouncement.Text = FlatRedBall.Localization.LocalizationManager.Translate("T_TimeLeftAnnouncement", GetTimeStringFromSeconds(secondsLeft));

            CurrentTimeLeftAnnouncementCategoryState = TimeLeftAnnouncementCategory.TimeLeftOn;
            // This quarter-pixel nudge holds for the first second only, since starting the tween
            // sets the TimeLeftOn position again and the blend then writes X and Y outright.
            TimeLeftAnnouncement.RelativeX += .25f;
            TimeLeftAnnouncement.RelativeY += .25f;

            // Queued on this object's instructions to run one second later, so SetToIgnorePausing
            // and Pause decide whether it waits out a pause.
            this.Call(() =>
            {
                InterpolateToState(TimeLeftAnnouncementCategory.TimeLeftOn, TimeLeftAnnouncementCategory.TimeLeftOff, .6, FlatRedBall.Glue.StateInterpolation.InterpolationType.Cubic, FlatRedBall.Glue.StateInterpolation.Easing.In);
            }).After(1);
        }

        /// <summary>
        /// Has no body; outside code reacts to clicks through the UpgradeButtonClick event raised
        /// by OnUpgradeButtonClickTunnel.
        /// </summary>
        private void OnUpgradeButtonClick (FlatRedBall.Gui.IWindow callingWindow)
        {

        }


        /// <summary>
        /// Endpoints of the tween running in each category, read by the PositionChanged and Ended
        /// handlers wired in InitializeEntity.
        /// </summary>
        private EnergyVisibility mFromEnergyVisibilityTween;
        private EnergyVisibility mToEnergyVisibilityTween;
        private MoneyVisibility mFromMoneyVisibilityTween;
        private MoneyVisibility mToMoneyVisibilityTween;
        private TimeLeftAnnouncementCategory mFromTimeLeftAnnouncementCategoryTween;
        private TimeLeftAnnouncementCategory mToTimeLeftAnnouncementCategoryTween;
        private ObjectiveType mFromObjectiveTypeTween;
        private ObjectiveType mToObjectiveTypeTween;
        /// <summary>
        /// One tweener per state category, advanced in Activity. Each drives InterpolateBetween
        /// while running and sets its final state on Ended.
        /// </summary>
        private FlatRedBall.Glue.StateInterpolation.Tweener mEnergyVisibilityTweener;
        private FlatRedBall.Glue.StateInterpolation.Tweener mMoneyVisibilityTweener;
        private FlatRedBall.Glue.StateInterpolation.Tweener mTimeLeftAnnouncementCategoryTweener;
        private FlatRedBall.Glue.StateInterpolation.Tweener mObjectiveTypeTweener;
        /// <summary>
        /// This entity holds no named file members, so a lookup by any name returns null.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember(string memberName)
        {
            return null;
        }
        public static object GetFile(string memberName)
        {
            return null;
        }
        private object GetMember(string memberName)
        {
            return null;
        }
        /// <summary>
        /// The layer given to the last AddToManagers, ReAddToManagers or MoveToLayer. Children are
        /// added to it, and null means no specific layer.
        /// </summary>
        protected FlatRedBall.Graphics.Layer LayerProvidedByContainer = null;
        /// <summary>
        /// Takes its content manager from the current screen, so a screen must be active when this
        /// constructor runs.
        /// </summary>
        public PlayerStatHud()
            : this(FlatRedBall.Screens.ScreenManager.CurrentScreen.ContentManagerName, true)
        {
        }
        
        public PlayerStatHud(string contentManagerName) : 
                this(contentManagerName, true)
        {
        }
        
        /// <summary>
        /// Static content ends up in the global content manager: the constructor sets
        /// ContentManagerName to it, and LoadStaticContent replaces any name it receives.
        /// </summary>
        public PlayerStatHud(string contentManagerName, bool addToManagers) 
        {
            // Starts visible without raising BeforeVisibleSet or AfterVisibleSet, since the
            // backing field is written directly.
            mVisible = true;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            InitializeEntity(addToManagers);
        }

        /// <summary>
        /// The order matters. Children must exist before the tweener handlers and PostInitialize
        /// touch them, and PostInitialize must attach them before AddToManagers assigns relative
        /// positions.
        /// </summary>
        protected virtual void InitializeEntity(bool addToManagers)
        {
            LoadStaticContent(ContentManagerName);

            // Children are created with addToManagers false, so they join the engine only through
            // AddToManagers, on this HUD's layer.
            MoneyDisplay = new IconWithNumber(ContentManagerName, false);
            MoneyDisplay.Name = "MoneyDisplay";
            EnergyDisplay = new IconWithNumber(ContentManagerName, false);
            EnergyDisplay.Name = "EnergyDisplay";
            mCountUpTimer = new ObjectiveStatus(ContentManagerName, false);
            mCountUpTimer.Name = "mCountUpTimer";
            SpawnWaveBar = new NewBaron.Entities.RoomFilling.StatBar(ContentManagerName, false);
            SpawnWaveBar.Name = "SpawnWaveBar";
            UpgradeButtonInstance = new UpgradeButton(ContentManagerName, false);
            UpgradeButtonInstance.Name = "UpgradeButtonInstance";
            TimeLeftAnnouncement = new IconWithNumber(ContentManagerName, false);
            TimeLeftAnnouncement.Name = "TimeLeftAnnouncement";

            mEnergyVisibilityTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            // Each tweener feeds its 0-to-1 position into InterpolateBetween for the stored
            // endpoints, and on Ended snaps to the target through the state setter, so the final
            // values are exact.
            mEnergyVisibilityTweener.PositionChanged = (float value) => InterpolateBetween(mFromEnergyVisibilityTween, mToEnergyVisibilityTween, value);
            mEnergyVisibilityTweener.Ended += () => CurrentEnergyVisibilityState = mToEnergyVisibilityTween;
            mMoneyVisibilityTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mMoneyVisibilityTweener.PositionChanged = (float value) => InterpolateBetween(mFromMoneyVisibilityTween, mToMoneyVisibilityTween, value);
            mMoneyVisibilityTweener.Ended += () => CurrentMoneyVisibilityState = mToMoneyVisibilityTween;
            mTimeLeftAnnouncementCategoryTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mTimeLeftAnnouncementCategoryTweener.PositionChanged = (float value) => InterpolateBetween(mFromTimeLeftAnnouncementCategoryTween, mToTimeLeftAnnouncementCategoryTween, value);
            mTimeLeftAnnouncementCategoryTweener.Ended += () => CurrentTimeLeftAnnouncementCategoryState = mToTimeLeftAnnouncementCategoryTween;
            mObjectiveTypeTweener = new FlatRedBall.Glue.StateInterpolation.Tweener();
            mObjectiveTypeTweener.PositionChanged = (float value) => InterpolateBetween(mFromObjectiveTypeTween, mToObjectiveTypeTween, value);
            mObjectiveTypeTweener.Ended += () => CurrentObjectiveTypeState = mToObjectiveTypeTween;

            PostInitialize();
            if (addToManagers)
            {
                AddToManagers(null);
            }
        }
        
        /// <summary>
        /// Re-registers this object and its children on a layer, but unlike AddToManagers it does
        /// not reassign defaults or run CustomInitialize.
        /// </summary>
        public virtual void ReAddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            MoneyDisplay.ReAddToManagers(LayerProvidedByContainer);
            EnergyDisplay.ReAddToManagers(LayerProvidedByContainer);
            mCountUpTimer.ReAddToManagers(LayerProvidedByContainer);
            SpawnWaveBar.ReAddToManagers(LayerProvidedByContainer);
            UpgradeButtonInstance.ReAddToManagers(LayerProvidedByContainer);
            TimeLeftAnnouncement.ReAddToManagers(LayerProvidedByContainer);
        }

        /// <summary>
        /// Registers this object with the SpriteManager so its attachments and velocities are
        /// updated, then adds each child on the same layer. Defaults are assigned before
        /// CustomInitialize runs.
        /// </summary>
        public virtual void AddToManagers (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            LayerProvidedByContainer = layerToAddTo;
            FlatRedBall.SpriteManager.AddPositionedObject(this);
            MoneyDisplay.AddToManagers(LayerProvidedByContainer);
            EnergyDisplay.AddToManagers(LayerProvidedByContainer);
            mCountUpTimer.AddToManagers(LayerProvidedByContainer);
            SpawnWaveBar.AddToManagers(LayerProvidedByContainer);
            UpgradeButtonInstance.AddToManagers(LayerProvidedByContainer);
            TimeLeftAnnouncement.AddToManagers(LayerProvidedByContainer);
            AddToManagersBottomUp(layerToAddTo);
            CustomInitialize();
        }
        
        /// <summary>
        /// Children and tweeners update before CustomActivity, so the HUD logic sees this frame's
        /// animation and tween values.
        /// </summary>
        public virtual void Activity()
        {

            MoneyDisplay.Activity();
            EnergyDisplay.Activity();
            CountUpTimer.Activity();
            SpawnWaveBar.Activity();
            UpgradeButtonInstance.Activity();
            TimeLeftAnnouncement.Activity();
            // Tweeners advance by the frame's elapsed seconds from TimeManager.SecondDifference.
            mEnergyVisibilityTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            mMoneyVisibilityTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            mTimeLeftAnnouncementCategoryTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            mObjectiveTypeTweener.Update(FlatRedBall.TimeManager.SecondDifference);
            CustomActivity();
        }
        
        /// <summary>
        /// Each child is destroyed and then detached, with a null check because construction may
        /// have stopped before all were created. CustomDestroy runs last.
        /// </summary>
        public virtual void Destroy()
        {
            FlatRedBall.SpriteManager.RemovePositionedObject(this);
            if (MoneyDisplay != null)
            {
                MoneyDisplay.Destroy();
                MoneyDisplay.Detach();
            }
            if (EnergyDisplay != null)
            {
                EnergyDisplay.Destroy();
                EnergyDisplay.Detach();
            }
            if (CountUpTimer != null)
            {
                CountUpTimer.Destroy();
                CountUpTimer.Detach();
            }
            if (SpawnWaveBar != null)
            {
                SpawnWaveBar.Destroy();
                SpawnWaveBar.Detach();
            }
            if (UpgradeButtonInstance != null)
            {
                UpgradeButtonInstance.Destroy();
                UpgradeButtonInstance.Detach();
            }
            if (TimeLeftAnnouncement != null)
            {
                TimeLeftAnnouncement.Destroy();
                TimeLeftAnnouncement.Detach();
            }
            CustomDestroy();
        }

        /// <summary>
        /// Attaches each child that has no parent yet, keeping its current world position by
        /// copying it to relative coordinates first, then sets fixed offsets from the HUD. It also
        /// subscribes the upgrade button's click handlers.
        /// </summary>
        public virtual void PostInitialize()
        {
            // ShapeManager's add-on-visible setting is switched on for the duration of this setup
            // and restored to its previous value at the end.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Two handlers on the same click: OnUpgradeButtonClick has no body, and the tunnel
            // re-raises the click as this HUD's UpgradeButtonClick event.
            UpgradeButtonInstance.ClickNoSlide += this.OnUpgradeButtonClick;
            UpgradeButtonInstance.ClickNoSlide += this.OnUpgradeButtonClickTunnel;
            if (MoneyDisplay.Parent == null)
            {
                MoneyDisplay.CopyAbsoluteToRelative();
                MoneyDisplay.AttachTo(this, false);
            }
            MoneyDisplay.RelativeX = -380f;
            MoneyDisplay.RelativeY = 122f;
            if (EnergyDisplay.Parent == null)
            {
                EnergyDisplay.CopyAbsoluteToRelative();
                EnergyDisplay.AttachTo(this, false);
            }
            EnergyDisplay.RelativeX = -384f;
            EnergyDisplay.RelativeY = 92f;
            if (mCountUpTimer.Parent == null)
            {
                mCountUpTimer.CopyAbsoluteToRelative();
                mCountUpTimer.AttachTo(this, false);
            }
            CountUpTimer.DisplayText = LocalizationManager.Translate("1:33");
            CountUpTimer.Visible = false;
            CountUpTimer.RelativeX = 326f;
            CountUpTimer.RelativeY = 90f;
            if (SpawnWaveBar.Parent == null)
            {
                SpawnWaveBar.CopyAbsoluteToRelative();
                SpawnWaveBar.AttachTo(this, false);
            }
            SpawnWaveBar.RelativeX = 350f;
            SpawnWaveBar.RelativeY = 50f;
            SpawnWaveBar.CurrentStatTypeState = NewBaron.Entities.RoomFilling.StatBar.StatType.Skull;
            if (UpgradeButtonInstance.Parent == null)
            {
                UpgradeButtonInstance.CopyAbsoluteToRelative();
                UpgradeButtonInstance.AttachTo(this, false);
            }
            UpgradeButtonInstance.RelativeX = -360f;
            UpgradeButtonInstance.RelativeY = 200f;
            if (TimeLeftAnnouncement.Parent == null)
            {
                TimeLeftAnnouncement.CopyAbsoluteToRelative();
                TimeLeftAnnouncement.AttachTo(this, false);
            }
            TimeLeftAnnouncement.Text = LocalizationManager.Translate("T_TimeLeftAnnouncement");
            TimeLeftAnnouncement.Visible = false;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        } 
        /// <summary>
        /// Assigns only this HUD's own defaults, not those of its children.
        /// </summary>
        public virtual void AddToManagersBottomUp (FlatRedBall.Graphics.Layer layerToAddTo)
        {
            AssignCustomVariables(false);
        }
        
        
        /// <summary>
        /// This object is converted to manual updating rather than removed from the SpriteManager,
        /// while each child removes itself.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            MoneyDisplay.RemoveFromManagers();
            EnergyDisplay.RemoveFromManagers();
            CountUpTimer.RemoveFromManagers();
            SpawnWaveBar.RemoveFromManagers();
            UpgradeButtonInstance.RemoveFromManagers();
            TimeLeftAnnouncement.RemoveFromManagers();
        }
        
        
        /// <summary>
        /// Resets every HUD value to its default. With true, each child first resets its own
        /// defaults; AddToManagersBottomUp passes false.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                MoneyDisplay.AssignCustomVariables(true);
                EnergyDisplay.AssignCustomVariables(true);
                CountUpTimer.AssignCustomVariables(true);
                SpawnWaveBar.AssignCustomVariables(true);
                UpgradeButtonInstance.AssignCustomVariables(true);
                TimeLeftAnnouncement.AssignCustomVariables(true);
            }
            MoneyDisplay.CurrentState = IconWithNumber.VariableState.Money;
            MoneyDisplay.RelativeX = -380f;
            MoneyDisplay.RelativeY = 122f;
            EnergyDisplay.CurrentState = IconWithNumber.VariableState.Energy;
            EnergyDisplay.RelativeX = -384f;
            EnergyDisplay.RelativeY = 92f;
            mCountUpTimer.CurrentState = ObjectiveStatus.VariableState.Countdown;
            mCountUpTimer.DisplayText = LocalizationManager.Translate("1:33");
            mCountUpTimer.Visible = false;
            mCountUpTimer.RelativeX = 326f;
            mCountUpTimer.RelativeY = 90f;
            SpawnWaveBar.RelativeX = 350f;
            SpawnWaveBar.RelativeY = 50f;
            SpawnWaveBar.CurrentStatTypeState = NewBaron.Entities.RoomFilling.StatBar.StatType.Skull;
            UpgradeButtonInstance.RelativeX = -360f;
            UpgradeButtonInstance.RelativeY = 200f;
            TimeLeftAnnouncement.CurrentState = IconWithNumber.VariableState.BigTime;
            TimeLeftAnnouncement.Text = LocalizationManager.Translate("T_TimeLeftAnnouncement");
            TimeLeftAnnouncement.Visible = false;
            // These counter values hold only until the first Activity, when UpdateToPlayer
            // overwrites them from the player save.
            MoneyValue = 100;
            EnergyValue = 2500;
            MoneyLabelVisible = true;
            EnergyDisplayVisible = true;
            // Zeroes the HUD's position in whichever coordinates apply: absolute with no parent,
            // relative to the parent otherwise.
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
            // Shows a full cooldown ring until the first UpdateToCooldown replaces it with the
            // measured ratio.
            UpgradeCooldownRatio = 1f;
            UpgradeCost = 0;
            UpgradeButtonVisible = true;
            // The banner is attached by now, so this zeroes its offset from the HUD rather than
            // its world position.
            TimeLeftAnnouncementX = 0f;
            TimeLeftAnnouncementY = 0f;
            TimeLeftAnnouncementVisible = false;
            // Goes through the state setter, so the objective child is put into Countdown.
            CurrentObjectiveTypeState = ObjectiveType.Time;
        }
        
        /// <summary>
        /// Dependencies are forced up to date first, so positions and attachments are final before
        /// the engine stops updating this object and its children.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            this.ForceUpdateDependenciesDeep();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this);
            MoneyDisplay.ConvertToManuallyUpdated();
            EnergyDisplay.ConvertToManuallyUpdated();
            CountUpTimer.ConvertToManuallyUpdated();
            SpawnWaveBar.ConvertToManuallyUpdated();
            UpgradeButtonInstance.ConvertToManuallyUpdated();
            TimeLeftAnnouncement.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Rejects a null or empty name, then always works with the global content manager. Each
        /// child entity type loads its static content on every call, not just the first.
        /// </summary>
        public static void LoadStaticContent (string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new System.ArgumentException("contentManagerName cannot be empty or null");
            }
            // The argument is overwritten after the empty check, so whatever non-empty name a
            // caller passes, the rest of the method uses the global content manager.
            contentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            // The first call for a manager name records it; later calls skip the registration
            // step.
            if (LoadedContentManagers.Contains(contentManagerName) == false)
            {
                LoadedContentManagers.Add(contentManagerName);
            
                
				
				lock (mLockObject)
				{
					if (!mRegisteredUnloads.Contains(ContentManagerName) && ContentManagerName != FlatRedBall.FlatRedBallServices.GlobalContentManager)
					{
						FlatRedBall.FlatRedBallServices.GetContentManagerByName(ContentManagerName).AddUnloadMethod("PlayerStatHudStaticUnload", UnloadStaticContent);
						mRegisteredUnloads.Add(ContentManagerName);
					}
                }
            }
            NewBaron.Entities.GameScreen.Hud.IconWithNumber.LoadStaticContent(contentManagerName);

            NewBaron.Entities.GameScreen.Hud.ObjectiveStatus.LoadStaticContent(contentManagerName);

            NewBaron.Entities.RoomFilling.StatBar.LoadStaticContent(contentManagerName);

            UpgradeButton.LoadStaticContent(contentManagerName);
            CustomLoadStaticContent(contentManagerName);
            
            
        }
        
        /// <summary>
        /// Registered as the unload callback and has no body, because this entity holds no static
        /// content of its own.
        /// </summary>
        public static void UnloadStaticContent () 
        { 
            
        }
        /// <summary>
        /// Visibility is a boolean and cannot move gradually, so nothing changes now. The state is
        /// applied only when the scheduled StopStateInterpolation runs, secondsToTake later.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (EnergyVisibility stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  EnergyVisibility.EnergyVisible:
                {
                }
                break;
                case  EnergyVisibility.EnergyInvisible:
                {
                }
                break;
            }
            // The returned instruction runs StopStateInterpolation at the current time plus
            // secondsToTake, applying the target state then.
            var instruction = new DelegateInstruction<EnergyVisibility>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        
        /// <summary>
        /// Runs when the instruction from InterpolateToState fires. Energy has nothing to stop, so
        /// it only applies the target state through the setter.
        /// </summary>
        public void StopStateInterpolation (EnergyVisibility stateToStop)
        {
            switch(stateToStop)
            {
                case  EnergyVisibility.EnergyVisible:
                {
                }
                break;
                case  EnergyVisibility.EnergyInvisible:
                {
                }
                break;
            }
            CurrentEnergyVisibilityState = stateToStop;
        }
        
        /// <summary>
        /// Booleans switch at the end rather than blending: below 1 the first state's visibility
        /// applies, and at 1 or above the second's. Visible to invisible at 0.99 stays visible; at
        /// 1.0 it hides.
        /// </summary>
        public void InterpolateBetween (EnergyVisibility firstState, EnergyVisibility secondState, float interpolationValue)
        {
            switch(firstState)
            {
                case  EnergyVisibility.EnergyVisible:
                {
                    if (interpolationValue < 1)
                    {
                        this.EnergyDisplayVisible = true;
                    }
                    break;
                }
                case  EnergyVisibility.EnergyInvisible:
                {
                    if (interpolationValue < 1)
                    {
                        this.EnergyDisplayVisible = false;
                    }
                    break;
                }
            }
            switch(secondState)
            {
                case  EnergyVisibility.EnergyVisible:
                {
                    if (interpolationValue >= 1)
                    {
                        this.EnergyDisplayVisible = true;
                    }
                    break;
                }
                case  EnergyVisibility.EnergyInvisible:
                {
                    if (interpolationValue >= 1)
                    {
                        this.EnergyDisplayVisible = false;
                    }
                    break;
                }
            }
            // The raw int is written directly so the setter does not re-apply a state and undo the
            // value chosen above.
            if (interpolationValue < 1)
            {
                mCurrentEnergyVisibilityState = (int)firstState;
            }
            else
            {
                mCurrentEnergyVisibilityState = (int)secondState;
            }
        }
        
        /// <summary>
        /// Same scheduling pattern as the energy overload: nothing moves now, and the money state
        /// applies when the instruction fires.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (MoneyVisibility stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  MoneyVisibility.MoneyVisible:
                {
                }
                break;
                case  MoneyVisibility.MoneyInvisible:
                {
                }
                break;
            }
            var instruction = new DelegateInstruction<MoneyVisibility>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        
        /// <summary>
        /// Applies the money state through its setter; there are no velocities to clear.
        /// </summary>
        public void StopStateInterpolation (MoneyVisibility stateToStop)
        {
            switch(stateToStop)
            {
                case  MoneyVisibility.MoneyVisible:
                {
                }
                break;
                case  MoneyVisibility.MoneyInvisible:
                {
                }
                break;
            }
            CurrentMoneyVisibilityState = stateToStop;
        }
        
        /// <summary>
        /// Same rule as the energy blend: the money label keeps the first state's visibility below
        /// 1 and takes the second's at 1 or above.
        /// </summary>
        public void InterpolateBetween (MoneyVisibility firstState, MoneyVisibility secondState, float interpolationValue)
        {
            switch(firstState)
            {
                case  MoneyVisibility.MoneyVisible:
                {
                    if (interpolationValue < 1)
                    {
                        this.MoneyLabelVisible = true;
                    }
                    break;
                }
                case  MoneyVisibility.MoneyInvisible:
                {
                    if (interpolationValue < 1)
                    {
                        this.MoneyLabelVisible = false;
                    }
                    break;
                }
            }
            switch(secondState)
            {
                case  MoneyVisibility.MoneyVisible:
                {
                    if (interpolationValue >= 1)
                    {
                        this.MoneyLabelVisible = true;
                    }
                    break;
                }
                case  MoneyVisibility.MoneyInvisible:
                {
                    if (interpolationValue >= 1)
                    {
                        this.MoneyLabelVisible = false;
                    }
                    break;
                }
            }
            if (interpolationValue < 1)
            {
                mCurrentMoneyVisibilityState = (int)firstState;
            }
            else
            {
                mCurrentMoneyVisibilityState = (int)secondState;
            }
        }
        
        /// <summary>
        /// Sets velocities that carry the banner from where it is now to the target in
        /// secondsToTake. From X 288 toward TimeLeftOn's -50 over 0.5 s, X velocity is (-50 - 288)
        /// / 0.5 = -676 per second; Y gets (10 - 91) / 0.5 = -162. Relative velocities are used
        /// while the banner is attached.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (TimeLeftAnnouncementCategory stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  TimeLeftAnnouncementCategory.TimeLeftOn:
                {
                    if (TimeLeftAnnouncement.Parent != null)
                    {
                        TimeLeftAnnouncement.RelativeXVelocity = (-50f - TimeLeftAnnouncement.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        TimeLeftAnnouncement.XVelocity = (-50f - TimeLeftAnnouncement.X) / (float)secondsToTake;
                    }
                    if (TimeLeftAnnouncement.Parent != null)
                    {
                        TimeLeftAnnouncement.RelativeYVelocity = (10f - TimeLeftAnnouncement.RelativeY) / (float)secondsToTake;
                    }
                    else
                    {
                        TimeLeftAnnouncement.YVelocity = (10f - TimeLeftAnnouncement.Y) / (float)secondsToTake;
                    }
                }
                break;
                case  TimeLeftAnnouncementCategory.TimeLeftOff:
                {
                    if (TimeLeftAnnouncement.Parent != null)
                    {
                        TimeLeftAnnouncement.RelativeXVelocity = (288f - TimeLeftAnnouncement.RelativeX) / (float)secondsToTake;
                    }
                    else
                    {
                        TimeLeftAnnouncement.XVelocity = (288f - TimeLeftAnnouncement.X) / (float)secondsToTake;
                    }
                    if (TimeLeftAnnouncement.Parent != null)
                    {
                        TimeLeftAnnouncement.RelativeYVelocity = (91f - TimeLeftAnnouncement.RelativeY) / (float)secondsToTake;
                    }
                    else
                    {
                        TimeLeftAnnouncement.YVelocity = (91f - TimeLeftAnnouncement.Y) / (float)secondsToTake;
                    }
                }
                break;
            }
            // StopStateInterpolation runs when the time is up, zeroing the velocities and snapping
            // to the exact target.
            var instruction = new DelegateInstruction<TimeLeftAnnouncementCategory>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        
        /// <summary>
        /// Velocities are cleared before the state is set, so the exact position the setter applies
        /// is not carried further by leftover motion.
        /// </summary>
        public void StopStateInterpolation (TimeLeftAnnouncementCategory stateToStop)
        {
            switch(stateToStop)
            {
                case  TimeLeftAnnouncementCategory.TimeLeftOn:
                {
                    if (TimeLeftAnnouncement.Parent != null)
                    {
                        TimeLeftAnnouncement.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        TimeLeftAnnouncement.XVelocity = 0f;
                    }
                    if (TimeLeftAnnouncement.Parent != null)
                    {
                        TimeLeftAnnouncement.RelativeYVelocity = 0f;
                    }
                    else
                    {
                        TimeLeftAnnouncement.YVelocity = 0f;
                    }
                }
                break;
                case  TimeLeftAnnouncementCategory.TimeLeftOff:
                {
                    if (TimeLeftAnnouncement.Parent != null)
                    {
                        TimeLeftAnnouncement.RelativeXVelocity = 0f;
                    }
                    else
                    {
                        TimeLeftAnnouncement.XVelocity = 0f;
                    }
                    if (TimeLeftAnnouncement.Parent != null)
                    {
                        TimeLeftAnnouncement.RelativeYVelocity = 0f;
                    }
                    else
                    {
                        TimeLeftAnnouncement.YVelocity = 0f;
                    }
                }
                break;
            }
            CurrentTimeLeftAnnouncementCategoryState = stateToStop;
        }
        
        /// <summary>
        /// Positions blend linearly between the two states, and visibility follows the same
        /// switch-at-1 rule as the booleans. From TimeLeftOn to TimeLeftOff at 0.5, X = -50 * 0.5 +
        /// 288 * 0.5 = 119 and Y = 10 * 0.5 + 91 * 0.5 = 50.5.
        /// </summary>
        public void InterpolateBetween (TimeLeftAnnouncementCategory firstState, TimeLeftAnnouncementCategory secondState, float interpolationValue)
        {
            // Endpoints default to 0, so an Uninitialized or Unknown state blends from or toward
            // offset 0.
            bool setX = true;
            float interpolationValueX1 = 0;
            float interpolationValueX2 = 0;
            bool setY = true;
            float interpolationValueY1 = 0;
            float interpolationValueY2 = 0;
            switch(firstState)
            {
                case  TimeLeftAnnouncementCategory.TimeLeftOn:
                {
                    interpolationValueX1 = -50f;
                    interpolationValueY1 = 10f;
                    if (interpolationValue < 1)
                    {
                        this.TimeLeftAnnouncementVisible = true;
                    }
                    break;
                }
                case  TimeLeftAnnouncementCategory.TimeLeftOff:
                {
                    interpolationValueX1 = 288f;
                    interpolationValueY1 = 91f;
                    if (interpolationValue < 1)
                    {
                        this.TimeLeftAnnouncementVisible = false;
                    }
                    break;
                }
            }
            switch(secondState)
            {
                case  TimeLeftAnnouncementCategory.TimeLeftOn:
                {
                    interpolationValueX2 = -50f;
                    interpolationValueY2 = 10f;
                    if (interpolationValue >= 1)
                    {
                        this.TimeLeftAnnouncementVisible = true;
                    }
                    break;
                }
                case  TimeLeftAnnouncementCategory.TimeLeftOff:
                {
                    interpolationValueX2 = 288f;
                    interpolationValueY2 = 91f;
                    if (interpolationValue >= 1)
                    {
                        this.TimeLeftAnnouncementVisible = false;
                    }
                    break;
                }
            }
            if (setX)
            {
                this.TimeLeftAnnouncementX = interpolationValueX1 * (1 - interpolationValue) + interpolationValueX2 * interpolationValue;
            }
            if (setY)
            {
                this.TimeLeftAnnouncementY = interpolationValueY1 * (1 - interpolationValue) + interpolationValueY2 * interpolationValue;
            }
            // The raw int is stored directly so the setter's fixed X and Y do not replace the
            // blended position.
            if (interpolationValue < 1)
            {
                mCurrentTimeLeftAnnouncementCategoryState = (int)firstState;
            }
            else
            {
                mCurrentTimeLeftAnnouncementCategoryState = (int)secondState;
            }
        }
        
        /// <summary>
        /// The objective child runs its own interpolation toward the matching state, and this HUD's
        /// state is set when its own instruction fires after the same delay.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (ObjectiveType stateToInterpolateTo, double secondsToTake)
        {
            switch(stateToInterpolateTo)
            {
                case  ObjectiveType.Time:
                {
                    CountUpTimer.InterpolateToState(ObjectiveStatus.VariableState.Countdown, secondsToTake);
                }
                break;
                case  ObjectiveType.KillUnits:
                {
                    CountUpTimer.InterpolateToState(ObjectiveStatus.VariableState.NumberObjective, secondsToTake);
                }
                break;
                case  ObjectiveType.Hidden:
                {
                    CountUpTimer.InterpolateToState(ObjectiveStatus.VariableState.Hidden, secondsToTake);
                }
                break;
            }
            var instruction = new DelegateInstruction<ObjectiveType>(StopStateInterpolation, stateToInterpolateTo);
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            this.Instructions.Add(instruction);
            return instruction;
        }
        
        /// <summary>
        /// Applies the objective state through its setter, which also sets the child's state.
        /// </summary>
        public void StopStateInterpolation (ObjectiveType stateToStop)
        {
            switch(stateToStop)
            {
                case  ObjectiveType.Time:
                {
                }
                break;
                case  ObjectiveType.KillUnits:
                {
                }
                break;
                case  ObjectiveType.Hidden:
                {
                }
                break;
            }
            CurrentObjectiveTypeState = stateToStop;
        }
        
        /// <summary>
        /// Maps both objective states to the child's states and lets the child blend between them.
        /// The child's current state follows the same below-1 versus 1-or-above rule.
        /// </summary>
        public void InterpolateBetween (ObjectiveType firstState, ObjectiveType secondState, float interpolationValue)
        {
            bool setSubstate = true;
            // States without a mapping, Uninitialized and Unknown, fall back to Countdown.
            ObjectiveStatus.VariableState interpolatedVariableState1 = ObjectiveStatus.VariableState.Countdown;
            ObjectiveStatus.VariableState interpolatedVariableState2 = ObjectiveStatus.VariableState.Countdown;
            switch(firstState)
            {
                case  ObjectiveType.Time:
                {
                    interpolatedVariableState1 = ObjectiveStatus.VariableState.Countdown;
                    break;
                }
                case  ObjectiveType.KillUnits:
                {
                    interpolatedVariableState1 = ObjectiveStatus.VariableState.NumberObjective;
                    break;
                }
                case  ObjectiveType.Hidden:
                {
                    interpolatedVariableState1 = ObjectiveStatus.VariableState.Hidden;
                    break;
                }
            }
            switch(secondState)
            {
                case  ObjectiveType.Time:
                {
                    interpolatedVariableState2 = ObjectiveStatus.VariableState.Countdown;
                    break;
                }
                case  ObjectiveType.KillUnits:
                {
                    interpolatedVariableState2 = ObjectiveStatus.VariableState.NumberObjective;
                    break;
                }
                case  ObjectiveType.Hidden:
                {
                    interpolatedVariableState2 = ObjectiveStatus.VariableState.Hidden;
                    break;
                }
            }
            if (setSubstate)
            {
                CountUpTimer.InterpolateBetween(interpolatedVariableState1, interpolatedVariableState2, interpolationValue);
            }
            if (interpolationValue < 1)
            {
                mCurrentObjectiveTypeState = (int)firstState;
            }
            else
            {
                mCurrentObjectiveTypeState = (int)secondState;
            }
        }

        /// <summary>
        /// No state in any category refers to content, so each case only sets ContentManagerName to
        /// the global manager.
        /// </summary>
        public static void PreloadStateContent(EnergyVisibility state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  EnergyVisibility.EnergyVisible:
                {
                    break;
                }
                case  EnergyVisibility.EnergyInvisible:
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Same as the energy overload: sets ContentManagerName to the global manager, and no state
        /// loads anything.
        /// </summary>
        public static void PreloadStateContent(MoneyVisibility state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  MoneyVisibility.MoneyVisible:
                {
                    break;
                }
                case  MoneyVisibility.MoneyInvisible:
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Same as the energy overload: sets ContentManagerName to the global manager, and no state
        /// loads anything.
        /// </summary>
        public static void PreloadStateContent(TimeLeftAnnouncementCategory state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  TimeLeftAnnouncementCategory.TimeLeftOn:
                {
                    break;
                }
                case  TimeLeftAnnouncementCategory.TimeLeftOff:
                {
                    break;
                }
            }
        }
        
        /// <summary>
        /// Same as the energy overload: sets ContentManagerName to the global manager, and no state
        /// loads anything.
        /// </summary>
        public static void PreloadStateContent(ObjectiveType state, string contentManagerName)
        {
            ContentManagerName = FlatRedBall.FlatRedBallServices.GlobalContentManager;
            switch(state)
            {
                case  ObjectiveType.Time:
                {
                    break;
                }
                case  ObjectiveType.KillUnits:
                {
                    break;
                }
                case  ObjectiveType.Hidden:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// mIsPaused is set after the base call records this object's instructions for the pause.
        /// </summary>
        public override void Pause (FlatRedBall.Instructions.InstructionList instructions)
        {
            base.Pause(instructions);
            mIsPaused = true;
        }
        
        /// <summary>
        /// Registers this object and every child with the InstructionManager, so their queued
        /// instructions, including the delayed banner slide, keep running during a pause.
        /// </summary>
        public virtual void SetToIgnorePausing ()
        {
            FlatRedBall.Instructions.InstructionManager.IgnorePausingFor(this);
            MoneyDisplay.SetToIgnorePausing();
            EnergyDisplay.SetToIgnorePausing();
            CountUpTimer.SetToIgnorePausing();
            SpawnWaveBar.SetToIgnorePausing();
            UpgradeButtonInstance.SetToIgnorePausing();
            TimeLeftAnnouncement.SetToIgnorePausing();
        }
        
        /// <summary>
        /// A non-positive duration snaps to the target state. Otherwise the start state is applied
        /// at once, the endpoints are stored for the handlers, and the tweener runs from 0 to 1
        /// over the duration.
        /// </summary>
        public void InterpolateToState (EnergyVisibility fromState, EnergyVisibility toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentEnergyVisibilityState = toState;
            }
            else
            {
                // Applying the start state first makes the visible state match the blend's
                // starting point, even if something else was showing.
                CurrentEnergyVisibilityState = fromState;
                mFromEnergyVisibilityTween = fromState;
                mToEnergyVisibilityTween = toState;
                mEnergyVisibilityTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }
        
        public void InterpolateToState (MoneyVisibility fromState, MoneyVisibility toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentMoneyVisibilityState = toState;
            }
            else
            {
                CurrentMoneyVisibilityState = fromState;
                mFromMoneyVisibilityTween = fromState;
                mToMoneyVisibilityTween = toState;
                mMoneyVisibilityTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }
        
        /// <summary>
        /// ShowTimeLeftAnnouncement uses this overload for the slide-out. Applying the start state
        /// resets X and Y to the TimeLeftOn values before the tween begins.
        /// </summary>
        public void InterpolateToState (TimeLeftAnnouncementCategory fromState, TimeLeftAnnouncementCategory toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentTimeLeftAnnouncementCategoryState = toState;
            }
            else
            {
                CurrentTimeLeftAnnouncementCategoryState = fromState;
                mFromTimeLeftAnnouncementCategoryTween = fromState;
                mToTimeLeftAnnouncementCategoryTween = toState;
                mTimeLeftAnnouncementCategoryTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }
        
        public void InterpolateToState (ObjectiveType fromState, ObjectiveType toState, double secondsToTake, FlatRedBall.Glue.StateInterpolation.InterpolationType interpolationType, FlatRedBall.Glue.StateInterpolation.Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentObjectiveTypeState = toState;
            }
            else
            {
                CurrentObjectiveTypeState = fromState;
                mFromObjectiveTypeTween = fromState;
                mToObjectiveTypeTween = toState;
                mObjectiveTypeTweener.Start(0, 1, (float)secondsToTake, FlatRedBall.Glue.StateInterpolation.Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }
        
        /// <summary>
        /// Moves every child to the new layer and records it, so later additions use it. This
        /// object draws nothing itself.
        /// </summary>
        public virtual void MoveToLayer (FlatRedBall.Graphics.Layer layerToMoveTo)
        {
            MoneyDisplay.MoveToLayer(layerToMoveTo);
            EnergyDisplay.MoveToLayer(layerToMoveTo);
            CountUpTimer.MoveToLayer(layerToMoveTo);
            SpawnWaveBar.MoveToLayer(layerToMoveTo);
            UpgradeButtonInstance.MoveToLayer(layerToMoveTo);
            TimeLeftAnnouncement.MoveToLayer(layerToMoveTo);
            LayerProvidedByContainer = layerToMoveTo;
        }
        /// <summary>
        /// Raises UpgradeButtonClick with the button's window only when at least one listener is
        /// subscribed.
        /// </summary>
        private void OnUpgradeButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (this.UpgradeButtonClick != null)
            {
                UpgradeButtonClick(callingWindow);
            }
        }
        public event FlatRedBall.Gui.WindowEvent UpgradeButtonClick;
        protected bool mIsPaused;
        public event System.EventHandler BeforeVisibleSet;
        public event System.EventHandler AfterVisibleSet;
        protected bool mVisible;
        /// <summary>
        /// BeforeVisibleSet fires before the field changes and AfterVisibleSet after it, both with
        /// null event args, whether or not the value actually changed.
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
        /// <summary>
        /// True only when this HUD is visible and each IVisible parent up the chain is too.
        /// IgnoresParentVisibility, or a parent that is not IVisible, ends the check at this
        /// object.
        /// </summary>
        public bool AbsoluteVisible
        {
            get
            {
                return Visible && (Parent == null || IgnoresParentVisibility || !(Parent is FlatRedBall.Graphics.IVisible) || (Parent as FlatRedBall.Graphics.IVisible).AbsoluteVisible);
            }
        }
        /// <summary>
        /// Exposes the parent through IVisible only when it implements that interface, and returns
        /// null otherwise.
        /// </summary>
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
    }
}
