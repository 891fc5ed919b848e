using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using NewBaron.CursorUtilities;
using NewBaron.Screens;
using StateInterpolationPlugin;

namespace NewBaron
{
    /// <summary>
    /// The game: starts the engine, the camera, the global content and data, then the splash
    /// screen, and runs the engine's frame and the current screen.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // The world is 800 by 480, landscape (CameraSetup).
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 480;
            IsMouseVisible = true;
        }

        protected override void Initialize()
        {
            FlatRedBallServices.InitializeFlatRedBall(this, graphics);
            CameraSetup.SetupCamera(SpriteManager.Camera, graphics);

            GlobalContent.Initialize();
            GlobalData.ProfileManager.RuntimeSettings.ApplyToEngine();
            FlatRedBallServices.AddManager(TweenerManager.Self);
            new CursorPositionScaler().AssignEvent(GuiManager.Cursor);

            ScreenManager.Start(typeof(SplashScreen));

            base.Initialize();
        }

        protected override void Update(GameTime gameTime)
        {
            FlatRedBallServices.Update(gameTime);
            ScreenManager.Activity();

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            FlatRedBallServices.Draw();

            base.Draw(gameTime);
        }

        /// <summary>
        /// When the game goes to the background (Android pauses the activity), a battle shows
        /// its pause menu.
        /// </summary>
        protected override void OnDeactivated(object sender, System.EventArgs args)
        {
            var gameScreen = ScreenManager.CurrentScreen as GameScreen;
            if (gameScreen != null)
            {
                gameScreen.ShowPauseScreen();
            }

            base.OnDeactivated(sender, args);
        }
    }
}
