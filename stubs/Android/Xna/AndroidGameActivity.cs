// Stand-in for MonoGame's Android activity, which hosts the game on Android.
namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Android.App.Activity
    {
    }
}
