/*
 * Shares a file on Android by exposing its path as a content URI through a FileProvider and
 * opening a system chooser with a send intent of the given MIME type. The public Share method
 * forwards to a private helper. The helper uses the application context to build the URI and the
 * main activity instance to grant access and start the chooser.
 */
using Android.Content;
using Certificates.Services.PlatformSpecific;
using Java.IO;
using Android.Support.V4.Content;
using Android.Net;
using Android.OS;

namespace Certificates.Droid.Services
{
  public class FileShare : IFileShare
  {
    private readonly Context _context;

    public FileShare()
    {
      _context = global::Android.App.Application.Context;
    }

    public void Share(string filePath, string fileType) => shareFile(filePath, fileType);

    private void shareFile(string filePath, string fileType)
    {
      MainActivity activity = MainActivity.Instance;

      var file = new File(filePath);
      // Returns without any feedback when the file is unreadable or missing, so nothing is shown
      // to the user.
      if (!file.CanRead() || !file.Exists())
      {
        return;
      }

      var contentUri = FileProvider.GetUriForFile(_context, "com.zalrevelmedical.certification.myfileprovider", file);
      file.SetReadable(true, false);

      var intent = new Intent(Intent.ActionSend);
      intent.PutExtra(Intent.ExtraStream, contentUri);
      intent.AddFlags(ActivityFlags.NewTask);
      intent.SetType(fileType);
      activity.GrantUriPermission(MainActivity.Instance.PackageName, contentUri, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
      activity.StartActivity(Intent.CreateChooser(intent, "Share file"));
    }
  }
}
