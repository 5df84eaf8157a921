// Stand-in for Mono.Android (the phone's Android API), which can't run here: the members that the Android head
// calls. Files live in the phone's app data folder; intents, toasts and permission requests show on the phone's
// text screen (Phone.cs), where the phone's user grants every permission asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Xamarin.Forms.Platform.Android;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Bluetooth = "android.permission.BLUETOOTH";
            public const string BluetoothAdmin = "android.permission.BLUETOOTH_ADMIN";
            public const string Camera = "android.permission.CAMERA";
            public const string ReadCalendar = "android.permission.READ_CALENDAR";
            public const string WriteCalendar = "android.permission.WRITE_CALENDAR";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.App
{
    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
    }

    public class Application : Content.ContextWrapper
    {
        public static Content.Context Context { get; internal set; }
    }

    public class Activity : Content.ContextWrapper
    {
        public Views.Window Window { get; } = new Views.Window();
        public Application Application => (Application)Application.Context;
        /// <summary>
        /// Does nothing in this stub, unlike Android, which applies the theme to the activity.
        /// </summary>
        public void SetTheme(int resId) { }
        protected virtual void OnCreate(OS.Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Content.Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        internal void Create(OS.Bundle bundle) => OnCreate(bundle);

        // The started app is the phone's user's to answer: on the stand-in nobody acts in it, so it comes back canceled.
        public void StartActivityForResult(Content.Intent intent, int requestCode)
        {
            StartActivity(intent);
            Phone.Post(() => OnActivityResult(requestCode, Result.Canceled, null));
        }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public virtual string PackageName => Phone.PackageName;
        public Res.Resources Resources { get; } = new Res.Resources();
        public PackageManager PackageManager { get; } = new PackageManager();
        public Java.IO.File FilesDir => Phone.Folder("files");
        public Java.IO.File GetExternalFilesDir(string type) => Phone.Folder(Path.Combine("external", type ?? ""));
        public Permission CheckSelfPermission(string permission) => Phone.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
        public void StartActivity(Intent intent) => Phone.Print("intent: " + intent);
        /// <summary>
        /// Grants nothing in this stub, unlike Android, which gives the package access to the
        /// content URI.
        /// </summary>
        public void GrantUriPermission(string toPackage, Net.Uri uri, ActivityFlags modeFlags) { }
    }

    public class ContextWrapper : Context { }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1, GrantWriteUriPermission = 2, NewDocument = 0x80000, NewTask = 0x10000000 }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW", ActionSend = "android.intent.action.SEND",
            ActionChooser = "android.intent.action.CHOOSER", CategoryBrowsable = "android.intent.category.BROWSABLE",
            CategoryDefault = "android.intent.category.DEFAULT", ExtraStream = "android.intent.extra.STREAM",
            ExtraText = "android.intent.extra.TEXT", ExtraSubject = "android.intent.extra.SUBJECT",
            ExtraIntent = "android.intent.extra.INTENT", ExtraTitle = "android.intent.extra.TITLE";
        private readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent(string action) { Action = action; }
        public Intent(string action, Net.Uri uri) : this(action) { Data = uri; }
        public string Action { get; }
        public Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public string Package { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Intent PutExtra(string name, object value) { _extras[name] = value; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetDataAndType(Net.Uri data, string type) { Data = data; Type = type; return this; }
        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraTitle, title).PutExtra(ExtraIntent, target);

        public override string ToString() => string.Join(" ", new[] { Action, Data?.ToString(), Type == null ? null : "type=" + Type, Package == null ? null : "package=" + Package }
            .Concat(_extras.Select(e => e.Key + "=" + (e.Value is Intent i ? "[" + i + "]" : e.Value)))
            .Where(s => s != null));
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics();
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        /// <summary>
        /// These are fixed here at 1080 by 1920 pixels and density 3, while on Android they come
        /// from the device's display.
        /// </summary>
        public int WidthPixels => 1080;
        public int HeightPixels => 1920;
        public float Density => 3f;
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
    public class ActivityInfo { }
    [Flags]
    public enum PackageInfoFlags { Activities = 1 }

    public class PackageInfo
    {
        public string VersionName { get; set; }
    }

    // Installed on the stand-in phone: the app itself and the Vipps payment app (no.dnb.vipps), a billing app whose
    // stand-in is StartActivityForResult: every payment started in it comes back canceled.
    public class PackageManager
    {
        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            packageName == Phone.PackageName ? new PackageInfo { VersionName = "1.0" }
            : packageName == "no.dnb.vipps" ? new PackageInfo { VersionName = "2.0.0" } : throw new NameNotFoundException(packageName);
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string _uri;
        private Uri(string uri) { _uri = uri; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => _uri;
    }
}

namespace Android.OS
{
    public class Bundle { }
    public enum BuildVersionCodes { M = 23, Q = 29 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always Q (29) in this stub, while on Android it is the device's API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 0x80, TranslucentStatus = 0x4000000, DrawsSystemBarBackgrounds = unchecked((int)0x80000000) }
    [Flags]
    public enum SystemUiFlags { Visible = 0, LightStatusBar = 0x2000 }
    [Flags]
    public enum StatusBarVisibility { Visible = 0 }

    public class View
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class Window
    {
        public WindowManagerFlags Flags { get; private set; }
        public View DecorView { get; } = new View();
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        /// <summary>
        /// The color is ignored in this stub, unlike Android, which sets the status bar color.
        /// </summary>
        public void SetStatusBarColor(Graphics.Color color) { }
    }
}

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast
    {
        private readonly string _text;
        private Toast(string text) { _text = text; }
        /// <summary>
        /// The context and duration are ignored here and only the text is kept, unlike Android,
        /// which shows the toast for the given duration.
        /// </summary>
        public static Toast MakeText(Content.Context context, string text, ToastLength duration) => new Toast(text);
        public void Show() => Phone.Print("toast: " + _text);
    }
}

namespace Android.Support.V4.App
{
    public static class ActivityCompat
    {
        // The system asks the phone's user, who grants them all; the answer comes back on the main thread.
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => Phone.Post(() =>
        {
            foreach (var permission in permissions)
                if (Phone.Granted.Add(permission))
                    Phone.Print("permission granted: " + permission);
            activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray());
        });
    }
}

namespace Android.Support.V4.Content
{
    public static class FileProvider
    {
        public static Net.Uri GetUriForFile(Android.Content.Context context, string authority, Java.IO.File file) =>
            Net.Uri.Parse("content://" + authority + "/" + Path.GetRelativePath(Phone.DataFolder, file.AbsolutePath).Replace('\\', '/'));
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public string AbsolutePath { get; }
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);
        public bool CanRead() => Exists();
        /// <summary>
        /// Both arguments are ignored and no permission changes, and the result only says whether
        /// the path exists; Java changes the read permission instead.
        /// </summary>
        public bool SetReadable(bool readable, bool ownerOnly = true) => Exists();
        /// <summary>
        /// Returns true even when the directory already existed, unlike Java, which then returns
        /// false.
        /// </summary>
        public bool Mkdirs() => Directory.CreateDirectory(AbsolutePath).Exists;
    }
}
