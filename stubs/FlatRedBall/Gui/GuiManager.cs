// Stand-in for the FlatRedBall engine: the cursor and the windows it can be over.
using System.Collections.Generic;
using FlatRedBall.Graphics;

namespace FlatRedBall.Gui
{
    public static class GuiManager
    {
        static readonly List<IWindow> mWindows = new List<IWindow>();
        static readonly List<IWindow> mDominantWindows = new List<IWindow>();

        public static Cursor Cursor { get; } = new Cursor();

        /// <summary>Windows that alone get input while one of them is visible.</summary>
        public static IList<IWindow> DominantWindows => mDominantWindows;

        /// <summary>True while a dominant window is visible; invisible ones (a closed pause menu) do not count.</summary>
        public static bool DominantWindowActive
        {
            get
            {
                foreach (var window in mDominantWindows)
                {
                    if (IsShown(window)) return true;
                }
                return false;
            }
        }

        public static void AddWindow(IWindow window)
        {
            if (window != null && !mWindows.Contains(window)) mWindows.Add(window);
        }

        /// <summary>The window leaves the GuiManager, and the dominant windows if it was one.</summary>
        public static void RemoveWindow(IWindow window)
        {
            mWindows.Remove(window);
            mDominantWindows.Remove(window);
            Cursor.Forget(window);
        }

        public static void AddDominantWindow(IWindow window)
        {
            AddWindow(window);
            if (window != null && !mDominantWindows.Contains(window)) mDominantWindows.Add(window);
        }

        /// <summary>Windows are not drawn, so there is nothing to sort.</summary>
        public static void SortZAndLayerBased()
        {
        }

        /// <summary>One frame of the cursor: read it, find the window it is over, and raise that window's events.</summary>
        internal static void Control()
        {
            Cursor.Update();

            var over = FindWindowOver();
            if (over != Cursor.WindowOver)
            {
                Cursor.WindowOver = over;
                over?.CallRollOn();
            }

            if (Cursor.PrimaryPush)
            {
                Cursor.WindowPushed = over;
                over?.CallPush();
            }
            else if (Cursor.PrimaryReleased)
            {
                var pushed = Cursor.WindowPushed;
                Cursor.WindowPushed = null;
                if (pushed != null)
                {
                    if (pushed == over && Cursor.PrimaryClick)
                    {
                        pushed.CallClick();
                        if (Cursor.PrimaryClickNoSlide) pushed.CallClickNoSlide();
                    }
                    pushed.CallLosePush();
                }
            }
        }

        /// <summary>
        /// The topmost window that takes input and has the cursor over it: the one with the highest Z,
        /// and of equal Zs the one added last. While a dominant window is visible, only the dominant
        /// windows and the windows attached to them count.
        /// </summary>
        static IWindow FindWindowOver()
        {
            bool dominantActive = DominantWindowActive;
            IWindow found = null;
            float foundZ = float.MinValue;
            foreach (var window in mWindows.ToArray())
            {
                if (!IsShown(window)) continue;
                if (dominantActive && !IsDominantOrChildOfDominant(window)) continue;
                if (!window.HasCursorOver(Cursor)) continue;
                float z = window is PositionedObject positionedObject ? positionedObject.Z : 0;
                if (found == null || z >= foundZ)
                {
                    found = window;
                    foundZ = z;
                }
            }
            return found;
        }

        static bool IsShown(IWindow window) => !(window is IVisible visible) || visible.AbsoluteVisible;

        static bool IsDominantOrChildOfDominant(IWindow window)
        {
            if (mDominantWindows.Contains(window)) return true;
            var parent = (window as PositionedObject)?.Parent;
            while (parent != null)
            {
                if (parent is IWindow parentWindow && mDominantWindows.Contains(parentWindow) && IsShown(parentWindow)) return true;
                parent = parent.Parent;
            }
            return false;
        }
    }
}
