/*
 * Opens the camera scanner limited to QR codes and returns the decoded text, or null when scanning
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZXing;
using ZXing.Mobile;

namespace Certificates.Services
{
    public class CodeScannerService
    {
        public async Task<string> ScanQrCodeAsync()
        {
            var scannerOptions = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<BarcodeFormat>
                {
                    BarcodeFormat.QR_CODE,
                }
            };
            var scanner = new MobileBarcodeScanner
            {
                TopText = "Scan the QR Code on the Manikin",
                BottomText = "Aim the red line at the QR code"
            };
            try
            {
                // If Scan yields a null result, reading Text throws and the catch returns null as
                // well.
                var result = await scanner.Scan(scannerOptions);
                return result.Text;
            }
            catch (Exception e)
            {
                return null;
            }
        }
    }
}
