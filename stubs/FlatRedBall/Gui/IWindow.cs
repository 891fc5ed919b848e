// Stand-in for the FlatRedBall engine: the interfaces of things the cursor can be over, and the window event.
namespace FlatRedBall.Gui
{
    public delegate void WindowEvent(IWindow window);

    /// <summary>Something that says for itself whether the cursor is over it.</summary>
    public interface IClickable
    {
        bool HasCursorOver(Cursor cursor);
    }

    /// <summary>
    /// A button or other window that gets the cursor's events. A window joins the GuiManager with
    /// GuiManager.AddWindow and leaves with RemoveWindow; each frame the GuiManager asks the windows
    /// which one the cursor is over and calls the matching Call method, which raises the event.
    /// </summary>
    public interface IWindow
    {
        event WindowEvent Click;
        event WindowEvent ClickNoSlide;
        event WindowEvent Push;
        event WindowEvent LosePush;
        event WindowEvent RollOn;

        /// <summary>True if the cursor is over the window and the window takes input now (it checks its own visibility and layer).</summary>
        bool HasCursorOver(Cursor cursor);

        /// <summary>The button was released over the window that was pushed.</summary>
        void CallClick();

        /// <summary>As CallClick, when the cursor did not slide between push and release.</summary>
        void CallClickNoSlide();

        /// <summary>The button went down over the window.</summary>
        void CallPush();

        /// <summary>The button was released after a push on the window, wherever the cursor is.</summary>
        void CallLosePush();

        /// <summary>The cursor came over the window.</summary>
        void CallRollOn();
    }
}
