/*
 * Shows a message as an Android toast on the application context, using either the long or the
 * short standard duration.
 */
using Certificates.Services.PlatformSpecific;

using Android.App;
using Android.Widget;

namespace Certificates.Droid.Services
{
  public class Popup : IPopup
  {
    public void LongAlert(string message)
    {
      Toast.MakeText(Application.Context, message, ToastLength.Long).Show();
    }

    public void ShortAlert(string message)
    {
      Toast.MakeText(Application.Context, message, ToastLength.Short).Show();
    }
  }
}
