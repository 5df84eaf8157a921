using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Certificates.Services.PlatformSpecific;
using Shared.Payment.Vipps;

namespace Certificates.Droid.Services
{
  /// <summary>
  /// Vipps on the phone: its installed version from the package manager, its app store page, and the payment
  /// opened in it, whose result comes back through MainActivity.
  /// </summary>
  public class LaunchVipps : ILaunchVipps
  {
    public string GetVippsVersion(string packageName)
    {
      try
      {
        return Application.Context.PackageManager.GetPackageInfo(packageName, PackageInfoFlags.Activities).VersionName;
      }
      catch (PackageManager.NameNotFoundException)
      {
        return string.Empty;
      }
    }

    public void LaunchAppStore(string packageName)
    {
      var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + packageName));
      intent.AddFlags(ActivityFlags.NewTask);
      MainActivity.Instance.StartActivity(intent);
    }

    public Task<bool> Pay(string url)
    {
      var paid = new TaskCompletionSource<bool>();
      var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
      intent.SetPackage(VippsConstants.VIPPS_PACKAGES);
      MainActivity.Instance.StartActivity(intent, (requestCode, resultCode, data) =>
        paid.TrySetResult(requestCode == VippsConstants.VIPPS_REQUEST_CODE && resultCode == Result.Ok));
      return paid.Task;
    }
  }
}
