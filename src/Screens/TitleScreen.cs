/*
 * Runs the title screen: a fade-in, profile selection, the main menu with options and credits, a
 * banner line fetched from the web, and an email-and-code redemption prompt. CustomInitialize
 * positions the camera, loads each profile slot's save into its button and starts the fade; if
 * enabled, it also starts a background download whose result is queued back to the engine's
 * instruction list before HandleDownloadCompletion parses it and CheckScrolling decides whether
 * the banner must scroll. Each frame, CustomActivity pins the scenery to the camera and drives the
 * banner scroll. Profile clicks load or create a save, then tween from ProfileSelectState to
 * MainMenuState. Start, Options and Credits react only after ScrollButton.ClickDelay.
 * mVariableStateTweener.Running and the delete dialog's visibility gate most navigation, and
 * mLastXClick is shared by the delete dialog and the load-error popup.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Screens;
using System.Collections.Generic;
using System.Linq;
using Color = Microsoft.Xna.Framework.Color;
using Microsoft.Xna.Framework.Media;
using NewBaron.Data;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.RemoteServices;
using System.Net;
using NewBaron.DataTypes;
using NewBaron.UI;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Glue.StateInterpolation;
using Microsoft.Xna.Framework.Input;

namespace NewBaron.Screens
{
    public partial class TitleScreen : FlatRedBall.Screens.Screen
    {
        protected int mCurrentState;
        protected int mCurrentIntroFadeState;
        protected FlatRedBall.Scene SceneFile;
        protected static Microsoft.Xna.Framework.Graphics.Texture2D creatures_full;
        protected static FlatRedBall.Graphics.Animation.AnimationChainList AnimatedLogo;
        protected static Microsoft.Xna.Framework.Media.Song TitleTheme;
        protected static Microsoft.Xna.Framework.Graphics.Texture2D masterUI;

        private NewBaron.Entities.Title.MainMenuButtons MainMenuButtonsInstance;
        private FlatRedBall.Graphics.Layer UILayer;
        private FlatRedBall.Graphics.Layer OkCancelLayer;
        private FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Title.ProfileButton> ProfileButtonList;
        private NewBaron.Entities.Title.ProfileButton ProfileButtonInstance;
        private NewBaron.Entities.Title.ProfileButton ProfileButtonInstance2;
        private NewBaron.Entities.Title.ProfileButton ProfileButtonInstance3;
        private NewBaron.Entities.Environments.Boat BoatInstance;

        /// <summary>
        /// Each XReset offset is added to the camera's X in ScrollingActivity, so the object keeps
        /// the same horizontal place on screen while the camera moves.
        /// </summary>
        private static float BoatInstanceXReset;
        private NewBaron.Entities.Environments.Water WaterInstance;
 
        private static float WaterInstanceXReset;
        private NewBaron.Entities.Environments.Water WaterInstance3;
 
        private static float WaterInstance3XReset;
        private NewBaron.Entities.Environments.Water WaterInstance4;
 
        private static float WaterInstance4XReset;
        private NewBaron.Entities.Environments.Water WaterInstance2;
 
        private static float WaterInstance2XReset;
        private NewBaron.Entities.Environments.Sun SunInstance;
        private NewBaron.Entities.GeneralGui.OkCancelWindow OkCancelWindowInstance;
        private NewBaron.Entities.Environments.Cloud CloudInstance;
        private NewBaron.Entities.Environments.Mountain MountainInstance;
        private static float MountainInstanceXReset;
        private NewBaron.Entities.Title.OptionsEntity OptionsEntityInstance;
        private NewBaron.Entities.Title.CreditsEntity CreditsEntityInstance;
        private FlatRedBall.Sprite LogoSprite;

        private NewBaron.Entities.GeneralGui.BackButton BackButtonInstance;

        private NewBaron.Entities.GeneralGui.ContactUsButton ContactUsButtonInstance;
        private FlatRedBall.Sprite ForegroundFoliage01;
        private FlatRedBall.Sprite ForegroundFoliage02;
        private FlatRedBall.Sprite ForegroundFoliage03;
        private FlatRedBall.Sprite ForegroundFoliage04;
        private FlatRedBall.Camera CameraInstance;
        private FlatRedBall.Sprite DimmingSprite;
        private NewBaron.Entities.GeneralGui.Texts.InternetLinkText InternetLinkTextInstance;
        private NewBaron.Entities.GeneralGui.OkCancelWindow DemoPopUpOkCancelWindowInstance;
        private NewBaron.Entities.GeneralGui.OkCancelWindow ErrorMessagePopup;
        private NewBaron.Entities.GeneralGui.ScrollButton DownloadContentButton;
        /// <summary>
        /// CustomDestroy sets this flag and InitializeCamera consumes and clears it. The static
        /// default is false, so only a return to this screen slides the menu in from the right.
        /// </summary>
        public static bool FadeInFromRight;

        //for scrolling the download text
        private bool mShouldScroll;
        /// <summary>
        /// Set when a scroll pass is scheduled and cleared by a delayed instruction after the text
        /// has gone off the left edge, so a new pass cannot start mid-scroll.
        /// </summary>
        private bool mIsScrolling;

        /// <summary>
        /// Relative position captured when a scroll pass starts; its X is where the text is sent
        /// back after it leaves the screen.
        /// </summary>
        private Microsoft.Xna.Framework.Vector3 mInternetTextStartPos;
        EventHandler firstEventHandler = null;
        EventHandler secondEventHandler = null;
        public bool WelcomeFileDownloaded = false;
        FlatRedBall.Gui.WindowEvent warningaccounts = null;
        FlatRedBall.Gui.WindowEvent warninginfo = null;
        FlatRedBall.Gui.WindowEvent gameshareurl = null;
        FlatRedBall.Gui.WindowEvent gamesharelocal = null;
        FlatRedBall.Gui.WindowEvent warningq = null;
        FlatRedBall.Gui.WindowEvent warninga = null;
        /// <summary>
        /// Shared by the on-screen Back button and the options OK button so that both run the same
        /// back logic, OnBackPushed.
        /// </summary>
        Action backAction;
        FlatRedBall.Gui.WindowEvent chaparc1 = null;
        FlatRedBall.Gui.WindowEvent chaparc2 = null;
        FlatRedBall.Gui.WindowEvent map = null;
        FlatRedBall.Gui.WindowEvent sunbeam = null;
        FlatRedBall.Gui.WindowEvent kungfu = null;
        FlatRedBall.Gui.WindowEvent tara = null;
        FlatRedBall.Gui.WindowEvent exception = null;
        FlatRedBall.Gui.WindowEvent question = null;
        FlatRedBall.Gui.WindowEvent answer = null;
        FlatRedBall.Gui.WindowEvent windowEventA = null;
        FlatRedBall.Gui.WindowEvent windowEventB = null;
        FlatRedBall.Gui.WindowEvent windowEventC = null;

        /// <summary>
        /// Its Running flag is checked before profile clicks, Start and Back, so those inputs are
        /// ignored while a menu transition is playing.
        /// </summary>
        private FlatRedBall.Glue.StateInterpolation.Tweener mVariableStateTweener;
        private TitleScreen.VariableState mFromVariableStateTween;
        private TitleScreen.VariableState mToVariableStateTween;
        private FlatRedBall.Glue.StateInterpolation.Tweener mIntroFadeTweener;
        private TitleScreen.IntroFade mFromIntroFadeTween;
        private TitleScreen.IntroFade mToIntroFadeTween;

        /// <summary>
        /// Kept between the two prompts because the code step sends the same email again together
        /// with the key.
        /// </summary>
        string enteredEmail;
        /// <summary>
        /// Counts clicks on the boat; OnBoatInstanceClick resets it when it opens the email prompt.
        /// </summary>
        int boatClicks;

        #region Specific State Methods
        /// <summary>
        /// The order matters: the camera and the button saves are set before the fade tween starts,
        /// and the GUI is re-sorted after the demo popup may have been made visible.
        /// </summary>
        void CustomInitialize()
        {
            InitializeCamera();
            InitializeButtons();
            StartFadingIn();
            if (ShouldDownloadMessageFromInternet)
            {
                FireOffDownloadThredAsync();
            }

            if (NewBaron.Entities.DebuggingVariables.RestrictToPublicDemo)
            {
                this.DemoPopUpOkCancelWindowInstance.Visible = true;
            }

            // Re-sorts the GUI by Z and layer so that windows shown above, such as the demo popup,
            // receive clicks in draw order.
            FlatRedBall.Gui.GuiManager.SortZAndLayerBased();

            // The on-screen Back button (and the options OK) does what the Back key does.
            backAction = OnBackPushed;

            // Records this screen as the previous one so that later screens can navigate back to
            // it.
            GlobalData.NavigationInfo.PreviousScreenType = this.GetType();

            // Give hte options entity the song:
            this.OptionsEntityInstance.SongToPlay = TitleTheme;

            // Move the dialog up:
            this.OkCancelWindowInstance.Y -= 0.25f;
            // The mountain and the first foliage sprite move up by the same 0.25 that the dialog
            // moves down.
            this.MountainInstance.RelativeY += 0.25f;
            this.ForegroundFoliage01.Y += 0.25f;
        }

        /// <summary>
        /// Runs the banner setup on a thread-pool thread. The web request itself is asynchronous,
        /// so the awaited task finishes once the request has been started.
        /// </summary>
        public async void FireOffDownloadThredAsync()
        {
            await System.Threading.Tasks.Task.Run(() => GetWebDataForBannerAsync());
        }

        private async void GetWebDataForBannerAsync()
        {

            // UI changes from this worker thread are queued with AddSafe so they run with the
            // engine's instructions instead of touching entities directly.
            InstructionManager.AddSafe(new DelegateInstruction(() => this.InternetLinkTextInstance.DisplayText = ""));
            string downloadRootUrl =
                FlatRedBall.Localization.LocalizationManager.Translate("T_TitleDownloadURL");
            string downloadFileName =
                FlatRedBall.Localization.LocalizationManager.Translate("T_TitleDownloadFile");

            string fullUrl = null;
            // The URL is a plain concatenation, so any separator must already be in the translated
            // strings: a root "R/" and a file "F" give "R/F".
            fullUrl = downloadRootUrl + downloadFileName;
            try
            {
                var webClient = new WebClient();
                // The handler is attached before the download starts. A failed download passes a
                // fixed message instead of server text; that message has no newline, so it becomes
                // the whole display text with no Url.
                webClient.DownloadStringCompleted += (s, e) =>
                 {
                     if (e.Error == null)
                     {
                         string results = e.Result;
                         InstructionManager.AddSafe(new DelegateInstruction(() => this.HandleDownloadCompletion(results)));


                     }
                     else
                     {
                         InstructionManager.AddSafe(new DelegateInstruction(() => this.HandleDownloadCompletion("Could not contact the FlatRedBall Server")));
                     }
                 };

                // A malformed URL makes the Uri constructor throw, and the catch below then shows
                // the default translated text with no connection flag.
                var uri = new Uri(fullUrl);
                webClient.DownloadStringAsync(uri);

            }
            catch
            {
                InstructionManager.AddSafe(new DelegateInstruction(() =>
                {
                    this.InternetLinkTextInstance.HasInternetConnection = false;
                    this.InternetLinkTextInstance.DisplayText =
                        FlatRedBall.Localization.LocalizationManager.Translate("T_WebDefaultText");
                }));

            }
        }
        /// <summary>
        /// Always marks the text as having a connection, including the server-unreachable message
        /// path, and then re-checks the width whether or not parsing succeeded.
        /// </summary>
        public void HandleDownloadCompletion(string resultingText)
        {
            this.InternetLinkTextInstance.HasInternetConnection = true;
            try
            {
                SetDownloadInformationsFromString(resultingText);
            }
            catch
            {
                this.InternetLinkTextInstance.DisplayText =
                    FlatRedBall.Localization.LocalizationManager.Translate("T_WebDefaultText");


            }
            CheckScrolling();
        }


        /// <summary>
        /// The text before the first newline is shown, and Url is the rest of the text with every
        /// copy of that line plus newline removed. For example, "Hello\nX" gives the text "Hello"
        /// and the Url "X", while "A\nB\n" gives the Url "B\n". With "\r\n" endings the shown line
        /// keeps a trailing "\r".
        /// </summary>
        private void SetDownloadInformationsFromString(string fileContents)
        {

            if (fileContents.Contains("\n"))
            {
                string firstLine;
                int index = fileContents.IndexOf("\n");
                firstLine = fileContents.Substring(0, index);

                this.InternetLinkTextInstance.SetDisplayText(firstLine);
                firstLine += "\n";
                this.InternetLinkTextInstance.Url = fileContents.Replace(firstLine, "");
            }

            else
            {
                this.InternetLinkTextInstance.SetDisplayText(fileContents);
            }
        }
        /// <summary>
        /// Reads at most two lines: the first becomes the display text, the second the Url, and a
        /// third line stops the loop. Fewer lines leave the unread fields unchanged.
        /// </summary>
        private void SetDownloadInformationFromStream(System.IO.Stream stream)
        {

            using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
            {
                String line;
                // Read and display lines from the file until the end of
                // the file is reached.
                int i = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    bool shouldBreak = false;
                    switch (i)
                    {
                        case 0:
                            this.InternetLinkTextInstance.SetDisplayText(line);
                            break;
                        case 1:
                            this.InternetLinkTextInstance.Url = line;
                            break;
                        default:
                            shouldBreak = true;
                            break;
                    }

                    if (shouldBreak)
                    {
                        break;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Dependencies are refreshed first so that positions reflect attachments this frame. The
        /// text's right edge is estimated as TextHorizontalCenter plus TextScaleX: a center of 10
        /// with a scale of 8 gives 18, which is past a camera right edge of 15, so scrolling is
        /// needed.
        /// </summary>
        private void CheckScrolling()
        {
            this.InternetLinkTextInstance.ForceUpdateDependencies();
            this.CameraInstance.ForceUpdateDependencies();

            float cameraRight = CameraInstance.AbsoluteRightXEdgeAt(InternetLinkTextInstance.Z);
            float textRight = InternetLinkTextInstance.TextHorizontalCenter;
            float textOffset = InternetLinkTextInstance.TextScaleX;
            mShouldScroll = (textRight + textOffset) > cameraRight;
        }

        /// <summary>
        /// Snaps to FadedOut before interpolating to FadedIn over 1.0, so the fade always starts
        /// from fully out whatever the previous state was.
        /// </summary>
        private void StartFadingIn()
        {
            this.CurrentIntroFadeState = this.CurrentIntroFadeState = NewBaron.Screens.TitleScreen.IntroFade.FadedOut;
            this.InterpolateToState(NewBaron.Screens.TitleScreen.IntroFade.FadedIn, 1.0);
        }

        /// <summary>
        /// Resets the main camera's position and velocity so that ScrollingActivity's
        /// camera-relative scenery starts in place, and puts the camera at Z 40.
        /// </summary>
        private void InitializeCamera()
        {
            FlatRedBall.SpriteManager.Camera.X = 0;
            FlatRedBall.SpriteManager.Camera.Y = 0;
            FlatRedBall.SpriteManager.Camera.XVelocity = 0;
            FlatRedBall.SpriteManager.Camera.YVelocity = 0;

            FlatRedBall.Camera.Main.Z = 40;

            if (FadeInFromRight)
            {
                FadeInFromRight = false;
                // The slide from FadeOutRight to ProfileSelectState takes 0.8 with quadratic
                // ease-out; it is the reverse of the exit slide in OnStartClickDelay.
                this.InterpolateToState(NewBaron.Screens.TitleScreen.VariableState.FadeOutRight,
                    NewBaron.Screens.TitleScreen.VariableState.ProfileSelectState, 800 / 1000.0f,
                    InterpolationType.Quadratic, Easing.Out);
            }
        }
        /// <summary>
        /// Button i receives the save from TryLoadForIndex(i), so list order defines the profile
        /// slot. The fixed offsets below need at least three buttons in the list.
        /// </summary>
        private void InitializeButtons()
        {
            for (int i = 0; i < ProfileButtonList.Count; i++)
            {
                this.ProfileButtonList[i].PlayerSave = GlobalData.ProfileManager.TryLoadForIndex(i);
            }
            this.ProfileButtonList[0].RelativeY -= 0.5f;
            this.ProfileButtonList[2].RelativeY += 0.5f;
            // Turns the two literal characters backslash and n into a real line break so that the
            // label can span two lines, then lowers the text by 3.
            this.DownloadContentButton.DisplayText =
                this.DownloadContentButton.DisplayText.Replace("\\n", "\n");
            this.DownloadContentButton.TextY -= 3;
        }
        /// <summary>
        /// Scenery follows the camera before the banner scroll is checked. Pressing Space opens the
        /// same email prompt as clicking the boat six times.
        /// </summary>
        void CustomActivity(bool firstTimeCalled)
        {
            ScrollingActivity();
            TextScrollingActivity();
            if (InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Space))
            {
                StartUiFlow();
            }
        }

        /// <summary>
        /// When scrolling is needed and none is running, this schedules the scroll speed to start
        /// after ScrollDelayTime. Otherwise, including when scrolling was never needed, it checks
        /// whether the text has fully passed the camera's left edge. If so, it stops the text,
        /// schedules its return to the start X, and clears mIsScrolling after half the delay: with
        /// a delay of 4, both happen 2 later.
        /// </summary>
        private void TextScrollingActivity()
        {
            if (mShouldScroll && !mIsScrolling)
            {

                InternetLinkTextInstance.SetScrollSpeedAfterTime(ScrollDelayTime, ScrollSpeed);
                mIsScrolling = true;
                mInternetTextStartPos = InternetLinkTextInstance.RelativePosition;
            }

            else
            {
                float cameraLeft = CameraInstance.AbsoluteLeftXEdgeAt(InternetLinkTextInstance.Z);
                float textRight = InternetLinkTextInstance.TextHorizontalCenter;
                float textOffset = InternetLinkTextInstance.TextScaleX;
                if ((textRight + textOffset) < (cameraLeft))
                {

                    InternetLinkTextInstance.RelativeXVelocity = 0;
                    InternetLinkTextInstance.SetOriginalPositionAfterTime(mInternetTextStartPos.X,
                        ScrollDelayTime / 2);

                    DelegateInstruction instruction = new DelegateInstruction(() => mIsScrolling = false);
                    instruction.TimeToExecute = TimeManager.CurrentTime + (ScrollDelayTime / 2);
                    this.Instructions.Add(instruction);
                }
            }
        }

        /// <summary>
        /// Each scenery object is placed at the camera X times 1.0 plus its stored offset, so it
        /// moves with the camera one to one; the cloud has no offset and sits at the camera X.
        /// </summary>
        private void ScrollingActivity()
        {
            this.BoatInstance.X = FlatRedBall.Camera.Main.X * 1.0f + BoatInstanceXReset;

            this.WaterInstance.X = FlatRedBall.Camera.Main.X * 1.0f + WaterInstanceXReset;

            this.WaterInstance2.X = FlatRedBall.Camera.Main.X * 1.0f + WaterInstance2XReset;

            this.WaterInstance3.X = FlatRedBall.Camera.Main.X * 1.0f + WaterInstance3XReset;

            this.WaterInstance4.X = FlatRedBall.Camera.Main.X * 1.0f + WaterInstance4XReset;

            this.MountainInstance.X = FlatRedBall.Camera.Main.X * 1.0f + MountainInstanceXReset;
            CloudInstance.X = FlatRedBall.Camera.Main.X * 1.0f;
        }
        void CustomDestroy()
        {
            // Makes the next visit to this screen run the slide-in from the right in
            // InitializeCamera.
            FadeInFromRight = true; // default to true for the next time we come
        }
        static void CustomLoadStaticContent(string contentManagerName)
        {

        }

        /********PROFILE BUTTON CLICK*/
        private void ReactToProfileButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            // Clicks are ignored while the delete confirmation is showing or a state tween is
            // running.
            if (!OkCancelWindowInstance.AbsoluteVisible && !mVariableStateTweener.Running)
            {
                ReactToProfileButtonClickDelayed(callingWindow);
            }
        }

        /// <summary>
        /// Uses the clicked button's save if there is one, otherwise creates a new profile in that
        /// slot. If loading throws, the button curls up, mLastXClick is set to it, and the error
        /// popup names the profile; the popup's OK later deletes that slot. The transition to the
        /// main menu runs only when no exception occurred.
        /// </summary>
        private void ReactToProfileButtonClickDelayed(FlatRedBall.Gui.IWindow callingWindow)
        {
            NewBaron.Entities.Title.ProfileButton profileButton = callingWindow as NewBaron.Entities.Title.ProfileButton;

            int index = this.ProfileButtonList.IndexOf(profileButton);
            bool success = true;

            if (profileButton.PlayerSave != null)
            {
                try
                {
                    PlayerSave playerSaveToLoad = profileButton.PlayerSave;
                    GlobalData.ProfileManager.PlayerSave = playerSaveToLoad;
                    // The return value decides whether the profile is written back after the extra
                    // info is added.
                    bool shouldSave = GlobalData.ProfileManager.PlayerSave.AddAdditionalInfoToProfile();

                    // A non-empty LastPlayedLevel must be a key in GlobalContent.LevelInfo; a
                    // missing key throws and lands in the error path below.
                    if (!string.IsNullOrEmpty(GlobalData.ProfileManager.PlayerSave.LastPlayedLevel))
                    {
                        GlobalData.LevelDataManager.CurrentLevel =
                        GlobalContent.LevelInfo[GlobalData.ProfileManager.PlayerSave.LastPlayedLevel];
                    }

                    if (shouldSave)
                    {
                        GlobalData.ProfileManager.Save();
                    }
                }
                catch
                {
                    success = false;
                    profileButton.CurrentChainName = "CurlUp";
                    this.mLastXClick = this.ProfileButtonList.IndexOf(profileButton);
                    ErrorMessagePopup.Visible = true;
                    ErrorMessagePopup.MessageDisplayText =
                        FlatRedBall.Localization.LocalizationManager.Translate(
                        "T_ProfileErrorMessage",
                        ProfileButtonList[this.mLastXClick].PlayerSave.Name);
                }

            }
            else
            {
                // A new profile also resets the options entity to its defaults, so settings from a
                // previously selected profile do not carry over.
                CreateNewProfile(index);
                OptionsEntityInstance.ResetValuesToDefault();
            }

            if (success)
            {
                InterpolateToState(NewBaron.Screens.TitleScreen.VariableState.ProfileSelectState,
                    NewBaron.Screens.TitleScreen.VariableState.MainMenuState,
                    this.ProfileToMainMenuStateTransitionTime, InterpolationType.Quadratic, Easing.InOut);
            }
        }

        /// <summary>
        /// Builds a save, tags it with the slot index, makes it the current profile, turns songs
        /// and sound effects on, starts the title song only if it is not already playing, and then
        /// saves.
        /// </summary>
        public static void CreateNewProfile(int profileIndex)
        {
            PlayerSave newPlayerSave = new PlayerSave();
            newPlayerSave.AddAdditionalInfoToProfile();
            newPlayerSave.Index = profileIndex;
            GlobalData.ProfileManager.PlayerSave = newPlayerSave;
            AudioManager.AreSongsEnabled = true;
            AudioManager.AreSoundEffectsEnabled = true;
            if (AudioManager.CurrentlyPlayingSong != TitleTheme)
            {
                AudioManager.PlaySong(TitleTheme, false, false);
            }
            GlobalData.ProfileManager.Save();
        }

        /// <summary>
        /// All three profile buttons share one reaction; the calling window identifies which button
        /// was clicked.
        /// </summary>
        private void OnGenericButtonInstanceClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            ReactToProfileButtonClick(callingWindow);
        }

        private void OnGenericButtonInstance2ClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            ReactToProfileButtonClick(callingWindow);
        }

        private void OnGenericButtonInstance3ClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            ReactToProfileButtonClick(callingWindow);
        }

        /****PROFILE X is CLICKED****/
        private void ClickX(int index)
        {
            if (!OkCancelWindowInstance.AbsoluteVisible)
            {
                this.mLastXClick = index;
                this.OkCancelWindowInstance.Visible = true;
                this.OkCancelWindowInstance.MessageDisplayText =
                    FlatRedBall.Localization.LocalizationManager.Translate("T_DeleteProfileConfirm",
                    this.ProfileButtonList[index].PlayerSave.Name);
            }
        }

        private void OnOnDeleteOkClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            PerformDelete();
            this.OkCancelWindowInstance.Visible = false;
        }

        /// <summary>
        /// Deletes the stored profile for mLastXClick and clears the button's save, so the slot
        /// shows as empty and a later click creates a new profile.
        /// </summary>
        private void PerformDelete()
        {
            GlobalData.ProfileManager.DeleteProfile(mLastXClick);
            ProfileButtonList[mLastXClick].PlayerSave = null;
        }

        private void OnOnDeleteCancelClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            this.OkCancelWindowInstance.Visible = false;
        }

        /******MAIN MENU BUTTON CLICKS*******/
        private void OnMainMenuButtonsInstanceStartButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            // The reaction is deferred by ScrollButton.ClickDelay; the tween check happens in the
            // delayed method, at execution time, not at click time.
            Instruction instruction =
           new DelegateInstruction<FlatRedBall.Gui.IWindow>(OnStartClickDelay, callingWindow);
            instruction.TimeToExecute = TimeManager.CurrentTime + NewBaron.Entities.GeneralGui.ScrollButton.ClickDelay;
            InstructionManager.Add(instruction);
        }

        /// <summary>
        /// If the first level in LevelInfo.OrderedList has never been played, this goes straight
        /// into GameScreen with the pre-level cutscene and mode 0; otherwise it goes to level
        /// selection. The slide out takes 0.5 and the activity ends after 0.5, so the screen switch
        /// comes when the slide finishes.
        /// </summary>
        private void OnStartClickDelay(FlatRedBall.Gui.IWindow callingWindow)
        {
            if (!mVariableStateTweener.Running)
            {
                bool shouldGoStraightIntoLevel = false;
                string levelName = NewBaron.DataTypes.LevelInfo.OrderedList[0];
                LevelPlayStatus status = GlobalData.ProfileManager.PlayerSave.GetLevelStatus(levelName);
                if (!status.HasPlayed)
                {
                    shouldGoStraightIntoLevel = true;
                }
                if (shouldGoStraightIntoLevel)
                {
                    GlobalData.LevelDataManager.CutsceneMode = CutsceneMode.Pre;
                    GlobalData.LevelDataManager.CurrentLevelMode = 0;

                    GlobalData.LevelDataManager.CurrentLevel =
                    GlobalContent.LevelInfo[levelName];
                    this.NextScreen = typeof(GameScreen).FullName;
                }
                else
                {
                    this.NextScreen = typeof(LevelSelectionMenuScreen).FullName;
                }

                this.InterpolateToState(VariableState.MainMenuState, NewBaron.Screens.TitleScreen.VariableState.FadeOutRight,
                    0.5, InterpolationType.Quadratic, Easing.In);

                this.Call(() => IsActivityFinished = true).After(0.5);
            }

        }

        /// <summary>
        /// From the main menu, goes back to profile select through a tween, unless one is running.
        /// From options or credits, the state is set directly, and options settings are saved
        /// first. In any other state, nothing happens.
        /// </summary>
        private void OnBackPushed()
        {
            if (CurrentState == NewBaron.Screens.TitleScreen.VariableState.MainMenuState
                && !mVariableStateTweener.Running)
            {
                InterpolateToState(NewBaron.Screens.TitleScreen.VariableState.MainMenuState,
                    NewBaron.Screens.TitleScreen.VariableState.ProfileSelectState,
                    this.ProfileToMainMenuStateTransitionTime, InterpolationType.Quadratic, Easing.InOut);
            }
            else if (CurrentState == NewBaron.Screens.TitleScreen.VariableState.OptionsMenuState
                     || CurrentState == NewBaron.Screens.TitleScreen.VariableState.CreditsState)
            {
                if (CurrentState == NewBaron.Screens.TitleScreen.VariableState.OptionsMenuState)
                {
                    OptionsEntityInstance.SaveRuntimeSettings();
                }
                CurrentState = NewBaron.Screens.TitleScreen.VariableState.MainMenuState;
            }
        }

        #region Delayed Methods
        /// <summary>
        /// Same deferred pattern as Start; the options state is set without a tween and without
        /// checking the tweener.
        /// </summary>
        private void OnOptionsButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            Instruction instruction =
           new DelegateInstruction<FlatRedBall.Gui.IWindow>(OnOptionsButtonClickDelay, callingWindow);
            instruction.TimeToExecute = TimeManager.CurrentTime + NewBaron.Entities.GeneralGui.ScrollButton.ClickDelay;
            InstructionManager.Add(instruction);
        }

        private void OnOptionsButtonClickDelay(FlatRedBall.Gui.IWindow callingWindow)
        {
            this.CurrentState = NewBaron.Screens.TitleScreen.VariableState.OptionsMenuState;
        }

        private void OnCreditsButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            Instruction instruction =
           new DelegateInstruction<FlatRedBall.Gui.IWindow>(OnCreditsButtonClickDelayed,
           callingWindow);
            instruction.TimeToExecute = TimeManager.CurrentTime + NewBaron.Entities.GeneralGui.ScrollButton.ClickDelay;
            InstructionManager.Add(instruction);
        }
        private void OnCreditsButtonClickDelayed(FlatRedBall.Gui.IWindow callingWindow)
        {
            this.CurrentState = NewBaron.Screens.TitleScreen.VariableState.CreditsState;

        }

        #endregion
        /****PROFILE X is CLICKED****/
        private void OnProfileButtonInstanceXButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            ClickX(0);
        }

        private void OnProfileButtonInstance2XButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            ClickX(1);
        }

        private void OnProfileButtonInstance3XButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            ClickX(2);
        }


        private void OnXButton1Click(FlatRedBall.Gui.IWindow callingWindow)
        {

        }

        private void OnXButton2Click(FlatRedBall.Gui.IWindow callingWindow)
        {

        }

        private void OnXButton3Click(FlatRedBall.Gui.IWindow callingWindow)
        {

        }





        /// <summary>
        /// Runs after any assignment of CurrentState and resets every profile button and the main
        /// menu buttons, so no button keeps a pressed look in the new menu.
        /// </summary>
        private void OnAfterCurrentStateSet(object sender, System.EventArgs e)
        {
            //Reset proper buttons when starting a new menu
            foreach (var ProfileButton in ProfileButtonList)
            {
                ProfileButton.ResetButton();
            }

            MainMenuButtonsInstance.ResetButtons();
        }

        private void OnBackButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            this.backAction.Invoke();
        }



        private void OnOptionsOkClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            // Routed through ScrollButton.Delay so that leaving options via OK uses the same back
            // logic as the Back button.
            NewBaron.Entities.GeneralGui.ScrollButton.Delay(backAction);
        }

        private void OnContactUsButtonInstanceClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {
            Activity1.SendEmail();
        }

        private void OnDemoPopUpOkClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            DemoPopUpOkCancelWindowInstance.Visible = false;
        }

        //This is called when you click OK at the error message
        private void OnErrorMessagePopupOkButtonInstanceClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            // mLastXClick was set in the load-error path, so confirming this popup deletes the
            // profile that failed to load.
            PerformDelete();
            ErrorMessagePopup.Visible = false;
        }

        private void StartUiFlow()
        {
            var response = new NewBaron.RemoteServices.ResponseDto { success = false };
            response.messages.Add("Unknown error");
            // Only opens the email prompt; the rest of the flow continues in HandleEmailOk when
            // the user confirms.
            NewBaron.UI.TextBox.ShowOkCancelMessageBox("Enter Email", "Enter your email to receive a code", HandleEmailOk);
        }

        /// <summary>
        /// An exception from the send call becomes a failed response carrying the exception text.
        /// On failure, the first message is shown, or "Unknown error" if there is none. On success,
        /// the code prompt opens and its callback reuses enteredEmail.
        /// </summary>
        private void HandleEmailOk(string email)
        {
            // This might have whitespace if the user pasted the email:
            this.enteredEmail = email.Trim();
            NewBaron.RemoteServices.ResponseDto response;
            try
            {
                response = NewBaron.RemoteServices.KickstarterLogic.SendEmail(enteredEmail, platform);
            }
            catch (Exception e)
            {
                response = new NewBaron.RemoteServices.ResponseDto();
                response.success = false;
                response.messages = new List<string>();
                response.messages.Add(e.ToString());
            }
            if (!response.success)
            {
                string messagesToDisplay = "Unknown error";
                if (response.messages.Count > 0)
                {
                    messagesToDisplay = response.messages[0];
                }

                NewBaron.UI.MessageBox.Show("Error", messagesToDisplay);
            }
            else
            {
                // show new dialog asking for the code
                NewBaron.UI.TextBox.ShowOkCancelMessageBox("Enter Code", "Enter code sent to your email", HandleEnterCodeOk);
            }
        }

        /// <summary>
        /// Unlike the email step, any exception here becomes a generic "Unknown error". On success,
        /// the three backer flags are set from the response, RuntimeSettings is saved, and a
        /// translated unlock message is shown.
        /// </summary>
        private void HandleEnterCodeOk(string key)
        {
            // Remove whitespace that may have been pasted
            key = key.Trim();
            NewBaron.RemoteServices.ResponseDto response;
            try
            {
                response = NewBaron.RemoteServices.KickstarterLogic.SendKey(enteredEmail, platform, key);
            }
            catch
            {
                response = new NewBaron.RemoteServices.ResponseDto();
                response.success = false;
                response.messages = new List<string>();
                response.messages.Add("Unknown error");
            }
            if (!response.success)
            {
                string messagesToDisplay = "Unknown error";
                if (response.messages.Count > 0)
                {
                    messagesToDisplay = response.messages[0];
                }

                NewBaron.UI.MessageBox.Show("Error", messagesToDisplay);
            }
            else
            {
                GlobalData.ProfileManager.RuntimeSettings.IsKickstarterBacker = true;
                GlobalData.ProfileManager.RuntimeSettings.IsKickstarterUnitBacker = response.hasUnit;
                GlobalData.ProfileManager.RuntimeSettings.IsKickstarterAbilityBacker = response.hasAbility;
                GlobalData.ProfileManager.RuntimeSettings.Save();
                NewBaron.UI.MessageBox.Show(FlatRedBall.Localization.LocalizationManager.Translate("T_KickstarterUnlockTitle"),
                FlatRedBall.Localization.LocalizationManager.Translate("T_KickstarterUnlockBody"));
            }
        }


        /// <summary>
        /// Sends the email with a fixed platform string and returns the response unchanged;
        /// exceptions from the call are not caught here.
        /// </summary>
        public ResponseDto SendEmail(string email)
        {
            string platform = "android";
            return NewBaron.RemoteServices.KickstarterLogic.SendEmail(email, platform);
        }


        private void OnRedeemButtonClickNoSlide(FlatRedBall.Gui.IWindow callingWindow)
        {

        }

        /// <summary>
        /// The sixth click pushes the counter above 5, which resets it and opens the email prompt;
        /// clicks one to five do nothing else.
        /// </summary>
        private void OnBoatInstanceClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            boatClicks++;
            if (boatClicks > 5)
            {
                boatClicks = 0;
                StartUiFlow();
            }
        }

        private void OnDownloadContentButtonClick(FlatRedBall.Gui.IWindow callingWindow)
        {
            // The static flag is set before moving so that DownloadContentScreen sees it when it
            // starts.
            DownloadContentScreen.ForceDownload = true;
            this.MoveToScreen(typeof(DownloadContentScreen));
        }
        #endregion
    }
}
