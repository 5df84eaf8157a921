/*
 * Reports whether the scanning permissions are held, asking MainActivity for them when any are
 * missing, and switches on the default Bluetooth adapter when it is present but off.
 */
using System.Threading.Tasks;
using Android;
using Android.Bluetooth;
using Certificates.Services.PlatformSpecific;

namespace Certificates.Droid.BLEScanner
{
  /// <summary>
  /// Bluetooth LE on the phone: the permissions that scanning needs, and the adapter switched on.
  /// </summary>
  public class BleProvider : IBleProvider
  {
    private static readonly string[] Permissions =
    {
      Manifest.Permission.Bluetooth, Manifest.Permission.BluetoothAdmin,
      Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation
    };

    public Task<bool> AwaitPermissions()
    {
      if (MainActivity.Instance.SelfCheckPermissions(Permissions))
        return Task.FromResult(true);
      // Only reached when a permission is missing; the task's result comes from MainActivity's
      // request flow.
      return MainActivity.Instance.AwaitPermissions(Permissions, new TaskCompletionSource<bool>());
    }

    public void Enable()
    {
      var adapter = BluetoothAdapter.DefaultAdapter;
      if (adapter != null && !adapter.IsEnabled)
        adapter.Enable();
    }
  }
}
