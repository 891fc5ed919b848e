/*
 * Says what a drag is doing; Undecided is the default value, 0.
 */
namespace NewBaron.Screens
{
    public enum DraggingMode
    {
        Undecided, Scrolling, MovingIconFrame
    }
}
