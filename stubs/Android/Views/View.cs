// Stand-in for Xamarin.Android: a view an activity shows.
namespace Android.Views
{
    public class View
    {
    }
}
