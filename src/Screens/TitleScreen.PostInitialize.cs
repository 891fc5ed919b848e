/*
 * Configures the title screen once its objects exist, and tears them down again when the screen
 * leaves the managers. PostInitialize subscribes a plain and a "Tunnel" handler to each button,
 * popup and screen event. It attaches most visual objects to the main camera so they keep a fixed
 * place on screen, then applies positions, localized text, texture regions and starting
 * visibility. It also fills ProfileButtonList, which RemoveFromManagers later empties by
 * destroying each button. The static ShapeManager.SuppressAddingOnVisibilityTrue flag is raised
 * for the whole setup and put back to its previous value at the end.
 */
namespace NewBaron.Screens
{
    public partial class TitleScreen : FlatRedBall.Screens.Screen
    {
        /// <summary>
        /// Runs the whole setup in one pass and has no early exits. It assumes every entity, sprite
        /// and text field it touches is already non-null, because none of them is checked before
        /// use.
        /// </summary>
        public virtual void PostInitialize()
        {
            // Keeps the caller's value of this global flag so it can be restored on the last line.
            // Until then, making an object visible during setup does not also register shapes with
            // the ShapeManager.
            bool oldShapeManagerSuppressAdd = FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue;
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = true;
            // Each event gets two handlers. C# multicast delegates run in subscription order, so
            // for every event below the plain handler runs before its Tunnel partner. Swapping a
            // pair of lines changes which one sees the click first.
            ProfileButtonInstance2.ClickNoSlide += OnGenericButtonInstance2ClickNoSlide;
            ProfileButtonInstance2.ClickNoSlide += OnGenericButtonInstance2ClickNoSlideTunnel;
            ProfileButtonInstance.ClickNoSlide += OnGenericButtonInstanceClickNoSlide;
            ProfileButtonInstance.ClickNoSlide += OnGenericButtonInstanceClickNoSlideTunnel;
            ProfileButtonInstance3.ClickNoSlide += OnGenericButtonInstance3ClickNoSlide;
            ProfileButtonInstance3.ClickNoSlide += OnGenericButtonInstance3ClickNoSlideTunnel;
            OkCancelWindowInstance.OkButtonInstanceClick += OnOnDeleteOkClick;
            OkCancelWindowInstance.OkButtonInstanceClick += OnOnDeleteOkClickTunnel;
            OkCancelWindowInstance.CancelButtonInstanceClick += OnOnDeleteCancelClick;
            OkCancelWindowInstance.CancelButtonInstanceClick += OnOnDeleteCancelClickTunnel;
            MainMenuButtonsInstance.StartButtonClickNoSlide += OnMainMenuButtonsInstanceStartButtonClickNoSlide;
            MainMenuButtonsInstance.StartButtonClickNoSlide += OnMainMenuButtonsInstanceStartButtonClickNoSlideTunnel;
            // BackPushed and AfterCurrentStateSet are events of the screen itself, not of a child
            // object. Each gets a single handler with no Tunnel partner.
            BackPushed += OnBackPushed;
            MainMenuButtonsInstance.OptionsButtonClickNoSlide += OnOptionsButtonClick;
            MainMenuButtonsInstance.OptionsButtonClickNoSlide += OnOptionsButtonClickTunnel;
            MainMenuButtonsInstance.CreditsButtonClickNoSlide += OnCreditsButtonClick;
            MainMenuButtonsInstance.CreditsButtonClickNoSlide += OnCreditsButtonClickTunnel;
            ProfileButtonInstance.XButtonClickNoSlide += OnProfileButtonInstanceXButtonClickNoSlide;
            ProfileButtonInstance.XButtonClickNoSlide += OnProfileButtonInstanceXButtonClickNoSlideTunnel;
            ProfileButtonInstance2.XButtonClickNoSlide += OnProfileButtonInstance2XButtonClickNoSlide;
            ProfileButtonInstance2.XButtonClickNoSlide += OnProfileButtonInstance2XButtonClickNoSlideTunnel;
            ProfileButtonInstance3.XButtonClickNoSlide += OnProfileButtonInstance3XButtonClickNoSlide;
            ProfileButtonInstance3.XButtonClickNoSlide += OnProfileButtonInstance3XButtonClickNoSlideTunnel;
            AfterCurrentStateSet += OnAfterCurrentStateSet;
            BackButtonInstance.ClickNoSlide += OnBackButtonClick;
            BackButtonInstance.ClickNoSlide += OnBackButtonClickTunnel;
            OptionsEntityInstance.OkClick += OnOptionsOkClick;
            OptionsEntityInstance.OkClick += OnOptionsOkClickTunnel;
            ContactUsButtonInstance.ClickNoSlide += OnContactUsButtonInstanceClickNoSlide;
            ContactUsButtonInstance.ClickNoSlide += OnContactUsButtonInstanceClickNoSlideTunnel;
            DemoPopUpOkCancelWindowInstance.OkButtonInstanceClick += OnDemoPopUpOkClick;
            DemoPopUpOkCancelWindowInstance.OkButtonInstanceClick += OnDemoPopUpOkClickTunnel;
            ErrorMessagePopup.OkButtonInstanceClick += OnErrorMessagePopupOkButtonInstanceClick;
            ErrorMessagePopup.OkButtonInstanceClick += OnErrorMessagePopupOkButtonInstanceClickTunnel;
            BoatInstance.Click += OnBoatInstanceClick;
            BoatInstance.Click += OnBoatInstanceClickTunnel;
            DownloadContentButton.Click += OnDownloadContentButtonClick;
            DownloadContentButton.Click += OnDownloadContentButtonClickTunnel;

            // Attach pattern used for most objects: copy the current absolute position into the
            // relative fields, push RelativeZ 40 units further negative, then attach to the camera
            // without recomputing relative values. The object then moves with the camera and keeps
            // its on-screen place. Objects that already have a parent are left where they are.
            if (MainMenuButtonsInstance.Parent == null)
            {
                // The copy has to come before the attach. Because AttachTo is called with false,
                // the relative values set here are kept as they are and not derived from the
                // current offset to the camera.
                MainMenuButtonsInstance.CopyAbsoluteToRelative();
                MainMenuButtonsInstance.RelativeZ += -40f;
                MainMenuButtonsInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            // After the attach above, Parent is set, so in practice the relative branch runs and X
            // 200 becomes an offset from the camera. The absolute branch only matters if the
            // attach is skipped.
            if (MainMenuButtonsInstance.Parent == null)
            {
                MainMenuButtonsInstance.X = 200f;
            }
            else
            {
                MainMenuButtonsInstance.RelativeX = 200f;
            }
            if (MainMenuButtonsInstance.Parent == null)
            {
                MainMenuButtonsInstance.Y = 40f;
            }
            else
            {
                MainMenuButtonsInstance.RelativeY = 40f;
            }
            // The main menu buttons start hidden; showing them is left to the event handlers or
            // state code.
            MainMenuButtonsInstance.Visible = false;

            // Each profile button is added to ProfileButtonList before it is positioned.
            // RemoveFromManagers relies on this list to destroy all three buttons.
            ProfileButtonList.Add(ProfileButtonInstance);
            if (ProfileButtonInstance.Parent == null)
            {
                ProfileButtonInstance.CopyAbsoluteToRelative();
                ProfileButtonInstance.RelativeZ += -40f;
                ProfileButtonInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            // The three profile buttons share X 200 and are stacked at Y 165, 40 and -85, which is
            // 125 units apart. Moving one button means adjusting the others to keep that spacing.
            if (ProfileButtonInstance.Parent == null)
            {
                ProfileButtonInstance.Y = 165f;
            }
            else
            {
                ProfileButtonInstance.RelativeY = 165f;
            }
            // The label is looked up through LocalizationManager.Translate, so the text shown
            // depends on the active localization database, not on this literal.
            ProfileButtonInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Profile 1");
            if (ProfileButtonInstance.Parent == null)
            {
                ProfileButtonInstance.X = 200f;
            }
            else
            {
                ProfileButtonInstance.RelativeX = 200f;
            }

            ProfileButtonList.Add(ProfileButtonInstance2);
            if (ProfileButtonInstance2.Parent == null)
            {
                ProfileButtonInstance2.CopyAbsoluteToRelative();
                ProfileButtonInstance2.RelativeZ += -40f;
                ProfileButtonInstance2.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (ProfileButtonInstance2.Parent == null)
            {
                ProfileButtonInstance2.Y = 40f;
            }
            else
            {
                ProfileButtonInstance2.RelativeY = 40f;
            }
            ProfileButtonInstance2.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Profile 2");
            if (ProfileButtonInstance2.Parent == null)
            {
                ProfileButtonInstance2.X = 200f;
            }
            else
            {
                ProfileButtonInstance2.RelativeX = 200f;
            }

            ProfileButtonList.Add(ProfileButtonInstance3);
            if (ProfileButtonInstance3.Parent == null)
            {
                ProfileButtonInstance3.CopyAbsoluteToRelative();
                ProfileButtonInstance3.RelativeZ += -40f;
                ProfileButtonInstance3.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (ProfileButtonInstance3.Parent == null)
            {
                ProfileButtonInstance3.Y = -85f;
            }
            else
            {
                ProfileButtonInstance3.RelativeY = -85f;
            }
            ProfileButtonInstance3.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Profile 3");
            if (ProfileButtonInstance3.Parent == null)
            {
                ProfileButtonInstance3.X = 200f;
            }
            else
            {
                ProfileButtonInstance3.RelativeX = 200f;
            }

            // Scenery objects such as the boat, water, sun, mountain and logo go through the same
            // camera attach, so they stay fixed on screen along with the UI.
            if (BoatInstance.Parent == null)
            {
                BoatInstance.CopyAbsoluteToRelative();
                BoatInstance.RelativeZ += -40f;
                BoatInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (BoatInstance.Parent == null)
            {
                BoatInstance.X = -50f;
            }
            else
            {
                BoatInstance.RelativeX = -50f;
            }
            if (BoatInstance.Parent == null)
            {
                BoatInstance.Y = -160f;
            }
            else
            {
                BoatInstance.RelativeY = -160f;
            }
            // The two Z values describe the same depth. An absolute Z of 0.1 becomes a
            // camera-relative Z of 0.1 - 40 = -39.9, matching the -40 offset the attach step
            // applies. This assignment overwrites the RelativeZ set by the attach code.
            if (BoatInstance.Parent == null)
            {
                BoatInstance.Z = 0.1f;
            }
            else
            {
                BoatInstance.RelativeZ = -39.9f;
            }

            // The four water pieces all sit at Y -175, at X -350, -95, 161 and 417, roughly 256
            // apart, forming one strip across the bottom. They are set up in the order 1, 3, 4, 2,
            // not by X.
            if (WaterInstance.Parent == null)
            {
                WaterInstance.CopyAbsoluteToRelative();
                WaterInstance.RelativeZ += -40f;
                WaterInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (WaterInstance.Parent == null)
            {
                WaterInstance.X = -95f;
            }
            else
            {
                WaterInstance.RelativeX = -95f;
            }
            if (WaterInstance.Parent == null)
            {
                WaterInstance.Y = -175f;
            }
            else
            {
                WaterInstance.RelativeY = -175f;
            }

            if (WaterInstance3.Parent == null)
            {
                WaterInstance3.CopyAbsoluteToRelative();
                WaterInstance3.RelativeZ += -40f;
                WaterInstance3.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (WaterInstance3.Parent == null)
            {
                WaterInstance3.X = -350f;
            }
            else
            {
                WaterInstance3.RelativeX = -350f;
            }
            if (WaterInstance3.Parent == null)
            {
                WaterInstance3.Y = -175f;
            }
            else
            {
                WaterInstance3.RelativeY = -175f;
            }

            if (WaterInstance4.Parent == null)
            {
                WaterInstance4.CopyAbsoluteToRelative();
                WaterInstance4.RelativeZ += -40f;
                WaterInstance4.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (WaterInstance4.Parent == null)
            {
                WaterInstance4.X = 417f;
            }
            else
            {
                WaterInstance4.RelativeX = 417f;
            }
            if (WaterInstance4.Parent == null)
            {
                WaterInstance4.Y = -175f;
            }
            else
            {
                WaterInstance4.RelativeY = -175f;
            }

            if (WaterInstance2.Parent == null)
            {
                WaterInstance2.CopyAbsoluteToRelative();
                WaterInstance2.RelativeZ += -40f;
                WaterInstance2.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (WaterInstance2.Parent == null)
            {
                WaterInstance2.X = 161f;
            }
            else
            {
                WaterInstance2.RelativeX = 161f;
            }
            if (WaterInstance2.Parent == null)
            {
                WaterInstance2.Y = -175f;
            }
            else
            {
                WaterInstance2.RelativeY = -175f;
            }

            if (SunInstance.Parent == null)
            {
                SunInstance.CopyAbsoluteToRelative();
                SunInstance.RelativeZ += -40f;
                SunInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (SunInstance.Parent == null)
            {
                SunInstance.X = 160f;
            }
            else
            {
                SunInstance.RelativeX = 160f;
            }
            if (SunInstance.Parent == null)
            {
                SunInstance.Y = 100f;
            }
            else
            {
                SunInstance.RelativeY = 100f;
            }
            // The same depth conversion as the boat: absolute Z 0 corresponds to relative Z 0 - 40
            // = -40.
            if (SunInstance.Parent == null)
            {
                SunInstance.Z = 0f;
            }
            else
            {
                SunInstance.RelativeZ = -40f;
            }

            // The delete-confirmation window is not attached to the camera here, so its Y of 45
            // applies to whatever parent it already has, or is absolute if it has none. It starts
            // hidden with its message already translated.
            OkCancelWindowInstance.Visible = false;
            OkCancelWindowInstance.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_DeleteProfileConfirm");
            if (OkCancelWindowInstance.Parent == null)
            {
                OkCancelWindowInstance.Y = 45f;
            }
            else
            {
                OkCancelWindowInstance.RelativeY = 45f;
            }

            // The cloud skips the camera attach, so the branch depends only on a parent assigned
            // elsewhere. Both branches set the same values, so the outcome does not depend on
            // which one runs.
            if (CloudInstance.Parent == null)
            {
                CloudInstance.X = 0f;
            }
            else
            {
                CloudInstance.RelativeX = 0f;
            }
            if (CloudInstance.Parent == null)
            {
                CloudInstance.Y = 100f;
            }
            else
            {
                CloudInstance.RelativeY = 100f;
            }
            if (CloudInstance.Parent == null)
            {
                CloudInstance.Z = -0.05f;
            }
            else
            {
                CloudInstance.RelativeZ = -0.05f;
            }
            // CloudMovementSpeed is stored on the cloud entity. How it is applied each frame lives
            // in that entity's own code.
            CloudInstance.CloudMovementSpeed = 0.01f;

            if (MountainInstance.Parent == null)
            {
                MountainInstance.CopyAbsoluteToRelative();
                MountainInstance.RelativeZ += -40f;
                MountainInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (MountainInstance.Parent == null)
            {
                MountainInstance.X = -300f;
            }
            else
            {
                MountainInstance.RelativeX = -300f;
            }
            if (MountainInstance.Parent == null)
            {
                MountainInstance.Y = -68f;
            }
            else
            {
                MountainInstance.RelativeY = -68f;
            }

            // The options panel takes the same X 200 column as the menu and profile buttons, and
            // it starts hidden.
            if (OptionsEntityInstance.Parent == null)
            {
                OptionsEntityInstance.CopyAbsoluteToRelative();
                OptionsEntityInstance.RelativeZ += -40f;
                OptionsEntityInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            OptionsEntityInstance.Visible = false;
            if (OptionsEntityInstance.Parent == null)
            {
                OptionsEntityInstance.X = 200f;
            }
            else
            {
                OptionsEntityInstance.RelativeX = 200f;
            }
            if (OptionsEntityInstance.Parent == null)
            {
                OptionsEntityInstance.Y = 50f;
            }
            else
            {
                OptionsEntityInstance.RelativeY = 50f;
            }
            // The options panel's OK button is hidden, even though OnOptionsOkClick is subscribed
            // above. Clicks can only reach that handler once other code makes the button visible.
            OptionsEntityInstance.OkButtonVisible = false;

            if (CreditsEntityInstance.Parent == null)
            {
                CreditsEntityInstance.CopyAbsoluteToRelative();
                CreditsEntityInstance.RelativeZ += -40f;
                CreditsEntityInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            CreditsEntityInstance.Visible = false;
            if (CreditsEntityInstance.Parent == null)
            {
                CreditsEntityInstance.X = 220f;
            }
            else
            {
                CreditsEntityInstance.RelativeX = 220f;
            }

            // The animated logo is a plain sprite, not an entity, so it is configured directly
            // through sprite properties.
            if (LogoSprite.Parent == null)
            {
                LogoSprite.CopyAbsoluteToRelative();
                LogoSprite.RelativeZ += -40f;
                LogoSprite.AttachTo(FlatRedBall.Camera.Main, false);
            }
            // The chains are assigned before CurrentChainName is set, because a chain name is
            // looked up in the sprite's current AnimationChains. "Idle" must exist in
            // AnimatedLogo.
            LogoSprite.AnimationChains = AnimatedLogo;
            if (LogoSprite.Parent == null)
            {
                LogoSprite.X = -194f;
            }
            else
            {
                LogoSprite.RelativeX = -194f;
            }
            if (LogoSprite.Parent == null)
            {
                LogoSprite.Y = 45f;
            }
            else
            {
                LogoSprite.RelativeY = 45f;
            }
            LogoSprite.PixelSize = 1f;
            // The logo starts on its "Idle" chain. With UseAnimationRelativePosition false,
            // per-frame offsets stored in the chain do not shift the sprite away from X -194, Y
            // 45.
            LogoSprite.CurrentChainName = "Idle";
            LogoSprite.UseAnimationRelativePosition = false;

            // The back button is attached but no X or Y is set here. It therefore keeps the
            // absolute position it had before the attach, now held as a camera-relative offset.
            if (BackButtonInstance.Parent == null)
            {
                BackButtonInstance.CopyAbsoluteToRelative();
                BackButtonInstance.RelativeZ += -40f;
                BackButtonInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }

            // The contact-us button is attached to the camera and then hidden, so it keeps its
            // place for when it is shown later.
            if (ContactUsButtonInstance.Parent == null)
            {
                ContactUsButtonInstance.CopyAbsoluteToRelative();
                ContactUsButtonInstance.RelativeZ += -40f;
                ContactUsButtonInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            ContactUsButtonInstance.Visible = false;
            if (ContactUsButtonInstance.Parent == null)
            {
                ContactUsButtonInstance.X = -282f;
            }
            else
            {
                ContactUsButtonInstance.RelativeX = -282f;
            }
            if (ContactUsButtonInstance.Parent == null)
            {
                ContactUsButtonInstance.Y = 110f;
            }
            else
            {
                ContactUsButtonInstance.RelativeY = 110f;
            }

            // The four foreground foliage sprites all crop regions from the shared masterUI
            // texture, use a TextureScale of 2, and are not attached to the camera. Their
            // positions are absolute unless a parent was assigned earlier.
            ForegroundFoliage01.Texture = masterUI;
            ForegroundFoliage01.TextureScale = 2f;
            if (ForegroundFoliage01.Parent == null)
            {
                ForegroundFoliage01.X = 338f;
            }
            else
            {
                ForegroundFoliage01.RelativeX = 338f;
            }
            if (ForegroundFoliage01.Parent == null)
            {
                ForegroundFoliage01.Y = 156f;
            }
            else
            {
                ForegroundFoliage01.RelativeY = 156f;
            }
            // The foliage Z values step down from 0.24 to 0.21, one per sprite, giving the four
            // sprites a fixed depth order among themselves. Equal values would leave their overlap
            // order undefined.
            if (ForegroundFoliage01.Parent == null)
            {
                ForegroundFoliage01.Z = 0.24f;
            }
            else
            {
                ForegroundFoliage01.RelativeZ = 0.24f;
            }
            // Selects a region of masterUI 286 pixels wide (2047 - 1761) and 84 pixels tall (1892
            // - 1808). All four bounds must describe the same rectangle, with left below right and
            // top below bottom.
            ForegroundFoliage01.BottomTexturePixel = 1892f;
            ForegroundFoliage01.LeftTexturePixel = 1761f;
            ForegroundFoliage01.TopTexturePixel = 1808f;
            ForegroundFoliage01.RightTexturePixel = 2047f;

            ForegroundFoliage02.Texture = masterUI;
            ForegroundFoliage02.TextureScale = 2f;
            if (ForegroundFoliage02.Parent == null)
            {
                ForegroundFoliage02.X = 397f;
            }
            else
            {
                ForegroundFoliage02.RelativeX = 397f;
            }
            if (ForegroundFoliage02.Parent == null)
            {
                ForegroundFoliage02.Y = -21f;
            }
            else
            {
                ForegroundFoliage02.RelativeY = -21f;
            }
            if (ForegroundFoliage02.Parent == null)
            {
                ForegroundFoliage02.Z = 0.23f;
            }
            else
            {
                ForegroundFoliage02.RelativeZ = 0.23f;
            }
            // This region is 49 pixels wide (1757 - 1708) and 95 pixels tall (1903 - 1808).
            ForegroundFoliage02.BottomTexturePixel = 1903f;
            ForegroundFoliage02.LeftTexturePixel = 1708f;
            ForegroundFoliage02.TopTexturePixel = 1808f;
            ForegroundFoliage02.RightTexturePixel = 1757f;

            ForegroundFoliage03.Texture = masterUI;
            ForegroundFoliage03.TextureScale = 2f;
            if (ForegroundFoliage03.Parent == null)
            {
                ForegroundFoliage03.X = 324f;
            }
            else
            {
                ForegroundFoliage03.RelativeX = 324f;
            }
            if (ForegroundFoliage03.Parent == null)
            {
                ForegroundFoliage03.Y = -172f;
            }
            else
            {
                ForegroundFoliage03.RelativeY = -172f;
            }
            if (ForegroundFoliage03.Parent == null)
            {
                ForegroundFoliage03.Z = 0.22f;
            }
            else
            {
                ForegroundFoliage03.RelativeZ = 0.22f;
            }
            // This region is 250 pixels wide (2047 - 1797) and 69 pixels tall (1963 - 1894).
            ForegroundFoliage03.BottomTexturePixel = 1963f;
            ForegroundFoliage03.LeftTexturePixel = 1797f;
            ForegroundFoliage03.TopTexturePixel = 1894f;
            ForegroundFoliage03.RightTexturePixel = 2047f;

            ForegroundFoliage04.Texture = masterUI;
            ForegroundFoliage04.TextureScale = 2f;
            if (ForegroundFoliage04.Parent == null)
            {
                ForegroundFoliage04.X = -353f;
            }
            else
            {
                ForegroundFoliage04.RelativeX = -353f;
            }
            if (ForegroundFoliage04.Parent == null)
            {
                ForegroundFoliage04.Y = -181f;
            }
            else
            {
                ForegroundFoliage04.RelativeY = -181f;
            }
            if (ForegroundFoliage04.Parent == null)
            {
                ForegroundFoliage04.Z = 0.21f;
            }
            else
            {
                ForegroundFoliage04.RelativeZ = 0.21f;
            }
            // This region is 48 pixels wide (2047 - 1999) and 60 pixels tall (2046 - 1986).
            ForegroundFoliage04.BottomTexturePixel = 2046f;
            ForegroundFoliage04.LeftTexturePixel = 1999f;
            ForegroundFoliage04.TopTexturePixel = 1986f;
            ForegroundFoliage04.RightTexturePixel = 2047f;

            // The dimming sprite is 20000 by 2000 units, large enough to cover the view wherever
            // it sits. It starts with Alpha 0, so it is invisible until something raises the
            // alpha. ColorOperation.Color makes it draw a flat color from its color values rather
            // than from a texture.
            DimmingSprite.Height = 2000f;
            DimmingSprite.Width = 20000f;
            DimmingSprite.Alpha = 0f;
            DimmingSprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Color;

            if (InternetLinkTextInstance.Parent == null)
            {
                InternetLinkTextInstance.CopyAbsoluteToRelative();
                InternetLinkTextInstance.RelativeZ += -40f;
                InternetLinkTextInstance.AttachTo(FlatRedBall.Camera.Main, false);
            }
            if (InternetLinkTextInstance.Parent == null)
            {
                InternetLinkTextInstance.X = -350f;
            }
            else
            {
                InternetLinkTextInstance.RelativeX = -350f;
            }
            if (InternetLinkTextInstance.Parent == null)
            {
                InternetLinkTextInstance.Y = -200f;
            }
            else
            {
                InternetLinkTextInstance.RelativeY = -200f;
            }
            // The same absolute-to-relative depth rule as the boat: Z 10 corresponds to 10 - 40 =
            // -30 relative to the camera.
            if (InternetLinkTextInstance.Parent == null)
            {
                InternetLinkTextInstance.Z = 10f;
            }
            else
            {
                InternetLinkTextInstance.RelativeZ = -30f;
            }
            InternetLinkTextInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_VisitBaronWebsite");

            DemoPopUpOkCancelWindowInstance.Visible = false;
            DemoPopUpOkCancelWindowInstance.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_DemoPopUp");
            if (DemoPopUpOkCancelWindowInstance.Parent == null)
            {
                DemoPopUpOkCancelWindowInstance.Y = 45f;
            }
            else
            {
                DemoPopUpOkCancelWindowInstance.RelativeY = 45f;
            }
            // The state is assigned after the message and position are set. Any of those
            // properties that the ConfirmOnly state also sets will end up with the state's value.
            DemoPopUpOkCancelWindowInstance.CurrentState = NewBaron.Entities.GeneralGui.OkCancelWindow.VariableState.ConfirmOnly;

            ErrorMessagePopup.Visible = false;
            ErrorMessagePopup.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_ProfileErrorMessage");
            // The error popup hides its cancel button and moves the remaining OK button to X 0
            // within the popup. Its OK text is translated separately from the message.
            ErrorMessagePopup.CancelButtonInstanceVisible = false;
            ErrorMessagePopup.OkButtonInstanceX = 0f;
            ErrorMessagePopup.OkButtonInstanceDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Ok");

            // The re-download button is not attached to the camera. It sits in the right-hand X
            // 200 column at Y -150 and starts hidden.
            DownloadContentButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_ReDownloadContent");
            if (DownloadContentButton.Parent == null)
            {
                DownloadContentButton.X = 200f;
            }
            else
            {
                DownloadContentButton.RelativeX = 200f;
            }
            if (DownloadContentButton.Parent == null)
            {
                DownloadContentButton.Y = -150f;
            }
            else
            {
                DownloadContentButton.RelativeY = -150f;
            }
            DownloadContentButton.Visible = false;

            // Restores the flag saved at the start, so code running after setup sees the caller's
            // original setting.
            FlatRedBall.Math.Geometry.ShapeManager.SuppressAddingOnVisibilityTrue = oldShapeManagerSuppressAdd;
        }

        /// <summary>
        /// Resets the sprite manager's camera before assigning custom variables with false.
        /// AssignCustomVariables therefore runs against a camera that has already been reset.
        /// </summary>
        public virtual void AddToManagersBottomUp()
        {
            CameraSetup.ResetCamera(FlatRedBall.SpriteManager.Camera);
            AssignCustomVariables(false);
        }

        /// <summary>
        /// Takes every object this screen set up out of the engine managers. Entities are called
        /// without null checks and so must still exist, while the layers and plain sprites are
        /// checked for null first.
        /// </summary>
        public virtual void RemoveFromManagers()
        {
            MainMenuButtonsInstance.RemoveFromManagers();
            // Each layer is removed from SpriteManager only if it was created. A null layer is
            // skipped, not treated as an error.
            if (UILayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(UILayer);
            }
            if (OkCancelLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(OkCancelLayer);
            }
            // The profile buttons are destroyed, not just removed from the managers. Walking from
            // the last index down to 0 stays correct even if Destroy removes the button from
            // ProfileButtonList as it goes.
            for (int i = ProfileButtonList.Count - 1; i > -1; i--)
            {
                ProfileButtonList[i].Destroy();
            }
            BoatInstance.RemoveFromManagers();
            WaterInstance.RemoveFromManagers();
            WaterInstance3.RemoveFromManagers();
            WaterInstance4.RemoveFromManagers();
            WaterInstance2.RemoveFromManagers();
            SunInstance.RemoveFromManagers();
            OkCancelWindowInstance.RemoveFromManagers();
            CloudInstance.RemoveFromManagers();
            MountainInstance.RemoveFromManagers();
            OptionsEntityInstance.RemoveFromManagers();
            CreditsEntityInstance.RemoveFromManagers();
            // RemoveSpriteOneWay takes the sprite out of SpriteManager without detaching it from
            // other lists that still hold a reference to it. The null check lets teardown run even
            // if a sprite was never created.
            if (LogoSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(LogoSprite);
            }
            BackButtonInstance.RemoveFromManagers();
            ContactUsButtonInstance.RemoveFromManagers();
            if (ForegroundFoliage01 != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(ForegroundFoliage01);
            }
            if (ForegroundFoliage02 != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(ForegroundFoliage02);
            }
            if (ForegroundFoliage03 != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(ForegroundFoliage03);
            }
            if (ForegroundFoliage04 != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(ForegroundFoliage04);
            }
            if (DimmingSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSpriteOneWay(DimmingSprite);
            }
            // The link text and the two popups are entities, so they remove themselves from the
            // managers through their own RemoveFromManagers methods.
            InternetLinkTextInstance.RemoveFromManagers();
            DemoPopUpOkCancelWindowInstance.RemoveFromManagers();
            ErrorMessagePopup.RemoveFromManagers();
            DownloadContentButton.RemoveFromManagers();
        }
    }
}
