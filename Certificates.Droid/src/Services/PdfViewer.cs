/*
 * Opens a PDF at the given path in a viewer app by turning it into a FileProvider content URI. It
 * then starts a view intent from the main activity with the PDF MIME type. The provider authority
 * string is the same one the file sharing code uses.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Support.V4.Content;
using Certificates.Services.PlatformSpecific;
using Java.IO;
using Android.OS;

namespace Certificates.Droid.Services
{
  public class PdfViewer : IPdfViewer
  {
    private readonly Context _context;

    public PdfViewer()
    {
      _context = global::Android.App.Application.Context;
    }

    public void ViewPdf(string fileName)
    {
      var file = new File(fileName);
      file.SetReadable(true);

      // Get URI of file
      Android.Net.Uri uri = FileProvider.GetUriForFile(_context, "com.zalrevelmedical.certification.myfileprovider", file);

      // Open file with user selected app
      Intent intent = new Intent(Intent.ActionView);
      intent.SetDataAndType(uri, "application/pdf");
      // The read-grant flag on the intent lets whichever viewer handles it open the content URI.
      // NewDocument asks for the viewer to open as its own recents entry.
      intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.NewDocument | ActivityFlags.GrantReadUriPermission);
      MainActivity.Instance.GrantUriPermission(MainActivity.Instance.PackageName, uri, ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
      MainActivity.Instance.StartActivity(intent);
    }
  }
}
