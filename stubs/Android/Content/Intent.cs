// Stand-in for Xamarin.Android: Intent, which says what another app should open.
using System.Collections.Generic;
using System.Linq;

namespace Android.Content
{
    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";

        readonly Dictionary<string, string> mExtras = new Dictionary<string, string>();

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri data)
        {
            Action = action;
            Data = data;
        }

        public string Action { get; }
        public Android.Net.Uri Data { get; }
        public string Type { get; private set; }
        public IReadOnlyDictionary<string, string> Extras => mExtras;

        public Intent PutExtra(string name, string value)
        {
            mExtras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            // Unlike Android, which keeps a string array extra as an array, this stub joins the
            // items into one comma-separated string.
            mExtras[name] = string.Join(", ", value);
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public override string ToString()
        {
            var extras = string.Join("; ", mExtras.Select(extra => extra.Key + "=" + extra.Value));
            return $"{Action} type={Type} data={Data} extras=[{extras}]";
        }
    }
}
