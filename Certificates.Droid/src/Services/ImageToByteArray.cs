/*
 * Decodes a bundled drawable through the main activity's resources, encodes it as PNG into a
 * memory stream and returns the bytes. The two methods differ only in which drawable they load.
 */
using System.IO;
using Android.Graphics;
using Certificates.Services.PlatformSpecific;

namespace Certificates.Droid.Services
{
  public class ImageToByteArray : IImageToByteArray
  {
    public byte[] GetZalrevelIcon()
    {
      Bitmap bitmap = BitmapFactory.DecodeResource(MainActivity.Instance.Resources, Resource.Drawable.zalrevel_logo);
      MemoryStream stream = new MemoryStream();
      // PNG is lossless, so the quality value 100 has no effect on the output.
      bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
      return stream.ToArray();
    }

    public byte[] GetRibbonIcon()
    {
      Bitmap bitmap = BitmapFactory.DecodeResource(MainActivity.Instance.Resources, Resource.Drawable.ribbon);
      MemoryStream stream = new MemoryStream();
      bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
      return stream.ToArray();
    }
  }
}
