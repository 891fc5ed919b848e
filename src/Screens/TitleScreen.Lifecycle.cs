/*
 * Runs the title screen's lifecycle. Initialize loads static content and the scene file,
 * translates the scene's texts, and builds every entity, sprite and layer without registering any
 * of them. It then wires two state tweeners, records starting X values for the boat, water and
 * mountain, and calls AddToManagers only if asked. AddToManagers starts the title song, sets up
 * two pixel-coordinate layers, places each object on its layer, and finally runs the custom
 * initialization. Activity updates the entities and tweeners only while the screen isn't paused,
 * and Destroy tears everything down with ProfileButtonList held one-way during the teardown.
 */
using System;
using System.Linq;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Screens;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Glue.StateInterpolation;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using FlatRedBall.Content.Scene;
using FlatRedBall.IO;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Localization;
using FlatRedBall.AI.Pathfinding;
namespace NewBaron.Screens
{
    public partial class TitleScreen : Screen
    {
        #region Fields
        int mLastXClick = -1;
        #endregion

        #region Events
        /// <summary>
        /// Private backing delegates for the nine public events below. Each event's add and remove
        /// accessors combine handlers onto or off one of these fields, so a field stays null until
        /// a handler is attached.
        /// </summary>
        FlatRedBall.Gui.WindowEvent asa;
        FlatRedBall.Gui.WindowEvent asb;
        FlatRedBall.Gui.WindowEvent asc;
        FlatRedBall.Gui.WindowEvent asd;
        FlatRedBall.Gui.WindowEvent ase;
        FlatRedBall.Gui.WindowEvent asf;
        FlatRedBall.Gui.WindowEvent asg;
        FlatRedBall.Gui.WindowEvent ash;
        FlatRedBall.Gui.WindowEvent asi;
        public event FlatRedBall.Gui.WindowEvent ProfileButtonInstance2XButtonClickNoSlide
        {
            add { asa += value; }
            remove { asa -= value; }
        }
        public event FlatRedBall.Gui.WindowEvent ProfileButtonInstance3XButtonClickNoSlide
        {
            add { asb += value; }
            remove { asb -= value; }
        }
        public event FlatRedBall.Gui.WindowEvent BackButtonClick
        {
            add { asc += value; }
            remove { asc -= value; }
        }
        public event FlatRedBall.Gui.WindowEvent OptionsOkClick
        {
            add { asd += value; }
            remove { asd -= value; }
        }
        public event FlatRedBall.Gui.WindowEvent ContactUsButtonInstanceClickNoSlide
        {
            add { ase += value; }
            remove { ase -= value; }
        }
        public event FlatRedBall.Gui.WindowEvent DemoPopUpOkClick
        {
            add { asf += value; }
            remove { asf -= value; }
        }
        public event FlatRedBall.Gui.WindowEvent ErrorMessagePopupOkButtonInstanceClick
        {
            add { asg += value; }
            remove { asg -= value; }
        }
        public event FlatRedBall.Gui.WindowEvent BoatInstanceClick
        {
            add { ash += value; }
            remove { ash -= value; }
        }
        public event FlatRedBall.Gui.WindowEvent DownloadContentButtonClick
        {
            add { asi += value; }
            remove { asi -= value; }
        }
        #endregion

        public double ScrollDelayTime = 3.5;
        public float ScrollSpeed = -80;
        public float ProfileToMainMenuStateTransitionTime = 0.75f;
        string platform = "android";
        public bool ShouldDownloadMessageFromInternet = true;

        /// <summary>
        /// Passes "Global" to the base Screen constructor as the content manager name.
        /// AddToManagers and Destroy both branch on that name.
        /// </summary>
        public TitleScreen()
            : base("Global")
        { }
        public override void Initialize(bool addToManagers)
        {
            // Static content is loaded first because the scene file and entity constructors below
            // use the same ContentManagerName.
            LoadStaticContent(ContentManagerName);


            // Loading through ContentManagerName ties the scene's content to this screen's content
            // manager rather than to a private one.
            SceneFile = FlatRedBall.FlatRedBallServices.Load<FlatRedBall.Scene>(@"content/screens/titlescreen/scenefile.scnx", ContentManagerName);

            // Each scene text's DisplayText is passed through LocalizationManager.Translate and
            // replaced by the result, so the scene stores keys rather than final strings.
            // Pixel-perfect adjustment is switched on for every text.
            for (int i = 0; i < SceneFile.Texts.Count; i++)
            {
                SceneFile.Texts[i].DisplayText = LocalizationManager.Translate(SceneFile.Texts[i].DisplayText);
                SceneFile.Texts[i].AdjustPositionForPixelPerfectDrawing = true;
            }

            // Every entity is constructed with false for adding to managers. Nothing is drawn or
            // updated by the engine until AddToManagers puts each object on its layer.
            MainMenuButtonsInstance = new NewBaron.Entities.Title.MainMenuButtons(ContentManagerName, false);
            MainMenuButtonsInstance.Name = "MainMenuButtonsInstance";
            UILayer = new FlatRedBall.Graphics.Layer();
            UILayer.Name = "UILayer";
            OkCancelLayer = new FlatRedBall.Graphics.Layer();
            OkCancelLayer.Name = "OkCancelLayer";
            ProfileButtonList = new FlatRedBall.Math.PositionedObjectList<NewBaron.Entities.Title.ProfileButton>();
            ProfileButtonList.Name = "ProfileButtonList";
            ProfileButtonInstance = new NewBaron.Entities.Title.ProfileButton(ContentManagerName, false);
            ProfileButtonInstance.Name = "ProfileButtonInstance";
            ProfileButtonInstance2 = new NewBaron.Entities.Title.ProfileButton(ContentManagerName, false);
            ProfileButtonInstance2.Name = "ProfileButtonInstance2";
            ProfileButtonInstance3 = new NewBaron.Entities.Title.ProfileButton(ContentManagerName, false);
            ProfileButtonInstance3.Name = "ProfileButtonInstance3";
            BoatInstance = new NewBaron.Entities.Environments.Boat(ContentManagerName, false);
            BoatInstance.Name = "BoatInstance";
            WaterInstance = new NewBaron.Entities.Environments.Water(ContentManagerName, false);
            WaterInstance.Name = "WaterInstance";
            WaterInstance3 = new NewBaron.Entities.Environments.Water(ContentManagerName, false);
            WaterInstance3.Name = "WaterInstance3";
            WaterInstance4 = new NewBaron.Entities.Environments.Water(ContentManagerName, false);
            WaterInstance4.Name = "WaterInstance4";
            WaterInstance2 = new NewBaron.Entities.Environments.Water(ContentManagerName, false);
            WaterInstance2.Name = "WaterInstance2";
            SunInstance = new NewBaron.Entities.Environments.Sun(ContentManagerName, false);
            SunInstance.Name = "SunInstance";
            OkCancelWindowInstance = new NewBaron.Entities.GeneralGui.OkCancelWindow(ContentManagerName, false);
            OkCancelWindowInstance.Name = "OkCancelWindowInstance";
            CloudInstance = new NewBaron.Entities.Environments.Cloud(ContentManagerName, false);
            CloudInstance.Name = "CloudInstance";
            MountainInstance = new NewBaron.Entities.Environments.Mountain(ContentManagerName, false);
            MountainInstance.Name = "MountainInstance";
            OptionsEntityInstance = new NewBaron.Entities.Title.OptionsEntity(ContentManagerName, false);
            OptionsEntityInstance.Name = "OptionsEntityInstance";
            CreditsEntityInstance = new NewBaron.Entities.Title.CreditsEntity(ContentManagerName, false);
            CreditsEntityInstance.Name = "CreditsEntityInstance";
            LogoSprite = new FlatRedBall.Sprite();
            LogoSprite.Name = "LogoSprite";
            BackButtonInstance = new NewBaron.Entities.GeneralGui.BackButton(ContentManagerName, false);
            BackButtonInstance.Name = "BackButtonInstance";
            ContactUsButtonInstance = new NewBaron.Entities.GeneralGui.ContactUsButton(ContentManagerName, false);
            ContactUsButtonInstance.Name = "ContactUsButtonInstance";
            ForegroundFoliage01 = new FlatRedBall.Sprite();
            ForegroundFoliage01.Name = "ForegroundFoliage01";
            ForegroundFoliage02 = new FlatRedBall.Sprite();
            ForegroundFoliage02.Name = "ForegroundFoliage02";
            ForegroundFoliage03 = new FlatRedBall.Sprite();
            ForegroundFoliage03.Name = "ForegroundFoliage03";
            ForegroundFoliage04 = new FlatRedBall.Sprite();
            ForegroundFoliage04.Name = "ForegroundFoliage04";
            // Refers to the shared SpriteManager.Camera instead of creating a new camera.
            CameraInstance = SpriteManager.Camera;
            DimmingSprite = new FlatRedBall.Sprite();
            DimmingSprite.Name = "DimmingSprite";
            InternetLinkTextInstance = new NewBaron.Entities.GeneralGui.Texts.InternetLinkText(ContentManagerName, false);
            InternetLinkTextInstance.Name = "InternetLinkTextInstance";
            DemoPopUpOkCancelWindowInstance = new NewBaron.Entities.GeneralGui.OkCancelWindow(ContentManagerName, false);
            DemoPopUpOkCancelWindowInstance.Name = "DemoPopUpOkCancelWindowInstance";
            ErrorMessagePopup = new NewBaron.Entities.GeneralGui.OkCancelWindow(ContentManagerName, false);
            ErrorMessagePopup.Name = "ErrorMessagePopup";
            DownloadContentButton = new NewBaron.Entities.GeneralGui.ScrollButton(ContentManagerName, false);
            DownloadContentButton.Name = "DownloadContentButton";
            
            // The tweener reports a position each update, and InterpolateBetween blends from
            // mFromVariableStateTween to mToVariableStateTween by that value. When it ends,
            // CurrentState is set exactly to the target, so the final state doesn't depend on
            // rounding in the last interpolation step. The from and to fields must hold the
            // endpoints before the tween starts.
            mVariableStateTweener = new Tweener();
            mVariableStateTweener.PositionChanged = (value) => InterpolateBetween(mFromVariableStateTween, mToVariableStateTween, value);
            mVariableStateTweener.Ended += () => { CurrentState = mToVariableStateTween; };            
            // Same pattern as the variable-state tweener, but for the intro fade. On completion it
            // snaps CurrentIntroFadeState to mToIntroFadeTween.
            mIntroFadeTweener = new Tweener();
            mIntroFadeTweener.PositionChanged = (value) => InterpolateBetween(mFromIntroFadeTween, mToIntroFadeTween, value);
            mIntroFadeTweener.Ended += () => { CurrentIntroFadeState = mToIntroFadeTween; };

            // PostInitialize runs before the X reset values are captured, so any positions it sets
            // are what gets recorded.
            PostInitialize();
            base.Initialize(addToManagers);
            // The reset value is stored in the coordinate space the object is actually positioned
            // in. An unattached boat at world X 120 stores 120. A boat attached to a parent with
            // RelativeX 50 stores 50, not its world X. The same rule repeats for each water
            // instance and the mountain.
            if (BoatInstance.Parent == null)
            {
                BoatInstanceXReset = BoatInstance.X;
            }
            else
            {
                BoatInstanceXReset = BoatInstance.RelativeX;
            }
            if (WaterInstance.Parent == null)
            {
                WaterInstanceXReset = WaterInstance.X;
            }
            else
            {
                WaterInstanceXReset = WaterInstance.RelativeX;
            }
            if (WaterInstance3.Parent == null)
            {
                WaterInstance3XReset = WaterInstance3.X;
            }
            else
            {
                WaterInstance3XReset = WaterInstance3.RelativeX;
            }
            if (WaterInstance4.Parent == null)
            {
                WaterInstance4XReset = WaterInstance4.X;
            }
            else
            {
                WaterInstance4XReset = WaterInstance4.RelativeX;
            }
            if (WaterInstance2.Parent == null)
            {
                WaterInstance2XReset = WaterInstance2.X;
            }
            else
            {
                WaterInstance2XReset = WaterInstance2.RelativeX;
            }
            if (MountainInstance.Parent == null)
            {
                MountainInstanceXReset = MountainInstance.X;
            }
            else
            {
                MountainInstanceXReset = MountainInstance.RelativeX;
            }
            // With false, the screen is fully built but nothing is registered, so AddToManagers
            // must be called later before anything draws or the song plays.
            if (addToManagers)
            {
                AddToManagers();
            }
        }
        public override void AddToManagers()
        {
            // Scene objects go on the screen's own layer, mLayer.
            SceneFile.AddToManagers(mLayer);
            // The current song is stopped only when its name differs from the title theme. When
            // the title theme is already playing it is not stopped here.
            FlatRedBall.Audio.AudioManager.StopAndDisposeCurrentSongIfNameDiffers(TitleTheme.Name);
            // The last argument is true only when ContentManagerName equals "Global", which is the
            // name passed by the constructor.
            FlatRedBall.Audio.AudioManager.PlaySong(TitleTheme, false, ContentManagerName == "Global");
            // The layer is registered and switched to pixel coordinates. When the main camera is
            // orthogonal, its orthogonal width and height are copied to the layer: an 800×480
            // camera gives an 800×480 layer. A perspective camera leaves the layer's settings as
            // UsePixelCoordinates left them.
            FlatRedBall.SpriteManager.AddLayer(UILayer);
            UILayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                UILayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                UILayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }
            // OkCancelLayer is added after UILayer, so it comes later in SpriteManager's layer
            // list. Its size is set the same way as UILayer's.
            FlatRedBall.SpriteManager.AddLayer(OkCancelLayer);
            OkCancelLayer.UsePixelCoordinates();
            if (FlatRedBall.SpriteManager.Camera.Orthogonal)
            {
                OkCancelLayer.LayerCameraSettings.OrthogonalWidth = SpriteManager.Camera.OrthogonalWidth;
                OkCancelLayer.LayerCameraSettings.OrthogonalHeight = SpriteManager.Camera.OrthogonalHeight;
            }
            // Menu and profile controls go on UILayer. The boat, water, sun, cloud and mountain go
            // on mLayer. The OK/cancel windows, popups and DimmingSprite go on OkCancelLayer.
            MainMenuButtonsInstance.AddToManagers(UILayer);
            ProfileButtonInstance.AddToManagers(UILayer);
            ProfileButtonInstance2.AddToManagers(UILayer);
            ProfileButtonInstance3.AddToManagers(UILayer);
            BoatInstance.AddToManagers(mLayer);
            WaterInstance.AddToManagers(mLayer);
            WaterInstance3.AddToManagers(mLayer);
            WaterInstance4.AddToManagers(mLayer);
            WaterInstance2.AddToManagers(mLayer);
            SunInstance.AddToManagers(mLayer);
            OkCancelWindowInstance.AddToManagers(OkCancelLayer);
            CloudInstance.AddToManagers(mLayer);
            MountainInstance.AddToManagers(mLayer);
            OptionsEntityInstance.AddToManagers(UILayer);
            CreditsEntityInstance.AddToManagers(UILayer);
            FlatRedBall.SpriteManager.AddToLayer(LogoSprite, UILayer);
            BackButtonInstance.AddToManagers(UILayer);
            ContactUsButtonInstance.AddToManagers(UILayer);
            // The foliage sprites are added with no layer, unlike the other sprites here, which
            // are each placed on a named layer.
            FlatRedBall.SpriteManager.AddSprite(ForegroundFoliage01);
            FlatRedBall.SpriteManager.AddSprite(ForegroundFoliage02);
            FlatRedBall.SpriteManager.AddSprite(ForegroundFoliage03);
            FlatRedBall.SpriteManager.AddSprite(ForegroundFoliage04);
            FlatRedBall.SpriteManager.AddToLayer(DimmingSprite, OkCancelLayer);
            InternetLinkTextInstance.AddToManagers(UILayer);
            DemoPopUpOkCancelWindowInstance.AddToManagers(OkCancelLayer);
            ErrorMessagePopup.AddToManagers(OkCancelLayer);
            DownloadContentButton.AddToManagers(UILayer);
            // CustomInitialize runs last, after the base registration and AddToManagersBottomUp,
            // so custom code sees every object already on its layer.
            base.AddToManagers();
            AddToManagersBottomUp();
       
            CustomInitialize();
        }
        public override void Activity(bool firstTimeCalled)
        {
            // While paused, entity activity, the Back-button check and both tweeners are skipped.
            // Base activity, CustomActivity and SceneFile.ManageAll still run every frame.
            if (!IsPaused)
            {
                MainMenuButtonsInstance.Activity();
                for (int i = ProfileButtonList.Count - 1; i > -1; i--)
                {
                    if (i < ProfileButtonList.Count)
                    {
                        // We do the extra if-check because activity could cause the button to be destroyed, thus altering the size of this list
                        ProfileButtonList[i].Activity();
                    }
                }
            
                BoatInstance.Activity();
                WaterInstance.Activity();
                WaterInstance3.Activity();
                WaterInstance4.Activity();
                WaterInstance2.Activity();
                SunInstance.Activity();
                OkCancelWindowInstance.Activity();
                CloudInstance.Activity();
                MountainInstance.Activity();
                OptionsEntityInstance.Activity();
                CreditsEntityInstance.Activity();
                BackButtonInstance.Activity();
                ContactUsButtonInstance.Activity();
                InternetLinkTextInstance.Activity();
                DemoPopUpOkCancelWindowInstance.Activity();
                ErrorMessagePopup.Activity();
                DownloadContentButton.Activity();
                // Checks the Back button on the first gamepad or the keyboard's Back (Backspace)
                // key. Because ButtonPushed and KeyPushed test for a fresh push, holding the
                // button calls the arw delegate once rather than every frame. The null check
                // avoids calling it when no handler is attached.
                if(InputManager.Xbox360GamePads[0].ButtonPushed(Xbox360GamePad.Button.Back) || InputManager.Keyboard.KeyPushed(Microsoft.Xna.Framework.Input.Keys.Back))
                {
                    if(arw != null)
                    {
                        arw();
                    }
                }
                // Both tweeners advance by the frame's elapsed seconds, so tween durations are
                // measured in seconds of game time.
                mVariableStateTweener.Update(TimeManager.SecondDifference);
                mIntroFadeTweener.Update(TimeManager.SecondDifference);

            }
            base.Activity(firstTimeCalled);
            // Once IsActivityFinished is set, CustomActivity is no longer called, though the base
            // activity and scene management above and below still run.
            if (!IsActivityFinished)
            {
                CustomActivity(firstTimeCalled);
            }
            // Runs outside the pause check, so the scene's objects keep being managed while the
            // screen is paused.
            SceneFile.ManageAll();
        }
        public override void Destroy()
        {
            // The argument to RemoveFromManagers is true only when
            // UnloadsContentManagerWhenDestroyed is set and ContentManagerName isn't the global
            // content manager. Every other case passes false.
            if (UnloadsContentManagerWhenDestroyed && ContentManagerName != FlatRedBallServices.GlobalContentManager)
            {
                SceneFile.RemoveFromManagers(ContentManagerName != FlatRedBallServices.GlobalContentManager);
            }
            else
            {
                SceneFile.RemoveFromManagers(false);
            }
            // Clears these references so the destroyed screen no longer holds them.
            creatures_full = null;
            AnimatedLogo = null;
            masterUI = null;
            // In one-way mode, destroying a button doesn't remove it from ProfileButtonList, so
            // the reverse loop below sees a list whose count doesn't change while it runs.
            // MakeTwoWay near the end restores the normal relationship.
            ProfileButtonList.MakeOneWay();
            if (MainMenuButtonsInstance != null)
            {
                MainMenuButtonsInstance.Destroy();
                MainMenuButtonsInstance.Detach();
            }
            // Both layers are null-checked before removal, so Destroy doesn't fail if they were
            // never created.
            if (UILayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(UILayer);
            }
            if (OkCancelLayer != null)
            {
                FlatRedBall.SpriteManager.RemoveLayer(OkCancelLayer);
            }
			// Runs from the last index down to zero, destroying each button held in the list.
			for (int i = ProfileButtonList.Count - 1; i > -1; i--)
			{
				ProfileButtonList[i].Destroy();
			}
            // Each entity is destroyed and then detached from any parent, and each is null-checked
            // so a field that was never assigned is skipped.
            if (BoatInstance != null)
            {
                BoatInstance.Destroy();
                BoatInstance.Detach();
            }
            if (WaterInstance != null)
            {
                WaterInstance.Destroy();
                WaterInstance.Detach();
            }
            if (WaterInstance3 != null)
            {
                WaterInstance3.Destroy();
                WaterInstance3.Detach();
            }
            if (WaterInstance4 != null)
            {
                WaterInstance4.Destroy();
                WaterInstance4.Detach();
            }
            if (WaterInstance2 != null)
            {
                WaterInstance2.Destroy();
                WaterInstance2.Detach();
            }
            if (SunInstance != null)
            {
                SunInstance.Destroy();
                SunInstance.Detach();
            }
            if (OkCancelWindowInstance != null)
            {
                OkCancelWindowInstance.Destroy();
                OkCancelWindowInstance.Detach();
            }
            if (CloudInstance != null)
            {
                CloudInstance.Destroy();
                CloudInstance.Detach();
            }
            if (MountainInstance != null)
            {
                MountainInstance.Destroy();
                MountainInstance.Detach();
            }
            if (OptionsEntityInstance != null)
            {
                OptionsEntityInstance.Destroy();
                OptionsEntityInstance.Detach();
            }
            if (CreditsEntityInstance != null)
            {
                CreditsEntityInstance.Destroy();
                CreditsEntityInstance.Detach();
            }
            // Plain sprites have no Destroy of their own and are removed directly through
            // SpriteManager.
            if (LogoSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(LogoSprite);
            }
            if (BackButtonInstance != null)
            {
                BackButtonInstance.Destroy();
                BackButtonInstance.Detach();
            }
            if (ContactUsButtonInstance != null)
            {
                ContactUsButtonInstance.Destroy();
                ContactUsButtonInstance.Detach();
            }
            if (ForegroundFoliage01 != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(ForegroundFoliage01);
            }
            if (ForegroundFoliage02 != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(ForegroundFoliage02);
            }
            if (ForegroundFoliage03 != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(ForegroundFoliage03);
            }
            if (ForegroundFoliage04 != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(ForegroundFoliage04);
            }
            if (DimmingSprite != null)
            {
                FlatRedBall.SpriteManager.RemoveSprite(DimmingSprite);
            }
            if (InternetLinkTextInstance != null)
            {
                InternetLinkTextInstance.Destroy();
                InternetLinkTextInstance.Detach();
            }
            if (DemoPopUpOkCancelWindowInstance != null)
            {
                DemoPopUpOkCancelWindowInstance.Destroy();
                DemoPopUpOkCancelWindowInstance.Detach();
            }
            if (ErrorMessagePopup != null)
            {
                ErrorMessagePopup.Destroy();
                ErrorMessagePopup.Detach();
            }
            if (DownloadContentButton != null)
            {
                DownloadContentButton.Destroy();
                DownloadContentButton.Detach();
            }

            // Restores two-way membership before the base Screen teardown runs.
            ProfileButtonList.MakeTwoWay();
            base.Destroy();

            // CustomDestroy runs last, after the base Screen teardown has finished.
            CustomDestroy();
        }
    }
}
