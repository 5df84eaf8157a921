// Stand-in for the Plugin.BLE package (not served by NuGet): scans as Plugin.BLE does on Android, through
// the phone's scanner that the stand-in phone sets in CrossBluetoothLE.Scanner (none set: Bluetooth is off).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

namespace Plugin.BLE
{
    // The phone's Bluetooth LE scanner: Start hands each advertisement received to onResult until Stop.
    public interface IBleScanner
    {
        bool IsOn { get; }
        void Start(Action<BleScanResult> onResult);
        void Stop();
    }

    public class BleScanResult
    {
        public string Address;
        public string Name;
        public int Rssi;
        public byte[] ScanRecord;
        public object NativeDevice;
    }

    /// <summary>
    /// Plugin.BLE's CrossBluetoothLE offers only Current. Scanner is this stub's own hook. With no
    /// scanner set, IsOn is false and a scan finds no devices until ScanTimeout ends it and raises
    /// ScanTimeoutElapsed.
    /// </summary>
    public static class CrossBluetoothLE
    {
        private static readonly BluetoothLE Implementation = new BluetoothLE();
        private static IBleScanner _scanner;

        public static IBluetoothLE Current => Implementation;

        // Setting it (again) reports a change of the scanner's IsOn through StateChanged.
        public static IBleScanner Scanner
        {
            get => _scanner;
            set
            {
                _scanner = value;
                Implementation.ReportState();
            }
        }
    }

    internal class BluetoothLE : IBluetoothLE
    {
        private bool _wasOn;

        public bool IsOn => CrossBluetoothLE.Scanner?.IsOn == true;
        public IAdapter Adapter { get; } = new Adapter();
        public event EventHandler<BluetoothStateChangedArgs> StateChanged;

        internal void ReportState()
        {
            var isOn = IsOn;
            if (isOn == _wasOn)
                return;
            _wasOn = isOn;
            StateChanged?.Invoke(this, new BluetoothStateChangedArgs(isOn ? BluetoothState.On : BluetoothState.Off));
        }
    }

    internal class Adapter : IAdapter
    {
        private readonly List<Device> _devices = new List<Device>();
        private CancellationTokenSource _scan;
        private IBleScanner _scanner;

        /// <summary>
        /// This stub stores the mode but never reads it, whereas Plugin.BLE on Android uses it to
        /// pick the scanner's settings.
        /// </summary>
        public ScanMode ScanMode { get; set; }
        public int ScanTimeout { get; set; } = 10000;
        public event EventHandler ScanTimeoutElapsed;

        public IReadOnlyList<IDevice> DiscoveredDevices
        {
            get
            {
                lock (_devices)
                    return _devices.ToList<IDevice>();
            }
        }

        // allowDuplicatesKey only matters on iOS: here every advertisement updates its device.
        public async Task StartScanningForDevicesAsync(Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false)
        {
            var scan = new CancellationTokenSource();
            lock (_devices)
            {
                if (_scan != null)
                    return;
                _scan = scan;
                _scanner = CrossBluetoothLE.Scanner;
                _devices.Clear();
            }
            _scanner?.Start(result => OnScanResult(result, deviceFilter, scan));
            try
            {
                await Task.Delay(ScanTimeout, scan.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            Stop(scan);
            ScanTimeoutElapsed?.Invoke(this, System.EventArgs.Empty);
        }

        public Task StopScanningForDevicesAsync()
        {
            CancellationTokenSource scan;
            lock (_devices)
                scan = _scan;
            if (scan != null)
                Stop(scan);
            return Task.CompletedTask;
        }

        private void Stop(CancellationTokenSource scan)
        {
            IBleScanner scanner;
            lock (_devices)
            {
                if (_scan != scan)
                    return;
                _scan = null;
                scanner = _scanner;
                _scanner = null;
            }
            scan.Cancel();
            scanner?.Stop();
        }

        private void OnScanResult(BleScanResult result, Func<IDevice, bool> deviceFilter, CancellationTokenSource scan)
        {
            if (scan.IsCancellationRequested)
                return;
            var device = new Device(result);
            if (deviceFilter != null && !deviceFilter(device))
                return;
            lock (_devices)
            {
                if (_scan != scan)
                    return;
                var known = _devices.FirstOrDefault(d => d.Id == device.Id);
                if (known == null)
                    _devices.Add(device);
                else
                    known.Update(device);
            }
        }
    }

    internal class Device : IDevice
    {
        private readonly List<AdvertisementRecord> _records;

        public Device(BleScanResult result)
        {
            // As on Android: the id is built from the 6-byte MAC address.
            Id = Guid.Parse("00000000-0000-0000-0000-" + result.Address.Replace(":", ""));
            Name = result.Name;
            Rssi = result.Rssi;
            NativeDevice = result.NativeDevice;
            _records = ParseScanRecord(result.ScanRecord ?? new byte[0]);
        }

        public Guid Id { get; }
        public string Name { get; private set; }
        public int Rssi { get; private set; }
        public object NativeDevice { get; private set; }
        public IReadOnlyList<AdvertisementRecord> AdvertisementRecords => _records;

        internal void Update(Device seen)
        {
            lock (_records)
            {
                Name = seen.Name;
                Rssi = seen.Rssi;
                NativeDevice = seen.NativeDevice;
                _records.Clear();
                _records.AddRange(seen._records);
            }
        }

        // A scan record is a run of AD structures: length (of type and data), type, data; a zero length ends it.
        private static List<AdvertisementRecord> ParseScanRecord(byte[] scanRecord)
        {
            var records = new List<AdvertisementRecord>();
            for (var i = 0; i < scanRecord.Length;)
            {
                int length = scanRecord[i];
                if (length == 0 || i + 1 + length > scanRecord.Length)
                    break;
                var data = new byte[length - 1];
                Array.Copy(scanRecord, i + 2, data, 0, data.Length);
                records.Add(new AdvertisementRecord((AdvertisementRecordType)scanRecord[i + 1], data));
                i += 1 + length;
            }
            return records;
        }
    }
}
