/*
 * Runs a low-latency Bluetooth LE scan and raises OnPackageReceived with each matching result's
 * raw scan record bytes. When SetDeviceFilter has been given a BluetoothDevice, the scan is
 * narrowed to that address. The _isScanning flag makes repeated start or stop calls do nothing.
 */
using System;
using System.Collections.Generic;
using Android.Bluetooth;
using Android.Bluetooth.LE;
using Certificates.Services.PlatformSpecific;

namespace Certificates.Droid.BLEScanner
{
  /// <summary>
  /// The chosen manikin's advertisements from Android's Bluetooth LE scanner: each scan record is handed on as it is heard.
  /// </summary>
  public class DroidManikinDataProvider : ScanCallback, INativeManikinDataProvider
  {
    private BluetoothDevice _device;
    private bool _isScanning;

    public event EventHandler<byte[]> OnPackageReceived;

    private static BluetoothLeScanner Scanner => BluetoothAdapter.DefaultAdapter.BluetoothLeScanner;

    /// <summary>
    /// Any object that is not a BluetoothDevice, null included, clears the filter, so results from
    /// every device are passed on.
    /// </summary>
    public void SetDeviceFilter(object nativeDevice) => _device = nativeDevice as BluetoothDevice;

    public void StartScanning()
    {
      if (_isScanning)
        return;
      _isScanning = true;
      var filters = new List<ScanFilter>();
      if (_device != null)
        filters.Add(new ScanFilter.Builder().SetDeviceAddress(_device.Address).Build());
      var settings = new ScanSettings.Builder().SetScanMode(ScanMode.LowLatency).Build();
      Scanner.StartScan(filters, settings, this);
    }

    public void StopScanning()
    {
      if (!_isScanning)
        return;
      _isScanning = false;
      Scanner.StopScan(this);
    }

    public override void OnScanResult(ScanCallbackType callbackType, ScanResult result)
    {
      // Checked again here because the scan filter set at start stays until the scan restarts,
      // while _device may change meanwhile.
      if (_device == null || result.Device.Address == _device.Address)
        OnPackageReceived?.Invoke(this, result.ScanRecord.GetBytes());
    }
  }
}
