using System;

namespace Certificates.Services.PlatformSpecific
{
    /// <summary>
    /// Scans the advertisements of the manikin set by SetDeviceFilter and hands on each scan record.
    /// </summary>
    public interface INativeManikinDataProvider
    {
        event EventHandler<byte[]> OnPackageReceived;
        void SetDeviceFilter(object nativeDevice);
        void StartScanning();
        void StopScanning();
    }
}
