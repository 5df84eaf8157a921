// Stand-in for the ZXing.Net.Mobile packages (not served by NuGet): the camera is the phone's, so Scan reads
// the picture the camera sees from the PNG file named by CAMERA_IMAGE and decodes it with ZXing.Net.
// The stand-in phone prints each scan through Scanned. Android types (Application, Permission[]) are object here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using StbImageSharp;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; }
    }

    public class MobileBarcodeScanner
    {
        public static event Action<string> Scanned;

        public string TopText { get; set; }
        public string BottomText { get; set; }

        public static void Initialize(object application)
        {
        }

        public Task<Result> Scan(MobileBarcodeScanningOptions options)
        {
            return Task.Run(() =>
            {
                Result result = null;
                try
                {
                    result = Decode(Environment.GetEnvironmentVariable("CAMERA_IMAGE"), options);
                }
                finally
                {
                    Scanned?.Invoke(result?.Text);
                }
                return result;
            });
        }

        private static Result Decode(string imagePath, MobileBarcodeScanningOptions options)
        {
            if (string.IsNullOrEmpty(imagePath) || !File.Exists(imagePath))
                return null;
            ImageResult image;
            using (var stream = File.OpenRead(imagePath))
                image = ImageResult.FromStream(stream, ColorComponents.RedGreenBlueAlpha);
            var reader = new BarcodeReaderGeneric();
            if (options?.PossibleFormats != null)
                reader.Options.PossibleFormats = options.PossibleFormats;
            return reader.Decode(new RGBLuminanceSource(image.Data, image.Width, image.Height, RGBLuminanceSource.BitmapFormat.RGBA32));
        }
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        // The camera permission needs no handling here: the picture is read from a file.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, object grantResults)
        {
        }
    }
}
