// Stand-in for the Plugin.BLE package (not served by NuGet): the contracts that the app calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.BLE.Abstractions
{
    /// <summary>
    /// Plugin.BLE's enum also has Unknown and other states; in this stub only Off and On exist.
    /// </summary>
    public enum BluetoothState
    {
        Off,
        On
    }

    public enum ScanMode
    {
        LowLatency
    }

    // The AD type byte of an advertisement record; other values pass through as their number.
    public enum AdvertisementRecordType
    {
        ManufacturerSpecificData = 0xFF
    }

    public class AdvertisementRecord
    {
        public AdvertisementRecord(AdvertisementRecordType type, byte[] data)
        {
            Type = type;
            Data = data;
        }

        public AdvertisementRecordType Type { get; }
        public byte[] Data { get; }
    }
}

namespace Plugin.BLE.Abstractions.EventArgs
{
    public class BluetoothStateChangedArgs : System.EventArgs
    {
        /// <summary>
        /// Plugin.BLE's args also carry the OldState; this stub gives only NewState.
        /// </summary>
        public BluetoothStateChangedArgs(BluetoothState newState)
        {
            NewState = newState;
        }

        public BluetoothState NewState { get; }
    }
}

namespace Plugin.BLE.Abstractions.Contracts
{
    public interface IBluetoothLE
    {
        bool IsOn { get; }
        IAdapter Adapter { get; }
        event EventHandler<EventArgs.BluetoothStateChangedArgs> StateChanged;
    }

    public interface IAdapter
    {
        ScanMode ScanMode { get; set; }
        int ScanTimeout { get; set; }
        IReadOnlyList<IDevice> DiscoveredDevices { get; }
        event EventHandler ScanTimeoutElapsed;
        Task StartScanningForDevicesAsync(Func<IDevice, bool> deviceFilter = null, bool allowDuplicatesKey = false);
        Task StopScanningForDevicesAsync();
    }

    public interface IDevice
    {
        Guid Id { get; }
        string Name { get; }
        int Rssi { get; }
        IReadOnlyList<AdvertisementRecord> AdvertisementRecords { get; }
        object NativeDevice { get; }
    }
}
