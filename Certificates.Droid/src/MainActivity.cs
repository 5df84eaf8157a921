using Android;
using Android.App;
using Android.Bluetooth;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Certificates.Droid.BLEScanner;
using FFImageLoading.Forms.Platform;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Shared.Payment.Vipps;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Content.PM.ActivityInfo;
using Prism;
using Prism.Ioc;
using System;

namespace Certificates.Droid
{
    [Activity(Label = "@string/app_name", Theme = "@style/splashscreen", MainLauncher = true,
          NoHistory = false, AlwaysRetainTaskState = true, ScreenOrientation = ScreenOrientation.Portrait)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        Categories = new[] { Android.Content.Intent.CategoryBrowsable, Android.Content.Intent.CategoryDefault },
        DataScheme = "com.zalrevelmedical.certification")]
    public class MainActivity : FormsAppCompatActivity
    {
        internal static MainActivity Instance { get; private set; }
        public EventHandler<string[]> RecievedPermissons;
        public const int MY_PERMISSION_REQUEST_CODE = 42;
        private Action<int /*requestCode*/, Result /*resultCode*/, Android.Content.Intent/*data */> _resultCallback; //ready to listen for Vipps result
        protected override void OnCreate(Bundle bundle)
        {
            Instance = this;
            AppCenter.Start("00000000-0000-0000-0000-000000000000", typeof(Analytics), typeof(Crashes));

            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            App.ScreenHeight = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);
            App.ScreenWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);

            this.SetTheme(Resource.Style.AppTheme);

            base.OnCreate(bundle);


            global::Xamarin.Forms.Forms.Init(this, bundle);
            Xamarin.Essentials.Platform.Init(this,  bundle);
            CachedImageRenderer.Init(true);
            
            
            LoadApplication(new App(new DroidInitializer()));
            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);

            Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
            Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            // "decorView" represents the underlying View object for the current Window. This View is the
            // root View of your Activity’s hierarchy and you can retrieve it from your Activity’s Window
            // object with getWindow().getDecorView().
            this.Window.DecorView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.LightStatusBar;
            this.Window.SetStatusBarColor(Android.Graphics.Color.White);
        }
        /// <summary>
        /// Vipps: Start an Android Activity for result (in our general callback result method, we open for our Vipps call back result)
        /// </summary>
        /// <param name="intent"></param>
        /// <param name="resultCallback"></param>
        public void StartActivity(Android.Content.Intent intent, Action<int /*requestCode*/, Result /*resultCode*/, Android.Content.Intent/*data */> resultCallback)
        {
            // Save result callback.
            _resultCallback = resultCallback;
            StartActivityForResult(intent, VippsConstants.VIPPS_REQUEST_CODE);
        }
        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (_resultCallback != null)
            {
                // Invoke result callback and reset it to zero to ignore duplicate calls.
                _resultCallback(requestCode, resultCode, data);
                _resultCallback = null;
            }
        }
        /// <summary>
        /// Ask user for permissions for connecting, scanning and using connected BLE devices. These permissions needs to be asked
        /// runtime before calling theese functions
        /// </summary>
        /// <param name="Permissions"></param>
        public void GetPermissions(string[] Permissions)
        {
            Android.Support.V4.App.ActivityCompat.RequestPermissions(this, Permissions, MY_PERMISSION_REQUEST_CODE);
        }
        /// <summary>
        /// Helper function for asking for permissions, for user and waits for it to be resolved.
        /// </summary>
        /// <param name="requiredPermissions"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public async Task<bool> AwaitPermissions(String[] requiredPermissions, TaskCompletionSource<bool> source)
        {
            EventHandler<string[]> handler = null;
            handler = (o, e) =>
            {
                RecievedPermissons -= handler;
                OnReveivedPermissions(o, e, requiredPermissions, source);
            };
            RecievedPermissons += handler;
            GetPermissions(requiredPermissions);
            return await source.Task;
        }
        /// <summary>
        /// Check if application already has the required permissions. 
        /// </summary>
        /// <param name="requiredPermissions"></param>
        /// <returns></returns>
        public bool SelfCheckPermissions(string[] requiredPermissions)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                foreach (var requiredPermission in requiredPermissions)
                {
                    var hasPermission = this.CheckSelfPermission(requiredPermission);
                    if (hasPermission == Permission.Denied)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Callback for when appication asks for permissions on the device. Is called on the applications view thread by default.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="grantedPermissions"></param>
        /// <param name="requiredPermissions"></param>
        /// <param name="source"></param>
        private void OnReveivedPermissions(object sender, string[] grantedPermissions, string[] requiredPermissions, TaskCompletionSource<bool> source)
        {
            source.TrySetResult(SelfCheckPermissions(requiredPermissions));
        }
        /// <summary>
        /// Convenience method for checking permissions that are returned from the native Android popup window asking for permissions.
        /// </summary>
        /// <param name="requestCode"></param>
        /// <param name="permissions"></param>
        /// <param name="grantResults"></param>
        public override void OnRequestPermissionsResult(
            int requestCode,
            string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            ZXing.Net.Mobile.Android.PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            ZXing.Net.Mobile.Android.PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
         
            List<string> grantedPermissions = new List<string>();
            for (int i = 0; i < grantResults.Length; i++)
            {
                var premission = permissions[i];
                var grantResult = grantResults[i];
                if (grantResult == Permission.Granted)
                {
                    grantedPermissions.Add(premission);
                }
            }
            RecievedPermissons?.Invoke(this, grantedPermissions.ToArray());
        }
    }
}
