// Stand-in for the FlatRedBall engine: runs the current screen and moves to the next one.
using System;

namespace FlatRedBall.Screens
{
    public static class ScreenManager
    {
        public static Screen CurrentScreen { get; private set; }

        public static void Start(Type screenType)
        {
            LoadScreen(screenType);
        }

        /// <summary>Called once per frame after FlatRedBallServices.Update.</summary>
        public static void Activity()
        {
            var screen = CurrentScreen;
            if (screen == null) return;

            screen.Instructions.ExecuteDue(TimeManager.CurrentTime);
            screen.Activity(screen.ActivityCallCount == 0);
            screen.ActivityCallCount++;

            if (screen.IsActivityFinished && screen == CurrentScreen)
            {
                var nextScreen = screen.NextScreen;
                screen.Destroy();
                if (screen.UnloadsContentManagerWhenDestroyed && screen.ContentManagerName != FlatRedBallServices.GlobalContentManager)
                {
                    FlatRedBallServices.Unload(screen.ContentManagerName);
                }
                Instructions.InstructionManager.Reset();
                CurrentScreen = null;
                if (!string.IsNullOrEmpty(nextScreen))
                {
                    LoadScreen(FindType(nextScreen));
                }
            }
        }

        static void LoadScreen(Type screenType)
        {
            var screen = (Screen)Activator.CreateInstance(screenType);
            // Entities made while the screen initializes read the current screen's content manager.
            CurrentScreen = screen;
            screen.Initialize(true);
        }

        static Type FindType(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(fullName);
                if (type != null) return type;
            }
            throw new InvalidOperationException("No screen type " + fullName);
        }
    }
}
