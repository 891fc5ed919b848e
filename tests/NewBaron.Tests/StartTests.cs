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
        public void TheStartGoesFromTheSplashThroughTheDownloadToTheTitleProfiles()
        {
            Assert.Equal(typeof(SplashScreen), mGame.FirstScreen);
            // Another test may have moved on since the start.
            if (!(mGame.CurrentScreen is SplashScreen)) mGame.GoTo<SplashScreen>();

            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is DownloadContentScreen, 10));
            mGame.Frames(15);
            var window = GameFixture.Field<OkCancelWindow>(mGame.CurrentScreen, "OkCancelWindowInstance");
            mGame.ClickOn(GameFixture.Field<ScrollButton>(window, "CancelButtonInstance"));

            Assert.True(mGame.RunUntil(() => mGame.CurrentScreen is TitleScreen, 10));
            var title = mGame.CurrentScreen;
            Assert.True(mGame.RunUntil(() => title.ActivityCallCount > 30, 10));
            foreach (var slot in new[] { "ProfileButtonInstance", "ProfileButtonInstance2", "ProfileButtonInstance3" })
            {
                var profileButton = GameFixture.Field<ProfileButton>(title, slot);
                Assert.True(profileButton.AbsoluteVisible);
            }
        }
    }
}
