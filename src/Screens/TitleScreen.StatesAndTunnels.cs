/*
 * Drives the title screen's layouts and logo fade and forwards its GUI clicks. Two blend methods
 * work out values between two states at a 0-to-1 amount: the VariableState one moves scenery X
 * positions and the dimming alpha and takes visibility flags from whichever state wins, and the
 * IntroFade one sets logo alpha; both record the winning state. Tween starters set the from state,
 * store both endpoints in fields and start a 0-to-1 tweener, while a rate-based IntroFade overload
 * sets the logo's AlphaRate and schedules StopStateInterpolation to halt it. Name lookups return
 * static content, and each click handler calls its delegate when one is set.
 */
using System;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Gui;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Math;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Screens;
using NewBaron.Entities;





namespace NewBaron.Screens
{
	public partial class TitleScreen : FlatRedBall.Screens.Screen
	{
        /// <summary>
        /// Logo fade states. Only FadedOut (alpha 0) and FadedIn (alpha 1) have cases below;
        /// Uninitialized and Unknown blend as alpha 0 and leave AlphaRate untouched when fading by
        /// rate, yet StopStateInterpolation still records them.
        /// </summary>
        public enum IntroFade
        {
            Uninitialized,
            Unknown,
            FadedOut,
            FadedIn
        }

        /// <summary>
        /// Title screen layouts. MainMenuState, ProfileSelectState and FadeOutRight give X
        /// positions and a dimming alpha; OptionsMenuState and CreditsState give only visibility
        /// flags; Uninitialized and Unknown give nothing. Blending toward any of the last four
        /// therefore moves every position and the dimming alpha toward 0.
        /// </summary>
        public enum VariableState
        {
            Uninitialized,
            Unknown,
            MainMenuState,
            ProfileSelectState,
            OptionsMenuState,
            CreditsState,
            FadeOutRight
        }

        /// <summary>
        /// Static, so one value is shared by every TitleScreen instance; it starts as Uninitialized
        /// and none of the methods below read or change it.
        /// </summary>
        private static VariableState mLoadingState = VariableState.Uninitialized;


        /// <summary>
        /// Applies an intermediate layout between two states. Each scenery element's X and the
        /// dimming alpha are a linear mix of the two states' values, so positions slide smoothly.
        /// Visibility flags are not mixed: they come wholly from one state, chosen by useFirst.
        /// Passing the same state twice applies that state at any amount.
        /// </summary>
        public void InterpolateBetween (VariableState firstState, VariableState secondState, float interpolationValue)
        {
            // Targets default to 0 rather than to the element's current position. A state with no
            // value for an element drags it toward X = 0; for example, blending MainMenuState into
            // OptionsMenuState moves the boat from -120 toward 0.
            float cameraInstanceXFirstValue = 0;
            float cameraInstanceXSecondValue = 0;
            float dimmingSpriteAlphaFirstValue = 0;
            float dimmingSpriteAlphaSecondValue = 0;
            float foregroundFoliage04XFirstValue = 0;
            float foregroundFoliage04XSecondValue = 0;
            float foregroundFoliage03XFirstValue = 0;
            float foregroundFoliage03XSecondValue = 0;
            float foregroundFoliage02XFirstValue = 0;
            float foregroundFoliage02XSecondValue = 0;
            float foregroundFoliage01XFirstValue = 0;
            float foregroundFoliage01XSecondValue = 0;
            float mountainInstanceXFirstValue = 0;
            float mountainInstanceXSecondValue = 0;
            float waterInstance2XFirstValue = 0;
            float waterInstance2XSecondValue = 0;
            float waterInstance4XFirstValue = 0;
            float waterInstance4XSecondValue = 0;
            float waterInstance3XFirstValue = 0;
            float waterInstance3XSecondValue = 0;
            float waterInstanceXFirstValue = 0;
            float waterInstanceXSecondValue = 0;
            float boatInstanceXFirstValue = 0;
            float boatInstanceXSecondValue = 0;
            float sunInstanceXFirstValue = 0;
            float sunInstanceXSecondValue = 0;

            // Any amount below 1, including 0.99, keeps the first state's visibility and records
            // the first state as current; only 1 or more switches to the second. The flags
            // therefore flip in one step when a tween reaches its end, not halfway through.
            bool useFirst = interpolationValue < 1;

            switch (firstState)
            {
                case VariableState.MainMenuState:
                    // Visibility is written only when this state is the winner. The X targets
                    // below are set either way, because the blend needs both endpoints.
                    if (useFirst)
                    {
                        MainMenuButtonsInstanceVisible = true;
                        ProfileButtonInstanceVisible = false;
                        ProfileButtonInstance2Visible = false;
                        ProfileButtonInstance3Visible = false;
                        OptionsEntityInstanceVisible = false;
                        CreditsEntityInstanceVisible = false;
                        LogoSpriteVisible = true;
                        BackButtonVisible = true;
                        ContactUsButtonInstanceVisible = false;
                        DownloadContentButtonVisible = false;
                    }
                    cameraInstanceXFirstValue = 0;
                    dimmingSpriteAlphaFirstValue = 0;
                    foregroundFoliage04XFirstValue = -1127f;
                    foregroundFoliage03XFirstValue = -450f;
                    foregroundFoliage02XFirstValue = -377f;
                    foregroundFoliage01XFirstValue = -436f;
                    mountainInstanceXFirstValue = -310f;
                    waterInstance2XFirstValue = 146f;
                    waterInstance4XFirstValue = 402f;
                    waterInstance3XFirstValue = -365f;
                    waterInstanceXFirstValue = -110f;
                    boatInstanceXFirstValue = -120f;
                    sunInstanceXFirstValue = 155f;
                    break;
                // Unlike the main menu and options cases, this block does not set
                // DownloadContentButtonVisible, so that button keeps whatever visibility the
                // previous state left.
                case VariableState.ProfileSelectState:
                    if (useFirst)
                    {
                        MainMenuButtonsInstanceVisible = false;
                        ProfileButtonInstanceVisible = true;
                        ProfileButtonInstance2Visible = true;
                        ProfileButtonInstance3Visible = true;
                        OptionsEntityInstanceVisible = false;
                        CreditsEntityInstanceVisible = false;
                        LogoSpriteVisible = true;
                        BackButtonVisible = false;
                        ContactUsButtonInstanceVisible = false;
                    }
                    cameraInstanceXFirstValue = 0;
                    dimmingSpriteAlphaFirstValue = 0;
                    foregroundFoliage04XFirstValue = -353f;
                    foregroundFoliage03XFirstValue = 324f;
                    foregroundFoliage02XFirstValue = 397f;
                    foregroundFoliage01XFirstValue = 338f;
                    mountainInstanceXFirstValue = -300f;
                    waterInstance2XFirstValue = 161f;
                    waterInstance4XFirstValue = 417f;
                    waterInstance3XFirstValue = -350f;
                    waterInstanceXFirstValue = -95f;
                    boatInstanceXFirstValue = -50f;
                    sunInstanceXFirstValue = 160f;
                    break;
                case VariableState.OptionsMenuState:
                    if (useFirst)
                    {
                        MainMenuButtonsInstanceVisible = false;
                        ProfileButtonInstanceVisible = false;
                        ProfileButtonInstance2Visible = false;
                        ProfileButtonInstance3Visible = false;
                        OptionsEntityInstanceVisible = true;
                        CreditsEntityInstanceVisible = false;
                        LogoSpriteVisible = false;
                        BackButtonVisible = true;
                        ContactUsButtonInstanceVisible = false;
                        DownloadContentButtonVisible = true;
                    }
                    break;
                // ContactUsButtonInstance is shown only here; every other visibility block hides
                // it.
                case VariableState.CreditsState:
                    if (useFirst)
                    {
                        MainMenuButtonsInstanceVisible = false;
                        ProfileButtonInstanceVisible = false;
                        ProfileButtonInstance2Visible = false;
                        ProfileButtonInstance3Visible = false;
                        OptionsEntityInstanceVisible = false;
                        CreditsEntityInstanceVisible = true;
                        LogoSpriteVisible = false;
                        BackButtonVisible = true;
                        ContactUsButtonInstanceVisible = true;
                    }
                    break;
                // FadeOutRight has no visibility block, so when it wins the flags keep their
                // earlier values. Its positions put each foreground foliage 774 units further left
                // than MainMenuState, for example -1127 to -1901, and raise the dimming alpha to
                // 1.
                case VariableState.FadeOutRight:
                    cameraInstanceXFirstValue = 0;
                    dimmingSpriteAlphaFirstValue = 1f;
                    foregroundFoliage04XFirstValue = -1901f;
                    foregroundFoliage03XFirstValue = -1224f;
                    foregroundFoliage02XFirstValue = -1151f;
                    foregroundFoliage01XFirstValue = -1210f;
                    mountainInstanceXFirstValue = -320f;
                    waterInstance2XFirstValue = 131f;
                    waterInstance4XFirstValue = 387f;
                    waterInstance3XFirstValue = -380f;
                    waterInstanceXFirstValue = -125f;
                    boatInstanceXFirstValue = -200f;
                    sunInstanceXFirstValue = 150f;
                    break;
            }

            // Mirrors the first switch with the same numbers to fill in the end values; here
            // visibility applies only when useFirst is false.
            switch (secondState)
            {
                case VariableState.MainMenuState:
                    if (!useFirst)
                    {
                        MainMenuButtonsInstanceVisible = true;
                        ProfileButtonInstanceVisible = false;
                        ProfileButtonInstance2Visible = false;
                        ProfileButtonInstance3Visible = false;
                        OptionsEntityInstanceVisible = false;
                        CreditsEntityInstanceVisible = false;
                        LogoSpriteVisible = true;
                        BackButtonVisible = true;
                        ContactUsButtonInstanceVisible = false;
                        DownloadContentButtonVisible = false;
                    }
                    cameraInstanceXSecondValue = 0;
                    dimmingSpriteAlphaSecondValue = 0;
                    foregroundFoliage04XSecondValue = -1127f;
                    foregroundFoliage03XSecondValue = -450f;
                    foregroundFoliage02XSecondValue = -377f;
                    foregroundFoliage01XSecondValue = -436f;
                    mountainInstanceXSecondValue = -310f;
                    waterInstance2XSecondValue = 146f;
                    waterInstance4XSecondValue = 402f;
                    waterInstance3XSecondValue = -365f;
                    waterInstanceXSecondValue = -110f;
                    boatInstanceXSecondValue = -120f;
                    sunInstanceXSecondValue = 155f;
                    break;
                case VariableState.ProfileSelectState:
                    if (!useFirst)
                    {
                        MainMenuButtonsInstanceVisible = false;
                        ProfileButtonInstanceVisible = true;
                        ProfileButtonInstance2Visible = true;
                        ProfileButtonInstance3Visible = true;
                        OptionsEntityInstanceVisible = false;
                        CreditsEntityInstanceVisible = false;
                        LogoSpriteVisible = true;
                        BackButtonVisible = false;
                        ContactUsButtonInstanceVisible = false;
                    }
                    cameraInstanceXSecondValue = 0;
                    dimmingSpriteAlphaSecondValue = 0;
                    foregroundFoliage04XSecondValue = -353f;
                    foregroundFoliage03XSecondValue = 324f;
                    foregroundFoliage02XSecondValue = 397f;
                    foregroundFoliage01XSecondValue = 338f;
                    mountainInstanceXSecondValue = -300f;
                    waterInstance2XSecondValue = 161f;
                    waterInstance4XSecondValue = 417f;
                    waterInstance3XSecondValue = -350f;
                    waterInstanceXSecondValue = -95f;
                    boatInstanceXSecondValue = -50f;
                    sunInstanceXSecondValue = 160f;
                    break;
                case VariableState.OptionsMenuState:
                    if (!useFirst)
                    {
                        MainMenuButtonsInstanceVisible = false;
                        ProfileButtonInstanceVisible = false;
                        ProfileButtonInstance2Visible = false;
                        ProfileButtonInstance3Visible = false;
                        OptionsEntityInstanceVisible = true;
                        CreditsEntityInstanceVisible = false;
                        LogoSpriteVisible = false;
                        BackButtonVisible = true;
                        ContactUsButtonInstanceVisible = false;
                        DownloadContentButtonVisible = true;
                    }
                    break;
                case VariableState.CreditsState:
                    if (!useFirst)
                    {
                        MainMenuButtonsInstanceVisible = false;
                        ProfileButtonInstanceVisible = false;
                        ProfileButtonInstance2Visible = false;
                        ProfileButtonInstance3Visible = false;
                        OptionsEntityInstanceVisible = false;
                        CreditsEntityInstanceVisible = true;
                        LogoSpriteVisible = false;
                        BackButtonVisible = true;
                        ContactUsButtonInstanceVisible = true;
                    }
                    break;
                case VariableState.FadeOutRight:
                    cameraInstanceXSecondValue = 0;
                    dimmingSpriteAlphaSecondValue = 1f;
                    foregroundFoliage04XSecondValue = -1901f;
                    foregroundFoliage03XSecondValue = -1224f;
                    foregroundFoliage02XSecondValue = -1151f;
                    foregroundFoliage01XSecondValue = -1210f;
                    mountainInstanceXSecondValue = -320f;
                    waterInstance2XSecondValue = 131f;
                    waterInstance4XSecondValue = 387f;
                    waterInstance3XSecondValue = -380f;
                    waterInstanceXSecondValue = -125f;
                    boatInstanceXSecondValue = -200f;
                    sunInstanceXSecondValue = 150f;
                    break;
            }

            // Linear interpolation: 0 returns the first value, 1 returns the second, and amounts
            // outside 0 to 1 extrapolate. For example, foliage 04 going from MainMenuState (-1127)
            // to FadeOutRight (-1901) at 0.25 gives -1127 × 0.75 + -1901 × 0.25 = -1320.5.
            Func<float, float, float> blend = (first, second) => first * (1f - interpolationValue) + second * interpolationValue;

            // An attached object is positioned by its offset from its parent, so that offset is
            // what gets set; a free object has its X property on the screen set instead. Every
            // scenery element below uses the same check.
            if (CameraInstance.Parent != null)
            {
                CameraInstance.RelativeX = blend(cameraInstanceXFirstValue, cameraInstanceXSecondValue);
            }
            else
            {
                CameraInstanceX = blend(cameraInstanceXFirstValue, cameraInstanceXSecondValue);
            }

            // Alpha has no parent offset, so it is set directly: 0 for the menu layouts and 1 for
            // FadeOutRight, which gives 0.5 halfway between them.
            DimmingSpriteAlpha = blend(dimmingSpriteAlphaFirstValue, dimmingSpriteAlphaSecondValue);

            if (ForegroundFoliage04.Parent != null)
            {
                ForegroundFoliage04.RelativeX = blend(foregroundFoliage04XFirstValue, foregroundFoliage04XSecondValue);
            }
            else
            {
                ForegroundFoliage04X = blend(foregroundFoliage04XFirstValue, foregroundFoliage04XSecondValue);
            }

            if (ForegroundFoliage03.Parent != null)
            {
                ForegroundFoliage03.RelativeX = blend(foregroundFoliage03XFirstValue, foregroundFoliage03XSecondValue);
            }
            else
            {
                ForegroundFoliage03X = blend(foregroundFoliage03XFirstValue, foregroundFoliage03XSecondValue);
            }

            if (ForegroundFoliage02.Parent != null)
            {
                ForegroundFoliage02.RelativeX = blend(foregroundFoliage02XFirstValue, foregroundFoliage02XSecondValue);
            }
            else
            {
                ForegroundFoliage02X = blend(foregroundFoliage02XFirstValue, foregroundFoliage02XSecondValue);
            }

            if (ForegroundFoliage01.Parent != null)
            {
                ForegroundFoliage01.RelativeX = blend(foregroundFoliage01XFirstValue, foregroundFoliage01XSecondValue);
            }
            else
            {
                ForegroundFoliage01X = blend(foregroundFoliage01XFirstValue, foregroundFoliage01XSecondValue);
            }

            if (MountainInstance.Parent != null)
            {
                MountainInstance.RelativeX = blend(mountainInstanceXFirstValue, mountainInstanceXSecondValue);
            }
            else
            {
                MountainInstanceX = blend(mountainInstanceXFirstValue, mountainInstanceXSecondValue);
            }

            if (WaterInstance2.Parent != null)
            {
                WaterInstance2.RelativeX = blend(waterInstance2XFirstValue, waterInstance2XSecondValue);
            }
            else
            {
                WaterInstance2X = blend(waterInstance2XFirstValue, waterInstance2XSecondValue);
            }

            if (WaterInstance4.Parent != null)
            {
                WaterInstance4.RelativeX = blend(waterInstance4XFirstValue, waterInstance4XSecondValue);
            }
            else
            {
                WaterInstance4X = blend(waterInstance4XFirstValue, waterInstance4XSecondValue);
            }

            if (WaterInstance3.Parent != null)
            {
                WaterInstance3.RelativeX = blend(waterInstance3XFirstValue, waterInstance3XSecondValue);
            }
            else
            {
                WaterInstance3X = blend(waterInstance3XFirstValue, waterInstance3XSecondValue);
            }

            if (WaterInstance.Parent != null)
            {
                WaterInstance.RelativeX = blend(waterInstanceXFirstValue, waterInstanceXSecondValue);
            }
            else
            {
                WaterInstanceX = blend(waterInstanceXFirstValue, waterInstanceXSecondValue);
            }

            if (BoatInstance.Parent != null)
            {
                BoatInstance.RelativeX = blend(boatInstanceXFirstValue, boatInstanceXSecondValue);
            }
            else
            {
                BoatInstanceX = blend(boatInstanceXFirstValue, boatInstanceXSecondValue);
            }

            if (SunInstance.Parent != null)
            {
                SunInstance.RelativeX = blend(sunInstanceXFirstValue, sunInstanceXSecondValue);
            }
            else
            {
                SunInstanceX = blend(sunInstanceXFirstValue, sunInstanceXSecondValue);
            }

            // Records, as an int, the same state whose visibility was applied above, so the stored
            // state and the shown buttons agree.
            if (useFirst)
            {
                mCurrentState = (int)firstState;
            }
            else
            {
                mCurrentState = (int)secondState;
            }
        }

        /// <summary>
        /// Fades the logo at a constant rate instead of by tween. The per-second AlphaRate is the
        /// distance to the target alpha divided by secondsToTake, and an instruction calls
        /// StopStateInterpolation when that time has passed. For example, alpha 0.25 going to
        /// FadedIn over 2 seconds gets a rate of (1 - 0.25) / 2 = 0.375 per second. Only FadedOut
        /// and FadedIn set a rate, but the stop is scheduled for any state.
        /// </summary>
        public FlatRedBall.Instructions.Instruction InterpolateToState (IntroFade stateToInterpolateTo, double secondsToTake)
        {
            switch (stateToInterpolateTo)
            {
                case IntroFade.FadedOut:
                    LogoSprite.AlphaRate = (0f - LogoSprite.Alpha) / (float)secondsToTake;
                    break;
                case IntroFade.FadedIn:
                    LogoSprite.AlphaRate = (1f - LogoSprite.Alpha) / (float)secondsToTake;
                    break;
            }

            var instruction = new FlatRedBall.Instructions.DelegateInstruction<IntroFade>(StopStateInterpolation, stateToInterpolateTo);
            // Timed against TimeManager.CurrentTime, so the stop runs once game time passes now
            // plus secondsToTake; the instruction is also returned to the caller.
            instruction.TimeToExecute = FlatRedBall.TimeManager.CurrentTime + secondsToTake;
            FlatRedBall.Instructions.InstructionManager.Add(instruction);
            return instruction;
        }

        /// <summary>
        /// Zeroes the logo's AlphaRate for FadedOut or FadedIn, and for any value sets
        /// CurrentIntroFadeState afterwards. Any other value leaves the rate as it was.
        /// </summary>
        public void StopStateInterpolation (IntroFade stateToStop)
        {
            switch (stateToStop)
            {
                case IntroFade.FadedOut:
                    LogoSprite.AlphaRate = 0;
                    break;
                case IntroFade.FadedIn:
                    LogoSprite.AlphaRate = 0;
                    break;
            }
            CurrentIntroFadeState = stateToStop;
        }

        /// <summary>
        /// Sets logo alpha between FadedOut (0) and FadedIn (1); for example, FadedIn to FadedOut
        /// at 0.25 gives 1 × 0.75 + 0 × 0.25 = 0.75. It has no visibility step, and it records the
        /// first state below 1 and the second at 1 or above.
        /// </summary>
        public void InterpolateBetween (IntroFade firstState, IntroFade secondState, float interpolationValue)
        {
            float logoSpriteAlphaFirstValue = 0;
            float logoSpriteAlphaSecondValue = 0;

            switch (firstState)
            {
                case IntroFade.FadedOut:
                    logoSpriteAlphaFirstValue = 0;
                    break;
                case IntroFade.FadedIn:
                    logoSpriteAlphaFirstValue = 1f;
                    break;
            }

            switch (secondState)
            {
                case IntroFade.FadedOut:
                    logoSpriteAlphaSecondValue = 0;
                    break;
                case IntroFade.FadedIn:
                    logoSpriteAlphaSecondValue = 1f;
                    break;
            }

            LogoSpriteAlpha = logoSpriteAlphaFirstValue * (1f - interpolationValue) + logoSpriteAlphaSecondValue * interpolationValue;

            if (interpolationValue < 1)
            {
                mCurrentIntroFadeState = (int)firstState;
            }
            else
            {
                mCurrentIntroFadeState = (int)secondState;
            }
        }

        /// <summary>
        /// Maps the same names to the same content as GetFile; the attribute points callers to
        /// GetFile.
        /// </summary>
        [System.Obsolete("Use GetFile instead")]
        public static object GetStaticMember (string memberName)
        {
            switch (memberName)
            {
                case "creatures_full":
                    return creatures_full;
                case "AnimatedLogo":
                    return AnimatedLogo;
                case "TitleTheme":
                    return TitleTheme;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Returns a static content member by its exact, case-sensitive name. Any other string,
        /// including null, matches no case and returns null.
        /// </summary>
        public static object GetFile (string memberName)
        {
            switch (memberName)
            {
                case "creatures_full":
                    return creatures_full;
                case "AnimatedLogo":
                    return AnimatedLogo;
                case "TitleTheme":
                    return TitleTheme;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Instance version of the lookup that can also return SceneFile, which neither static
        /// method returns; unmatched names return null.
        /// </summary>
        object GetMember (string memberName)
        {
            switch (memberName)
            {
                case "SceneFile":
                    return SceneFile;
                case "creatures_full":
                    return creatures_full;
                case "AnimatedLogo":
                    return AnimatedLogo;
                case "TitleTheme":
                    return TitleTheme;
                case "masterUI":
                    return masterUI;
            }
            return null;
        }

        /// <summary>
        /// Starts a timed change between two layouts. A duration of zero or less jumps straight to
        /// toState with no tween. Otherwise the screen is set to fromState at once, both endpoints
        /// are kept in fields, and the tweener runs a value from 0 to 1 over secondsToTake, shaped
        /// by the interpolation type and easing.
        /// </summary>
        public void InterpolateToState (VariableState fromState, VariableState toState, double secondsToTake, InterpolationType interpolationType, Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentState = toState;
            }
            else
            {
                // Setting fromState first makes the tween begin from that layout, whatever the
                // screen showed before.
                CurrentState = fromState;
                mFromVariableStateTween = fromState;
                mToVariableStateTween = toState;
                // The tweener's 0-to-1 range matches the amount range that InterpolateBetween
                // takes.
                mVariableStateTweener.Start(0, 1, (float)secondsToTake, Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        /// <summary>
        /// Same pattern for the logo fade, with its own endpoint fields and tweener, so it does not
        /// share state with a layout tween.
        /// </summary>
        public void InterpolateToState (IntroFade fromState, IntroFade toState, double secondsToTake, InterpolationType interpolationType, Easing easing)
        {
            if (secondsToTake <= 0)
            {
                CurrentIntroFadeState = toState;
            }
            else
            {
                CurrentIntroFadeState = fromState;
                mFromIntroFadeTween = fromState;
                mToIntroFadeTween = toState;
                mIntroFadeTweener.Start(0, 1, (float)secondsToTake, Tweener.GetInterpolationFunction(interpolationType, easing));
            }
        }

        /// <summary>
        /// Click forwarding: calls the delegate in arq with the clicked window when one is set, and
        /// does nothing otherwise. Every handler below follows this pattern with its own field.
        /// </summary>
        void OnGenericButtonInstance2ClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (arq != null)
            {
                arq(callingWindow);
            }
        }

        void OnGenericButtonInstanceClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (arr != null)
            {
                arr(callingWindow);
            }
        }

        void OnGenericButtonInstance3ClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (ars != null)
            {
                ars(callingWindow);
            }
        }

        /// <summary>
        /// An exception thrown by the delegate is not caught here, so it reaches whatever raised
        /// the click.
        /// </summary>
        void OnOnDeleteOkClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (art != null)
            {
                art(callingWindow);
            }
        }

        void OnOnDeleteCancelClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (aru != null)
            {
                aru(callingWindow);
            }
        }

        void OnMainMenuButtonsInstanceStartButtonClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (arv != null)
            {
                arv(callingWindow);
            }
        }

        void OnOptionsButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (arx != null)
            {
                arx(callingWindow);
            }
        }

        void OnCreditsButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (ary != null)
            {
                ary(callingWindow);
            }
        }

        void OnProfileButtonInstanceXButtonClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (arz != null)
            {
                arz(callingWindow);
            }
        }

        void OnProfileButtonInstance2XButtonClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (asa != null)
            {
                asa(callingWindow);
            }
        }

        void OnProfileButtonInstance3XButtonClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (asb != null)
            {
                asb(callingWindow);
            }
        }

        void OnBackButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (asc != null)
            {
                asc(callingWindow);
            }
        }

        void OnOptionsOkClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (asd != null)
            {
                asd(callingWindow);
            }
        }

        void OnContactUsButtonInstanceClickNoSlideTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (ase != null)
            {
                ase(callingWindow);
            }
        }

        void OnDemoPopUpOkClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (asf != null)
            {
                asf(callingWindow);
            }
        }

        void OnErrorMessagePopupOkButtonInstanceClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (asg != null)
            {
                asg(callingWindow);
            }
        }

        void OnBoatInstanceClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (ash != null)
            {
                ash(callingWindow);
            }
        }

        /// <summary>
        /// Last of the forwarding handlers; like the rest, it passes callingWindow through
        /// unchanged.
        /// </summary>
        void OnDownloadContentButtonClickTunnel (FlatRedBall.Gui.IWindow callingWindow)
        {
            if (asi != null)
            {
                asi(callingWindow);
            }
        }
	}
}
