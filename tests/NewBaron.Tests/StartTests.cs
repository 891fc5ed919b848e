/*
 * Drives the game from its splash screen, through the content download while offline, to the title
 * screen. It clicks OK twice and expects the failure prompt each time, then clicks Cancel and
 * checks that the three profile slots show. Tests in the Game collection share one GameFixture,
 * and xUnit runs them one at a time.
 */
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.Title;
using NewBaron.Screens;
using Xunit;

namespace NewBaron.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        readonly GameFixture mGame;

        public StartTests(GameFixture game)
        {
            mGame = game;
        }

        [Fact]
        public void TheStartGoesFromTheSplashThroughTheDownloadAndItsRetryToTheTitleProfiles()
        {
            Assert.Equal(typeof(SplashScreen), mGame.FirstScreen);
            // Another test may have moved on since the start.
            if (!(mGame.CurrentScreen is SplashScreen)) mGame.GoTo<SplashScreen>();

            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is DownloadContentScreen, 10));
            // A few frames pass before the window is looked up and its buttons clicked.
            mGame.Frames(15);
            var window = GameFixture.Field<OkCancelWindow>(mGame.CurrentScreen, "OkCancelWindowInstance");
            // Offline, OK fails and asks again; OK tries again, and Cancel goes on without the music.
            for (int i = 0; i < 2; i++)
            {
                mGame.ClickOn(GameFixture.Field<ScrollButton>(window, "OkButtonInstance"));
                // The window hides as soon as OK is clicked, so it becoming visible again is the
                // sign that the retry has finished.
                Assert.False(window.Visible);
                // The download runs on its own thread, in real time.
                var started = System.Diagnostics.Stopwatch.StartNew();
                while (!window.Visible && started.Elapsed.TotalSeconds < 30) mGame.Frames(1);
                Assert.True(window.Visible, "The download was not tried");
                Assert.Equal("The download failed. Try again?", window.MessageDisplayText);
                mGame.Frames(15);
            }
            mGame.ClickOn(GameFixture.Field<ScrollButton>(window, "CancelButtonInstance"));

            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is TitleScreen, 10));
            var title = mGame.CurrentScreen;
            // Waiting for more than 30 Activity calls gives the new title screen time to settle
            // before the visibility of its slots is checked.
            Assert.True(mGame.RunUntil(() => title.ActivityCallCount > 30, 10));
            foreach (var slot in new[] { "ProfileButtonInstance", "ProfileButtonInstance2", "ProfileButtonInstance3" })
            {
                var profileButton = GameFixture.Field<ProfileButton>(title, slot);
                Assert.True(profileButton.AbsoluteVisible);
            }
        }
    }
}
