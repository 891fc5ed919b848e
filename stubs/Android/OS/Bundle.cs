// Stand-in for Xamarin.Android: the saved state an activity is created with.
namespace Android.OS
{
    public class Bundle
    {
    }
}
