/*
 * Registers the Android implementations of the app's platform service interfaces in the Prism
 * container, so shared code gets one shared instance per interface. MainActivity passes a new
 * instance of this class to the App constructor.
 */
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Certificates.Droid.BLEScanner;
using Certificates.Droid.Services;
using Certificates.Provider;
using Certificates.Services.PlatformSpecific;
using Prism;
using Prism.Ioc;

namespace Certificates.Droid
{
    /// <summary>
    /// Container registration for the Android platform.
    /// </summary>
    public class DroidInitializer : IPlatformInitializer
    {
        /// <summary>
        /// Prism calls this once while the app starts, before any of these services are resolved.
        /// </summary>
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Register any platform specific implementations
            containerRegistry.RegisterSingleton(typeof(IPopup), typeof(Popup));
            containerRegistry.RegisterSingleton(typeof(IDeviceIO), typeof(DeviceIO));
            containerRegistry.RegisterSingleton(typeof(IBleProvider), typeof(BleProvider));
            containerRegistry.RegisterSingleton(typeof(IFileShare), typeof(FileShare));
            containerRegistry.RegisterSingleton(typeof(IImageToByteArray), typeof(ImageToByteArray));
            // The class name is fully qualified because Certificates.Services is not imported in
            // this file.
            containerRegistry.RegisterSingleton(typeof(IPdfMaker), typeof(Certificates.Services.PdfMaker));
            containerRegistry.RegisterSingleton(typeof(IPdfViewer), typeof(PdfViewer));
            containerRegistry.RegisterSingleton(typeof(ILaunchVipps), typeof(LaunchVipps));
            
            // The generic overload registers a singleton just like the typeof calls above.
            containerRegistry.RegisterSingleton<INativeManikinDataProvider, DroidManikinDataProvider>();
        }
    }
}
