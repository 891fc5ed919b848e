// Stand-in for the FlatRedBall engine: the device's vibration motor (a desktop has none, so nothing vibrates).
namespace FlatRedBall.PlatformServices
{
    public static class VibrateMotor
    {
        /// <summary>Whether the game may vibrate the device; the options set it.</summary>
        public static bool IsEnabled { get; set; } = true;
    }
}
