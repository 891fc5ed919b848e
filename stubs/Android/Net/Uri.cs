// Stand-in for Xamarin.Android: Android.Net.Uri.
namespace Android.Net
{
    /// <summary>
    /// Only the text is kept, with none of the Scheme, Host or Path parts of Android's Uri.
    /// </summary>
    public class Uri
    {
        readonly string mText;

        Uri(string text)
        {
            mText = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString() => mText;
    }
}
