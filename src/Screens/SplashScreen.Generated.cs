#if ANDROID || IOS || DESKTOP_GL
#define REQUIRES_PRIMARY_THREAD_LOADING
#endif
using System;


namespace NewBaron.Screens
{
	public partial class SplashScreen : FlatRedBall.Screens.Screen
	{
		#region Enums

		public enum VariableState
		{
			Uninitialized = 0,
			Unknown = 1,
			Opaque = 2,
			Transparent = 3
		}

		#endregion

        #region Methods

        public void CustomInitialize()
        {
            mOldCameraSetup = FlatRedBall.Content.Scene.CameraSave.FromCamera(FlatRedBall.SpriteManager.Camera);

            mOldBackgroundColor = FlatRedBall.SpriteManager.Camera.BackgroundColor;
            FlatRedBall.SpriteManager.Camera.UsePixelCoordinates();
            FlatRedBall.SpriteManager.Camera.BackgroundColor = Microsoft.Xna.Framework.Color.Black;

            CurrentState = VariableState.Transparent;

            mOldTimeSpan = FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime;
            FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime = new TimeSpan(0,0,0,0, 100);

            DetermineNextScreen();

        }

        private void DetermineNextScreen()
        {
            if(!DownloadContentScreen.HasDownloadedContent)
            {
                this.NextScreen = typeof(DownloadContentScreen).FullName;
            }
            else
            {
                this.NextScreen = typeof(TitleScreen).FullName;
			}
		}

        public void CustomActivity(bool firstTimeCalled)
        {
            if(firstTimeCalled)
            {
                this.StartAsyncLoad(this.NextScreen);
            }

            LogicStateActivity();
        }

        public void CustomDestroy()
        {
            FlatRedBall.FlatRedBallServices.Game.TargetElapsedTime = mOldTimeSpan;
            mOldCameraSetup.SetCamera(FlatRedBall.SpriteManager.Camera);
            FlatRedBall.SpriteManager.Camera.BackgroundColor = mOldBackgroundColor;
        }

        private static void CustomLoadStaticContent(string contentManagerName)
        {

        }

        double mLastStateChange;
        enum LogicState
        {
            Uninitialized,
            FadingIn,
            Showing,
            FadingOut
        }
        LogicState mCurrentLogicState;
        void LogicStateActivity()
        {
            if (ActivityCallCount >= 3)
            {
                switch (mCurrentLogicState)
                {
                    case LogicState.Uninitialized:

                        this.InterpolateToState(VariableState.Opaque, .5);
                        mCurrentLogicState = LogicState.FadingIn;
                        break;
                    case LogicState.FadingIn:
                        if (this.CurrentState == VariableState.Opaque)
                        {
                            mCurrentLogicState = LogicState.Showing;
                            mLastStateChange = FlatRedBall.TimeManager.CurrentTime;
                        }
                        break;
                    case LogicState.Showing:
                        if (FlatRedBall.TimeManager.SecondsSince(mLastStateChange) > 1.8)
                        {
                            this.InterpolateToState(VariableState.Transparent, .5);
                            mCurrentLogicState = LogicState.FadingOut;
                        }
                        break;
                    case LogicState.FadingOut:
                        if (this.CurrentState == VariableState.Transparent && AsyncLoadingState == FlatRedBall.Screens.AsyncLoadingState.Done)
                        {
                            IsActivityFinished = true;
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
