// Stand-in for Android's Bluetooth adapter and LE scanner (the manikin is a device that can't be had here): the
// adapter is on, and the scanner plays the feed file named by MANIKIN_FEED, one advertisement a line in time order:
// time offset in ms, address, name ("-" for none), RSSI, scan record in hex, separated by spaces or commas; '#'
// starts a comment. The clock starts at the first scan; each scan receives, on a background thread, the lines that
// fall due while it scans. Without a feed the adapter is on but nothing is heard.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Android.Bluetooth
{
    public class BluetoothAdapter
    {
        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();
        public bool IsEnabled => true;
        public bool Enable() => true;
        public LE.BluetoothLeScanner BluetoothLeScanner { get; } = new LE.BluetoothLeScanner();
    }

    public class BluetoothDevice
    {
        internal BluetoothDevice(string address, string name) { Address = address; Name = name; }
        public string Address { get; }
        public string Name { get; }
        public override string ToString() => Address;
    }
}

namespace Android.Bluetooth.LE
{
    public enum ScanMode { Opportunistic = -1, LowPower = 0, Balanced = 1, LowLatency = 2 }
    public enum ScanCallbackType { AllMatches = 1 }

    public abstract class ScanCallback
    {
        public virtual void OnScanResult(ScanCallbackType callbackType, ScanResult result) { }
    }

    public class ScanRecord
    {
        private readonly byte[] _bytes;
        internal ScanRecord(byte[] bytes) { _bytes = bytes; }
        public byte[] GetBytes() => _bytes;
    }

    public class ScanResult
    {
        internal ScanResult(BluetoothDevice device, int rssi, ScanRecord scanRecord) { Device = device; Rssi = rssi; ScanRecord = scanRecord; }
        public BluetoothDevice Device { get; }
        public int Rssi { get; }
        public ScanRecord ScanRecord { get; }
    }

    public class ScanSettings
    {
        public ScanMode ScanMode { get; private set; }

        public class Builder
        {
            private readonly ScanSettings _settings = new ScanSettings();
            public Builder SetScanMode(ScanMode scanMode) { _settings.ScanMode = scanMode; return this; }
            public ScanSettings Build() => _settings;
        }
    }

    public class ScanFilter
    {
        private string _address;
        internal bool Matches(ScanResult result) => _address == null || _address == result.Device.Address;

        public class Builder
        {
            private readonly ScanFilter _filter = new ScanFilter();
            public Builder SetDeviceAddress(string deviceAddress) { _filter._address = deviceAddress; return this; }
            public ScanFilter Build() => _filter;
        }
    }

    public class BluetoothLeScanner
    {
        private static readonly Dictionary<ScanCallback, IList<ScanFilter>> Scans = new Dictionary<ScanCallback, IList<ScanFilter>>();
        private static Thread _feed;

        public void StartScan(ScanCallback callback) => StartScan(null, null, callback);

        public void StartScan(IList<ScanFilter> filters, ScanSettings settings, ScanCallback callback)
        {
            lock (Scans)
            {
                Scans[callback] = filters ?? new List<ScanFilter>();
                if (_feed == null)
                    (_feed = new Thread(Play) { IsBackground = true, Name = "bluetooth" }).Start();
            }
        }

        public void StopScan(ScanCallback callback)
        {
            lock (Scans)
                Scans.Remove(callback);
        }

        private static void Play()
        {
            var feed = Environment.GetEnvironmentVariable("MANIKIN_FEED");
            if (string.IsNullOrEmpty(feed))
                return;
            var clock = Stopwatch.StartNew();
            var devices = new Dictionary<string, BluetoothDevice>();
            foreach (var line in File.ReadLines(feed))
            {
                var f = line.Split('#')[0].Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 5)
                    continue;
                var due = long.Parse(f[0]) - clock.ElapsedMilliseconds;
                if (due > 0)
                    Thread.Sleep((int)due);
                if (!devices.TryGetValue(f[1], out var device))
                    devices[f[1]] = device = new BluetoothDevice(f[1], f[2] == "-" ? null : f[2]);
                var result = new ScanResult(device, int.Parse(f[3]), new ScanRecord(Convert.FromHexString(f[4])));
                KeyValuePair<ScanCallback, IList<ScanFilter>>[] scans;
                lock (Scans)
                    scans = Scans.ToArray();
                foreach (var scan in scans.Where(s => s.Value.Count == 0 || s.Value.Any(filter => filter.Matches(result))))
                    scan.Key.OnScanResult(ScanCallbackType.AllMatches, result);
            }
        }
    }
}
