using System;
using System.IO;
using System.Reflection;
using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.Screens;
using Microsoft.Xna.Framework;
using NewBaron;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NewBaron.Tests
{
    /// <summary>
    /// Game1 with its frame driven by the test: each Frame is Game1.Update with a game time the
    /// test steps.
    /// </summary>
    public class TestGame : Game1
    {
        TimeSpan mTotalGameTime;

        public void Frame(double seconds)
        {
            var elapsed = TimeSpan.FromSeconds(seconds);
            mTotalGameTime += elapsed;
            Update(new GameTime(mTotalGameTime, elapsed));
        }
    }

    /// <summary>
    /// The program, started once for all the tests as Activity1 starts it: a Game1 whose first
    /// frame initializes the engine, the content and data, and the first screen. Saves go to a
    /// folder of the tests' own.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public const double FrameSeconds = 1 / 30.0;

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME",
                Path.Combine(Path.GetTempPath(), "NewBaronTests", Guid.NewGuid().ToString("N")));
            Game = new TestGame();
            Game.RunOneFrame();
            FirstScreen = ScreenManager.CurrentScreen.GetType();
        }

        /// <summary>The screen Game1 started on.</summary>
        public Type FirstScreen { get; }

        public TestGame Game { get; }

        public Screen CurrentScreen => ScreenManager.CurrentScreen;

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++) Game.Frame(FrameSeconds);
        }

        /// <summary>Steps frames until the condition holds; false if it did not within the time.</summary>
        public bool RunUntil(Func<bool> condition, double seconds)
        {
            for (double time = 0; time < seconds; time += FrameSeconds)
            {
                if (condition()) return true;
                Game.Frame(FrameSeconds);
            }
            return condition();
        }

        /// <summary>
        /// Moves the program to a screen the way its screens move (MoveToScreen), and steps frames
        /// until it is there. Tests use it to start from a screen a user would have reached.
        /// </summary>
        public T GoTo<T>() where T : Screen
        {
            var from = CurrentScreen;
            from.MoveToScreen(typeof(T));
            Assert.True(RunUntil(() => CurrentScreen != from && CurrentScreen is T && CurrentScreen.ActivityCallCount > 0, 10), "Did not reach " + typeof(T).Name);
            return (T)CurrentScreen;
        }

        /// <summary>Presses and releases the cursor at a point of the screen, in pixels from the top left.</summary>
        public void Click(int screenX, int screenY)
        {
            GuiManager.Cursor.SetState(screenX, screenY, true);
            Frames(1);
            GuiManager.Cursor.SetState(screenX, screenY, false);
            Frames(1);
        }

        /// <summary>Clicks the point of the main camera's world, as seen on the screen.</summary>
        public void ClickWorld(float worldX, float worldY)
        {
            var camera = Camera.Main;
            var destination = camera.DestinationRectangle;
            float screenX = destination.Left + destination.Width / 2f + (worldX - camera.X) * destination.Width / camera.OrthogonalWidth;
            float screenY = destination.Top + destination.Height / 2f - (worldY - camera.Y) * destination.Height / camera.OrthogonalHeight;
            Click((int)System.Math.Round(screenX), (int)System.Math.Round(screenY));
        }

        /// <summary>Clicks the middle of an object on the screen, where the main camera shows it.</summary>
        public void ClickOn(PositionedObject target)
        {
            target.ForceUpdateDependencies();
            ClickWorld(target.X, target.Y);
        }

        /// <summary>A field of an object, by name, for a test to reach the parts of a screen it clicks or checks.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
