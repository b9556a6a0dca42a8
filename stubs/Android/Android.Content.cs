// Stands in for Android.Content (Context, Intent, ContentResolver, PackageManager, Resources), Android.Net.Uri
// and Android.Util.DisplayMetrics. Started activities are recorded and printed; installed apps come from CREDITS_APPS.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        /// <summary>
        /// Every intent started on this device, in order.
        /// </summary>
        public static IList<Intent> StartedIntents { get; } = new List<Intent>();

        public abstract Context ApplicationContext { get; }

        public Resources Resources { get; } = new Resources();

        public PackageManager PackageManager { get; } = new PackageManager();

        public ContentResolver ContentResolver { get; } = new ContentResolver();

        /// <summary>
        /// Only records and prints the intent. Android resolves the intent to an activity, starts
        /// it, and throws ActivityNotFoundException when none matches, which never happens here.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            lock (StartedIntents) StartedIntents.Add(intent);
            Console.WriteLine("START " + intent);
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        NewTask = 0x10000000
    }

    /// <summary>
    /// Empty in this stub; Android's ContentResolver gives access to content providers such as the
    /// media store.
    /// </summary>
    public class ContentResolver : Java.Lang.Object
    {
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public string Package { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public IDictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent PutExtra(string name, IParcelable value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }

        /// <summary>
        /// Android's own form, e.g. "Intent { act=android.intent.action.VIEW dat=tel:123 }".
        /// </summary>
        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (Data != null) parts.Add("dat=" + Data);
            if (Package != null) parts.Add("pkg=" + Package);
            if (Type != null) parts.Add("typ=" + Type);
            if (Flags != 0) parts.Add("flg=0x" + ((int)Flags).ToString("x"));
            // Android puts pkg after typ and prints only "(has extras)". This stub lists each
            // extra's key and value instead.
            if (Extras.Count > 0) parts.Add("extras={" + string.Join(", ", Extras.Select(e => e.Key + "=" + e.Value)) + "}");
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }
}

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// The launch intent of an installed app (the packages listed in CREDITS_APPS, comma-separated), else null.
        /// </summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var installed = (Environment.GetEnvironmentVariable("CREDITS_APPS") ?? "").Split(',').Select(p => p.Trim());
            return installed.Contains(packageName) ? new Intent(Intent.ActionMain).SetPackage(packageName) : null;
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Util
{
    /// <summary>
    /// A 360 x 640 dp phone screen at density 2.
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density => 2f;
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, IParcelable
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => _text;
    }
}
