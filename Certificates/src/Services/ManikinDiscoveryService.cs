/*
 * Searches over Bluetooth LE for the nearest device that passes a manikin advertisement filter,
 * and widens the search each time a scan ends without a strong enough signal.
 * StartLookingForClosestManikin enables Bluetooth, resets the threshold and scan length, and
 * starts a scan. The adapter's ScanTimeoutElapsed event then drives
 * OnStartLookingForClosestManikinTimeOut, which either raises CloseEnoughManikinFound or rescans
 * with looser limits until it raises SearchTimedOut. The current RSSI threshold and the adapter's
 * ScanTimeout are the state shared across these rounds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Certificates.Helpers;
using Certificates.Services.PlatformSpecific;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;
using SELDETO.AdvertisedData.Scoring.DataCollection;

namespace Certificates.Services
{
    public class ManikinDiscoveryService
    {
        private static readonly int InitialSCanDurationMs = 2000;
        private static readonly int ManikinScanDurationIncreaseWhenFailedMs = 2000;
        /// <summary>
        /// RSSI is a negative signal strength where higher means closer. The threshold starts at
        /// -50 and drops by RssiIncreaseWhenFailed after each failed round, down to
        /// MaxRssiTreshold.
        /// </summary>
        private static readonly int InitialRssiTreshold = -50;
        private static readonly int MaxRssiTreshold = -70;
        private static readonly int RssiIncreaseWhenFailed = 5;
        private readonly IBleProvider _bleProvider;

        private int _currentRssiTresholdToConnect;
        public ManikinDiscoveryService(IBleProvider bleProvider)
        {
            _bleProvider = bleProvider;
        }

        public event EventHandler<IDevice> CloseEnoughManikinFound;
        public event EventHandler SearchTimedOut;

        // Try to find a close manikin.
        public async Task StartLookingForClosestManikin()
        {
            // Failing to get permissions is reported through SearchTimedOut with null arguments.
            if (!await EnableBleAsync())
            {
                SearchTimedOut?.Invoke(this, null);
                return;
            }
            var adapter = CrossBluetoothLE.Current.Adapter;
            adapter.ScanMode = ScanMode.LowLatency;
            adapter.ScanTimeout = InitialSCanDurationMs;
            
            // Removing the handler before adding it keeps a single subscription across repeated
            // searches, since a search that ends in SearchTimedOut leaves the handler attached.
            adapter.ScanTimeoutElapsed -= OnStartLookingForClosestManikinTimeOut;
            adapter.ScanTimeoutElapsed += OnStartLookingForClosestManikinTimeOut;
            _currentRssiTresholdToConnect = InitialRssiTreshold;
            await adapter.StartScanningForDevicesAsync(deviceFilter: SELDETOSensorFilter, allowDuplicatesKey: true);
        }

        private async Task<bool> EnableBleAsync()
        {
            if (!await _bleProvider.AwaitPermissions())
            {
                return false;
            }

            _bleProvider.Enable();
            var ble = CrossBluetoothLE.Current;
            if (ble.IsOn)
            {
                return true;
            }

            var tcs = new TaskCompletionSource<bool>();
            // Declared before assignment so the lambda can unsubscribe itself once Bluetooth
            // reports On.
            EventHandler<BluetoothStateChangedArgs> stateChangedHandler = null;
            stateChangedHandler = (sender, e) =>
            {
                if (e.NewState == BluetoothState.On) // If the "new state" is on, resolve the task
                {
                    ble.StateChanged -= stateChangedHandler;
                    tcs.TrySetResult(true);
                }
            };
            // Subscribing before the second Enable call ensures the state change is not missed.
            // The task completes only when a StateChanged event reports On.
            ble.StateChanged += stateChangedHandler;

            _bleProvider.Enable(); // Enable it
            return await tcs.Task;
        }

        internal void AbortSearch()
        {
            CrossBluetoothLE.Current.Adapter.StopScanningForDevicesAsync();
        }

        private void OnStartLookingForClosestManikinTimeOut(object sender, EventArgs e)
        {
            var adapter = CrossBluetoothLE.Current.Adapter;
            // The device with the highest RSSI among all devices discovered so far is taken as the
            // closest.
            var closestDevice = adapter.DiscoveredDevices.OrderByDescending(device => device.Rssi).FirstOrDefault();
            if (closestDevice == null || closestDevice.Rssi < _currentRssiTresholdToConnect)
            {
                Log.Debug($"Failed to find anything higher than {_currentRssiTresholdToConnect} rssi after {adapter.ScanTimeout} milliseconds of scanning");
                // Round trace: thresholds -50, -55, -60, -65 and -70 with scans of 2000, 4000,
                // 6000, 8000 and 10000 ms. A failure at -70 ends the search.
                if (_currentRssiTresholdToConnect > MaxRssiTreshold)
                {
                    adapter.ScanTimeout += ManikinScanDurationIncreaseWhenFailedMs;
                    _currentRssiTresholdToConnect -= RssiIncreaseWhenFailed;
                    // This rescan is started without awaiting, so the handler returns at once and
                    // the next timeout re-enters it.
                    adapter.StartScanningForDevicesAsync(deviceFilter: SELDETOSensorFilter, allowDuplicatesKey: true);
                }
                else
                {
                    SearchTimedOut?.Invoke(this, null);
                }
            }
            else
            {
                // Unsubscribing on success stops later scan timeouts from re-entering this
                // handler.
                adapter.ScanTimeoutElapsed -= OnStartLookingForClosestManikinTimeOut;
                CloseEnoughManikinFound?.Invoke(sender, closestDevice);
            }
        }

        private bool SELDETOSensorFilter(IDevice device)
        {
            // A device passes only with a manufacturer-specific record of exactly 20 bytes, the
            // expected two leading bytes and a name that parses as an int. The records list is
            // locked while it is read.
            lock (device.AdvertisementRecords)
            {
                var data = device.AdvertisementRecords.FirstOrDefault(ar => ar.Type == AdvertisementRecordType.ManufacturerSpecificData);
                if (data == null)
                {
                    return false;
                }

                // Check length
                if (data.Data.Length != 20)
                {
                    return false;
                }

                // Check the two first bytes
                if (data.Data[0] != 0xCA || data.Data[1] != 0x01)
                {
                    return false;
                }

                // Check for digit only device name
                if (!int.TryParse(device.Name, out int _))
                {
                    return false;
                }

                return true;
            }
        }
    }
}
