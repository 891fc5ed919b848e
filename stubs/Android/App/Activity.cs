// Stand-in for Xamarin.Android: Activity and its attribute. The host calls PerformCreate and
// PerformDestroy where Android would create and destroy the activity.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Activity
    {
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public void PerformDestroy()
        {
            OnDestroy();
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnDestroy()
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public void SetContentView(View view)
        {
        }

        /// <summary>There is no other activity to open here: the intent is printed, so a run shows what Android would have opened.</summary>
        public void StartActivity(Intent intent)
        {
            Console.WriteLine("Android would start: " + intent);
        }
    }
}
