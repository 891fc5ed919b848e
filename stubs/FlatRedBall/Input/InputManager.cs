// Stand-in for the FlatRedBall engine: keyboard and game pad input.
namespace FlatRedBall.Input
{
    public static partial class InputManager
    {
        internal static void Update()
        {
        }
    }
}
