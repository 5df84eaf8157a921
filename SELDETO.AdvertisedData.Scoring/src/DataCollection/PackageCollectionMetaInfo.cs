/*
 * Immutable snapshot of a device-info record's firmware version, sensor state, battery level and
 * timestamp, built by PackageCollection.ExtractPackageMetaInfo; each value is set once in the
 * constructor.
 */
using System;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    internal class PackageCollectionMetaInfo
    {
        public PackageCollectionMetaInfo(Version fw, SensorState sensorState, int batteryLevel, int firstTimeStamp)
        {
            FirmwareVersion = fw;
            SensorState = sensorState;
            BatteryLevel = batteryLevel;
            TimeStamp = firstTimeStamp;
        }

        public Version FirmwareVersion { get; }
        public SensorState SensorState { get; }
        public int BatteryLevel { get; }
        public int TimeStamp { get; }
    }
}
