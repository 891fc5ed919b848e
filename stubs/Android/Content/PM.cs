// Stand-in for Xamarin.Android: the activity settings that Activity1's attribute names.
using System;

namespace Android.Content.PM
{
    /// <summary>
    /// Xamarin.Android's ConfigChanges has many more members, such as Locale; this stub has only
    /// these four.
    /// </summary>
    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum LaunchMode
    {
        Multiple,
        SingleTop,
        SingleTask,
        SingleInstance
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        SensorLandscape = 6
    }
}
