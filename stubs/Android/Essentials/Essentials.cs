// Stand-in for the phone's Xamarin.Essentials (on a phone, the platform's assembly replaces the package's netstandard
// reference assembly): the members that the app and its Android head call, over the stand-in phone.
using System;
using System.Threading.Tasks;
using Android.Views;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        internal static Android.App.Activity CurrentActivity { get; private set; }

        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) => CurrentActivity = activity;
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Phone.Print("opened " + uri);
            return Task.CompletedTask;
        }
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn
        {
            get => (Platform.CurrentActivity.Window.Flags & WindowManagerFlags.KeepScreenOn) != 0;
            set
            {
                if (value)
                    Platform.CurrentActivity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
                else
                    Platform.CurrentActivity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
        }
    }
}
