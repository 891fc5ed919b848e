// Stand-in for the FlatRedBall engine: the cursor and the windows it can be over.
namespace FlatRedBall.Gui
{
    public static partial class GuiManager
    {
        internal static void Control()
        {
        }
    }
}
