/*
 * Checks and requests storage, camera and calendar permissions through MainActivity, writes PDF
 * bytes into the app's internal or external files folder and returns the full path, opens or mails
 * such files, shares a text link, and hashes bytes with SHA-256. LaunchDownloadedPdf chains the
 * external write with the viewer. Mailing hands the file out through the file provider, so its
 * path must lie in a folder that provider serves.
 */
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Support.V4.Content;
using Certificates.Services.PlatformSpecific;
using Shared.AppResources;

namespace Certificates.Droid.Services
{
  /// <summary>
  /// The phone's permissions and the certificate's files: private ones in the app's files folder, the ones other apps
  /// open in its external files folder, handed on through the app's file provider.
  /// </summary>
  public class DeviceIO : IDeviceIO
  {
    /// <summary>
    /// Must match the authority the app's file provider is declared with; GetUriForFile below finds
    /// the provider by this string.
    /// </summary>
    private const string FileProviderAuthority = "com.zalrevelmedical.certification.myfileprovider";

    public Task<bool> AwaitStandardPermissions() => AwaitPermissions(Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage);

    public Task<bool> AwaitCameraPermissions() => AwaitPermissions(Manifest.Permission.Camera);

    public Task<bool> AwaitCalendarPermissions() => AwaitPermissions(Manifest.Permission.ReadCalendar, Manifest.Permission.WriteCalendar);

    /// <summary>
    /// Resolves at once with true when every permission is already granted; otherwise the answer
    /// comes from MainActivity's request.
    /// </summary>
    private static Task<bool> AwaitPermissions(params string[] permissions)
    {
      if (MainActivity.Instance.SelfCheckPermissions(permissions))
        return Task.FromResult(true);
      return MainActivity.Instance.AwaitPermissions(permissions, new TaskCompletionSource<bool>());
    }

    public Task<string> CreatePdfLocal(byte[] pdf, string fileName) => Write(Application.Context.FilesDir, pdf, fileName);

    public Task<string> CreateExternalFile(byte[] pdf, string fileName) => Write(Application.Context.GetExternalFilesDir(null), pdf, fileName);

    /// <summary>
    /// Creates the folder if needed, then writes, replacing any file of the same name, and returns
    /// the absolute path, e.g. folder …/files with name cert.pdf gives …/files/cert.pdf.
    /// </summary>
    private static async Task<string> Write(Java.IO.File folder, byte[] pdf, string fileName)
    {
      folder.Mkdirs();
      var path = Path.Combine(folder.AbsolutePath, fileName);
      await File.WriteAllBytesAsync(path, pdf);
      return path;
    }

    public async Task<string> LaunchDownloadedPdf(byte[] pdf, string fileName)
    {
      var path = await CreateExternalFile(pdf, fileName);
      OpenDownloadedPdf(path);
      return path;
    }

    public void OpenDownloadedPdf(string path) => new PdfViewer().ViewPdf(path);

    public void SendEmailWithAttachment(string path)
    {
      var uri = FileProvider.GetUriForFile(Application.Context, FileProviderAuthority, new Java.IO.File(path));
      var intent = new Intent(Intent.ActionSend);
      intent.SetType("message/rfc822");
      intent.PutExtra(Intent.ExtraSubject, Localization.cprCertificate);
      intent.PutExtra(Intent.ExtraStream, uri);
      // Without this flag the receiving mail app could not read the content URI.
      intent.AddFlags(ActivityFlags.GrantReadUriPermission);
      MainActivity.Instance.StartActivity(Intent.CreateChooser(intent, "Send certificate"));
    }

    public void SharePayment(string link)
    {
      var intent = new Intent(Intent.ActionSend);
      intent.SetType("text/plain");
      intent.PutExtra(Intent.ExtraText, link);
      MainActivity.Instance.StartActivity(Intent.CreateChooser(intent, "Share payment link"));
    }

    /// <summary>
    /// Returns the 32-byte SHA-256 digest, using a new hasher for each call.
    /// </summary>
    public byte[] CalculateHash(byte[] bytes)
    {
      using (var sha256 = SHA256.Create())
        return sha256.ComputeHash(bytes);
    }
  }
}
