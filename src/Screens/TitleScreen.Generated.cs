/*
 * Builds the title screen's starting layout, switches its objects to manual updating, and loads
 * the static content the screen needs. AssignCustomVariables can first have each contained entity
 * reapply its own defaults. It then places every entity and sprite, writing world coordinates for
 * an object with no Parent and offsets for an attached one. Last it resets screen-level values
 * such as visibility flags, scroll timing and the X positions kept for the scenery.
 * LoadStaticContent has to run before AssignCustomVariables, because AssignCustomVariables hands
 * AnimatedLogo and masterUI to sprites.
 */
#region Using Statements
using System;
using FlatRedBall;
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using NewBaron.Entities.Title;
using NewBaron.Entities.Environments;
using FlatRedBall.Localization;
using FlatRedBall.Graphics;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.ManagedSpriteGroups;
#endregion

namespace NewBaron.Screens
{
    public partial class TitleScreen : FlatRedBall.Screens.Screen
    {
        /// <summary>
        /// Sets every object on the screen to its starting values. When callOnContainedElements is
        /// true, each child entity first runs its own AssignCustomVariables. Those calls come
        /// before the screen's assignments below, so wherever both set the same property, the
        /// screen's value wins. With false, only the values written here are changed, and each
        /// child keeps whatever internal state it already had.
        /// </summary>
        public virtual void AssignCustomVariables(bool callOnContainedElements)
        {
            if (callOnContainedElements)
            {
                // The profile buttons are reached one by one through their named fields here.
                // ConvertToManuallyUpdated reaches them through ProfileButtonList instead.
                this.MainMenuButtonsInstance.AssignCustomVariables(true);
                this.ProfileButtonInstance.AssignCustomVariables(true);
                this.ProfileButtonInstance2.AssignCustomVariables(true);
                this.ProfileButtonInstance3.AssignCustomVariables(true);
                this.BoatInstance.AssignCustomVariables(true);
                this.WaterInstance.AssignCustomVariables(true);
                this.WaterInstance3.AssignCustomVariables(true);
                this.WaterInstance4.AssignCustomVariables(true);
                this.WaterInstance2.AssignCustomVariables(true);
                this.SunInstance.AssignCustomVariables(true);
                this.OkCancelWindowInstance.AssignCustomVariables(true);
                this.CloudInstance.AssignCustomVariables(true);
                this.MountainInstance.AssignCustomVariables(true);
                this.OptionsEntityInstance.AssignCustomVariables(true);
                this.CreditsEntityInstance.AssignCustomVariables(true);
                this.BackButtonInstance.AssignCustomVariables(true);
                this.ContactUsButtonInstance.AssignCustomVariables(true);
                this.InternetLinkTextInstance.AssignCustomVariables(true);
                this.DemoPopUpOkCancelWindowInstance.AssignCustomVariables(true);
                this.ErrorMessagePopup.AssignCustomVariables(true);
                this.DownloadContentButton.AssignCustomVariables(true);
            }
            // Each Parent check follows one rule. An object with no parent takes X or Y as its
            // world position. An attached object takes RelativeX or RelativeY as an offset from
            // its parent, because the attachment update recomputes X and Y from that offset on
            // every frame.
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
            // The main menu buttons start hidden. The screen-level MainMenuButtonsInstanceVisible
            // flag near the end of this method is also set to false.
            this.MainMenuButtonsInstance.Visible = false;
            // The three profile buttons share X 200 and are stacked at Y 165, 40 and -85. That is
            // an even 125-unit gap: 165 - 40 = 125 and 40 - (-85) = 125.
            if (ProfileButtonInstance.Parent == null)
            {
                ProfileButtonInstance.Y = 165f;
            }
            else
            {
                ProfileButtonInstance.RelativeY = 165f;
            }
            // The button text comes from the localization table using "Profile 1" as the lookup
            // key.
            this.ProfileButtonInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Profile 1");
            if (ProfileButtonInstance.Parent == null)
            {
                ProfileButtonInstance.X = 200f;
            }
            else
            {
                ProfileButtonInstance.RelativeX = 200f;
            }
            if (ProfileButtonInstance2.Parent == null)
            {
                ProfileButtonInstance2.Y = 40f;
            }
            else
            {
                ProfileButtonInstance2.RelativeY = 40f;
            }
            this.ProfileButtonInstance2.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Profile 2");
            if (ProfileButtonInstance2.Parent == null)
            {
                ProfileButtonInstance2.X = 200f;
            }
            else
            {
                ProfileButtonInstance2.RelativeX = 200f;
            }
            if (ProfileButtonInstance3.Parent == null)
            {
                ProfileButtonInstance3.Y = -85f;
            }
            else
            {
                ProfileButtonInstance3.RelativeY = -85f;
            }
            this.ProfileButtonInstance3.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("Profile 3");
            if (ProfileButtonInstance3.Parent == null)
            {
                ProfileButtonInstance3.X = 200f;
            }
            else
            {
                ProfileButtonInstance3.RelativeX = 200f;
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
            // The attached Z is the world Z minus 40 (0.1 - 40 = -39.9). The sun (0 and -40) and
            // the internet link text (10 and -30) follow the same offset. So the two branches give
            // the same world depth only when the parent sits at Z 40 with no rotation.
            if (BoatInstance.Parent == null)
            {
                BoatInstance.Z = 0.1f;
            }
            else
            {
                BoatInstance.RelativeZ = -39.9f;
            }
            // This overwrites the -50 written just above. The boat's starting X is therefore
            // whatever BoatInstanceXReset holds when this line runs, and the literal is only an
            // intermediate value. The water strips and the mountain below follow the same pattern.
            if (BoatInstance.Parent == null)
            {
                BoatInstance.X = BoatInstanceXReset;
            }
            else
            {
                BoatInstance.RelativeX = BoatInstanceXReset;
            }
            // Four water strips share Y -175 and are spaced by about 256 units. In left-to-right
            // order they sit at -350, -95, 161 and 417, giving gaps of 255, 256 and 256. Only
            // WaterInstance2 uses the SpecularOn state; the other three are set to SpecularOff.
            this.WaterInstance.CurrentState = NewBaron.Entities.Environments.Water.VariableState.SpecularOff;
            // Like the boat, this starting X is replaced a few lines later by WaterInstanceXReset.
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
            if (WaterInstance.Parent == null)
            {
                WaterInstance.X = WaterInstanceXReset;
            }
            else
            {
                WaterInstance.RelativeX = WaterInstanceXReset;
            }
            this.WaterInstance3.CurrentState = NewBaron.Entities.Environments.Water.VariableState.SpecularOff;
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
            if (WaterInstance3.Parent == null)
            {
                WaterInstance3.X = WaterInstance3XReset;
            }
            else
            {
                WaterInstance3.RelativeX = WaterInstance3XReset;
            }
            this.WaterInstance4.CurrentState = NewBaron.Entities.Environments.Water.VariableState.SpecularOff;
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
            if (WaterInstance4.Parent == null)
            {
                WaterInstance4.X = WaterInstance4XReset;
            }
            else
            {
                WaterInstance4.RelativeX = WaterInstance4XReset;
            }
            this.WaterInstance2.CurrentState = NewBaron.Entities.Environments.Water.VariableState.SpecularOn;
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
            if (WaterInstance2.Parent == null)
            {
                WaterInstance2.X = WaterInstance2XReset;
            }
            else
            {
                WaterInstance2.RelativeX = WaterInstance2XReset;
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
            if (SunInstance.Parent == null)
            {
                SunInstance.Z = 0f;
            }
            else
            {
                SunInstance.RelativeZ = -40f;
            }
            // This confirmation window starts hidden. Its message text is looked up from the
            // localization table with the delete-profile confirmation key.
            this.OkCancelWindowInstance.Visible = false;
            this.OkCancelWindowInstance.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_DeleteProfileConfirm");
            if (OkCancelWindowInstance.Parent == null)
            {
                OkCancelWindowInstance.Y = 45f;
            }
            else
            {
                OkCancelWindowInstance.RelativeY = 45f;
            }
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
                // The cloud sits at Z -0.05. That places it behind the sun (Z 0), the boat (Z 0.1)
                // and the foliage sprites (0.21 to 0.24) when each is unattached.
                CloudInstance.Z = -0.05f;
            }
            else
            {
                CloudInstance.RelativeZ = -0.05f;
            }
            // This speed value is passed to the cloud entity.
            this.CloudInstance.CloudMovementSpeed = 0.01f;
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
            if (MountainInstance.Parent == null)
            {
                MountainInstance.X = MountainInstanceXReset;
            }
            else
            {
                MountainInstance.RelativeX = MountainInstanceXReset;
            }
            // The options and credits panels both start hidden. The options panel's own OK button
            // is turned off as well.
            this.OptionsEntityInstance.Visible = false;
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
            this.OptionsEntityInstance.OkButtonVisible = false;
            this.CreditsEntityInstance.Visible = false;
            if (CreditsEntityInstance.Parent == null)
            {
                CreditsEntityInstance.X = 220f;
            }
            else
            {
                CreditsEntityInstance.RelativeX = 220f;
            }
            // AnimatedLogo is a static field that LoadStaticContent fills. If that method has not
            // run, this assigns null.
            this.LogoSprite.AnimationChains = AnimatedLogo;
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
            this.LogoSprite.PixelSize = 1f;
            // "Idle" has to match a chain name inside the loaded animatedlogo.achx.
            this.LogoSprite.CurrentChainName = "Idle";
            // With this off, per-frame offsets stored in the animation do not move the sprite, so
            // the X and Y set above stay in force while it animates.
            this.LogoSprite.UseAnimationRelativePosition = false;
            // The contact button starts hidden. ContactUsButtonInstanceVisible is also set to
            // false near the end of this method.
            this.ContactUsButtonInstance.Visible = false;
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
            // Each foliage sprite draws one rectangle cut from the shared masterUI texture, chosen
            // by the four TexturePixel values below. For this sprite, Left 1761 to Right 2047 is
            // 286 pixels and Top 1808 to Bottom 1892 is 84 pixels. At TextureScale 2 each source
            // pixel spans two units, so it shows as 572 by 168.
            this.ForegroundFoliage01.Texture = masterUI;
            this.ForegroundFoliage01.TextureScale = 2f;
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
            // The four foliage sprites sit at Z 0.24, 0.23, 0.22 and 0.21. Giving each a distinct
            // depth keeps their relative order fixed where they overlap.
            if (ForegroundFoliage01.Parent == null)
            {
                ForegroundFoliage01.Z = 0.24f;
            }
            else
            {
                ForegroundFoliage01.RelativeZ = 0.24f;
            }
            this.ForegroundFoliage01.BottomTexturePixel = 1892f;
            this.ForegroundFoliage01.LeftTexturePixel = 1761f;
            this.ForegroundFoliage01.TopTexturePixel = 1808f;
            this.ForegroundFoliage01.RightTexturePixel = 2047f;
            // The region here is Left 1708 to Right 1757 and Top 1808 to Bottom 1903, which is 49
            // by 95 pixels. At TextureScale 2 that shows as 98 by 190.
            this.ForegroundFoliage02.Texture = masterUI;
            this.ForegroundFoliage02.TextureScale = 2f;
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
            this.ForegroundFoliage02.BottomTexturePixel = 1903f;
            this.ForegroundFoliage02.LeftTexturePixel = 1708f;
            this.ForegroundFoliage02.TopTexturePixel = 1808f;
            this.ForegroundFoliage02.RightTexturePixel = 1757f;
            // The region here is 1797 to 2047 across and 1894 to 1963 down, which is 250 by 69
            // pixels.
            this.ForegroundFoliage03.Texture = masterUI;
            this.ForegroundFoliage03.TextureScale = 2f;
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
            this.ForegroundFoliage03.BottomTexturePixel = 1963f;
            this.ForegroundFoliage03.LeftTexturePixel = 1797f;
            this.ForegroundFoliage03.TopTexturePixel = 1894f;
            this.ForegroundFoliage03.RightTexturePixel = 2047f;
            // The region here is 1999 to 2047 across and 1986 to 2046 down, which is 48 by 60
            // pixels.
            this.ForegroundFoliage04.Texture = masterUI;
            this.ForegroundFoliage04.TextureScale = 2f;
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
            this.ForegroundFoliage04.BottomTexturePixel = 2046f;
            this.ForegroundFoliage04.LeftTexturePixel = 1999f;
            this.ForegroundFoliage04.TopTexturePixel = 1986f;
            this.ForegroundFoliage04.RightTexturePixel = 2047f;
            // The size is far larger than the layout coordinates used elsewhere on this screen, so
            // the sprite can cover the whole view. ColorOperation.Color draws its solid color
            // rather than a texture. Alpha 0 makes it start fully transparent, so it has no
            // visible effect until its alpha is raised. DimmingSpriteAlpha near the end of this
            // method is set to 0 as well.
            this.DimmingSprite.Height = 2000f;
            this.DimmingSprite.Width = 20000f;
            this.DimmingSprite.Alpha = 0f;
            this.DimmingSprite.ColorOperation = FlatRedBall.Graphics.ColorOperation.Color;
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
            // When attached, the link text uses RelativeZ -30 rather than its world Z of 10. That
            // is the same 40-unit difference used for the boat and the sun.
            if (InternetLinkTextInstance.Parent == null)
            {
                InternetLinkTextInstance.Z = 10f;
            }
            else
            {
                InternetLinkTextInstance.RelativeZ = -30f;
            }
            this.InternetLinkTextInstance.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_VisitBaronWebsite");
            // The demo pop-up starts hidden. Its ConfirmOnly state is set after its message and
            // position.
            this.DemoPopUpOkCancelWindowInstance.Visible = false;
            this.DemoPopUpOkCancelWindowInstance.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_DemoPopUp");
            if (DemoPopUpOkCancelWindowInstance.Parent == null)
            {
                DemoPopUpOkCancelWindowInstance.Y = 45f;
            }
            else
            {
                DemoPopUpOkCancelWindowInstance.RelativeY = 45f;
            }
            this.DemoPopUpOkCancelWindowInstance.CurrentState = NewBaron.Entities.GeneralGui.OkCancelWindow.VariableState.ConfirmOnly;
            // The error pop-up offers a single OK choice. The cancel button is hidden and the OK
            // button is moved to X 0, the window's horizontal centre.
            this.ErrorMessagePopup.Visible = false;
            this.ErrorMessagePopup.MessageDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_ProfileErrorMessage");
            this.ErrorMessagePopup.CancelButtonInstanceVisible = false;
            this.ErrorMessagePopup.OkButtonInstanceX = 0f;
            this.ErrorMessagePopup.OkButtonInstanceDisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_Ok");
            this.DownloadContentButton.DisplayText = FlatRedBall.Localization.LocalizationManager.Translate("T_ReDownloadContent");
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
            // The re-download button is placed at (200, -150) but starts hidden.
            // DownloadContentButtonVisible is also set to false a few lines below.
            this.DownloadContentButton.Visible = false;
            // These screen-level values are written after all per-object setup, so any object
            // properties their setters change are applied last and override the assignments above.
            this.MainMenuButtonsInstanceVisible = false;
            this.OptionsEntityInstanceVisible = false;
            this.CreditsEntityInstanceVisible = false;
            this.LogoSpriteVisible = true;
            this.BackButtonVisible = false;
            this.ContactUsButtonInstanceVisible = false;
            this.DimmingSpriteAlpha = 0f;
            this.LogoSpriteAlpha = 1f;
            // WelcomeFileDownloaded starts false and ShouldDownloadMessageFromInternet starts
            // true, so both flags are reset each time this method runs.
            this.WelcomeFileDownloaded = false;
            // The delay is 3.5 (units not stated). The speed is negative, at -80.
            ScrollDelayTime = 3.5;
            ScrollSpeed = -80f;
            // These stored X values repeat the literal starting positions given above. For
            // example, ForegroundFoliage04 is -353, MountainInstance is -300 and BoatInstance is
            // -50.
            this.ForegroundFoliage04X = -353f;
            this.ForegroundFoliage03X = 324f;
            this.ForegroundFoliage02X = 397f;
            this.ForegroundFoliage01X = 338f;
            MountainInstanceX = -300f;
            WaterInstance2X = 161f;
            WaterInstance4X = 417f;
            WaterInstance3X = -350f;
            WaterInstanceX = -95f;
            BoatInstanceX = -50f;
            SunInstanceX = 160f;
            // This transition time is 0.75.
            ProfileToMainMenuStateTransitionTime = .75f;
            this.ShouldDownloadMessageFromInternet = true;
            this.DownloadContentButtonVisible = false;
        }
        /// <summary>
        /// Hands the screen's objects over to manual updating. Entities use their own
        /// ConvertToManuallyUpdated method. Plain sprites (the logo, the four foliage sprites and
        /// the dimming sprite) go through SpriteManager instead, since they have no such method of
        /// their own. Profile buttons are converted only through ProfileButtonList, so whichever
        /// buttons that list holds at call time are the ones affected.
        /// </summary>
        public virtual void ConvertToManuallyUpdated()
        {
            // SceneFile is converted first, then each entity and sprite in turn.
            this.SceneFile.ConvertToManuallyUpdated();
            this.MainMenuButtonsInstance.ConvertToManuallyUpdated();
            for (int i = 0; i < this.ProfileButtonList.Count; i++)
            {
                this.ProfileButtonList[i].ConvertToManuallyUpdated();
            }
            this.BoatInstance.ConvertToManuallyUpdated();
            this.WaterInstance.ConvertToManuallyUpdated();
            this.WaterInstance3.ConvertToManuallyUpdated();
            this.WaterInstance4.ConvertToManuallyUpdated();
            this.WaterInstance2.ConvertToManuallyUpdated();
            this.SunInstance.ConvertToManuallyUpdated();
            this.OkCancelWindowInstance.ConvertToManuallyUpdated();
            this.CloudInstance.ConvertToManuallyUpdated();
            this.MountainInstance.ConvertToManuallyUpdated();
            this.OptionsEntityInstance.ConvertToManuallyUpdated();
            this.CreditsEntityInstance.ConvertToManuallyUpdated();
            // LogoSprite is a Sprite rather than an entity, so SpriteManager does the conversion.
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.LogoSprite);
            this.BackButtonInstance.ConvertToManuallyUpdated();
            this.ContactUsButtonInstance.ConvertToManuallyUpdated();
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.ForegroundFoliage01);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.ForegroundFoliage02);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.ForegroundFoliage03);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.ForegroundFoliage04);
            FlatRedBall.SpriteManager.ConvertToManuallyUpdated(this.DimmingSprite);
            this.InternetLinkTextInstance.ConvertToManuallyUpdated();
            this.DemoPopUpOkCancelWindowInstance.ConvertToManuallyUpdated();
            this.ErrorMessagePopup.ConvertToManuallyUpdated();
            this.DownloadContentButton.ConvertToManuallyUpdated();
        }
        /// <summary>
        /// Loads everything the screen needs, before any instance uses it. It is static, so the
        /// loaded values live in static fields and are shared across all TitleScreen instances. A
        /// null or empty contentManagerName is rejected with ArgumentException before anything
        /// loads.
        /// </summary>
        public static void LoadStaticContent(string contentManagerName)
        {
            if (string.IsNullOrEmpty(contentManagerName))
            {
                throw new ArgumentException("contentManagerName cannot be empty or null");
            }
            // creatures_full and masterUI are copied from GlobalContent rather than loaded through
            // contentManagerName. AnimatedLogo and TitleTheme are loaded through the named content
            // manager.
            creatures_full = GlobalContent.creatures_full;
            AnimatedLogo = FlatRedBallServices.Load<FlatRedBall.Graphics.Animation.AnimationChainList>(@"content/screens/titlescreen/animatedlogo.achx", contentManagerName);
            // The song is requested by its content asset name, without a file extension.
            TitleTheme = FlatRedBallServices.Load<Microsoft.Xna.Framework.Media.Song>(@"content/screens/titlescreen/titletheme", contentManagerName);
            masterUI = GlobalContent.masterUI;
            // Each entity type then loads its own static content with the same content manager
            // name, so every asset the screen uses is loaded under one name.
            NewBaron.Entities.Title.MainMenuButtons.LoadStaticContent(contentManagerName);
            NewBaron.Entities.Environments.Boat.LoadStaticContent(contentManagerName);
            NewBaron.Entities.Environments.Water.LoadStaticContent(contentManagerName);
            NewBaron.Entities.Environments.Sun.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.OkCancelWindow.LoadStaticContent(contentManagerName);
            NewBaron.Entities.Environments.Cloud.LoadStaticContent(contentManagerName);
            NewBaron.Entities.Environments.Mountain.LoadStaticContent(contentManagerName);
            NewBaron.Entities.Title.OptionsEntity.LoadStaticContent(contentManagerName);
            NewBaron.Entities.Title.CreditsEntity.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.BackButton.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.ContactUsButton.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.Texts.InternetLinkText.LoadStaticContent(contentManagerName);
            NewBaron.Entities.GeneralGui.ScrollButton.LoadStaticContent(contentManagerName);
            // CustomLoadStaticContent runs last, after every asset above has been assigned.
            CustomLoadStaticContent(contentManagerName);
        }
        /// <summary>
        /// This property reads and writes the static field mLoadingState. Because it is static, one
        /// value is shared by every TitleScreen and can be set before an instance exists.
        /// </summary>
        public static VariableState LoadingState
        {
            get
            {
                return mLoadingState;
            }
            set
            {
                mLoadingState = value;
            }
        }
    }
}
