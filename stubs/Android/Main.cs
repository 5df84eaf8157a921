// The stand-in phone's start, compiled into the Android head (an Android app has no Main of its own): hands the
// plugin stand-ins the phone's parts (the Bluetooth LE scanner, the network switch, the calendar and the camera on
// the screen), then launches the head's MainLauncher activity (see Phone.cs).
using System;
using System.Reflection;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Plugin.BLE;
using Xamarin.Forms.Platform.Android;

namespace Android.App
{
    internal static class PhoneLauncher
    {
        private static void Main()
        {
            CrossBluetoothLE.Scanner = new LeScanner();
            Phone.Actions["network"] = state =>
            {
                if (state == "on" || state == "off")
                    ((Plugin.Connectivity.ConnectivityImplementation)Plugin.Connectivity.CrossConnectivity.Current).SetConnected(state == "on");
                else
                    Phone.Print("! network on|off");
            };
            ((Plugin.Calendars.CalendarsImplementation)Plugin.Calendars.CrossCalendars.Current).EventAdded +=
                e => Phone.Print($"calendar: {e.Name} | {e.Start:yyyy-MM-dd} | {e.Description}");
            ZXing.Mobile.MobileBarcodeScanner.Scanned += text => Phone.Print("camera: " + (text ?? "no code seen"));
            Phone.Run(Assembly.GetExecutingAssembly());
        }

        // Plugin.BLE's scanner, on the phone's Bluetooth LE scanner.
        private class LeScanner : ScanCallback, IBleScanner
        {
            private Action<BleScanResult> _onResult;

            public bool IsOn => BluetoothAdapter.DefaultAdapter.IsEnabled;

            public void Start(Action<BleScanResult> onResult)
            {
                _onResult = onResult;
                BluetoothAdapter.DefaultAdapter.BluetoothLeScanner.StartScan(this);
            }

            public void Stop() => BluetoothAdapter.DefaultAdapter.BluetoothLeScanner.StopScan(this);

            public override void OnScanResult(ScanCallbackType callbackType, ScanResult result) => _onResult?.Invoke(new BleScanResult
            {
                Address = result.Device.Address, Name = result.Device.Name, Rssi = result.Rssi, ScanRecord = result.ScanRecord.GetBytes(), NativeDevice = result.Device
            });
        }
    }
}
