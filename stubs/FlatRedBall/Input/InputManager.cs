// Stand-in for the FlatRedBall engine: keyboard and game pad input.
using Microsoft.Xna.Framework;

namespace FlatRedBall.Input
{
    public static class InputManager
    {
        public static Keyboard Keyboard { get; } = new Keyboard();

        public static Xbox360GamePad[] Xbox360GamePads { get; } =
        {
            new Xbox360GamePad(PlayerIndex.One),
            new Xbox360GamePad(PlayerIndex.Two),
            new Xbox360GamePad(PlayerIndex.Three),
            new Xbox360GamePad(PlayerIndex.Four)
        };

        internal static void Update()
        {
            Keyboard.Update();
            foreach (var gamePad in Xbox360GamePads) gamePad.Update();
        }
    }
}
