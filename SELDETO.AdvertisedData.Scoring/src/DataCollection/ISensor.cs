/*
 * Settable sensor identity: Bluetooth identifier, manikin name and raw manufacturer data bytes.
 */
using System;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    public interface ISensor
    {
        Guid BluetoothUid { get; set; }
        string ManikinName { get; set; }
        byte[] ManufacturerData { get; set; }
    }
}
