/*
 * Parses a device-info advertisement record into firmware version, sensor state, battery level
 * and, for newer firmware, four score reductions, each read from a fixed byte position of the raw
 * scan record. The constructor takes the firmware version as a separate argument, and that version
 * decides whether bytes 15, 16, 18 and 19 are read; for older firmware those four properties stay
 * null. The static helpers work on raw bytes without building the object, which is how
 * PackageCollection learns the firmware version before it constructs the other datasets.
 */
using System;
using SELDETO.AdvertisedData.Scoring.Helpers;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    public class DeviceInfoDataSet : DataSetBase
    {
        public DeviceInfoDataSet(byte[] scanRecord, Version fw)
            : base(scanRecord)
        {
            FirmwareVersion = DeserializeFirmwareVersion(scanRecord);
            SensorState = GetSensorStateFromUint8(scanRecord);
            BatteryLevel = DeserializeBatteryLevel(scanRecord);

            // The four reductions are filled only when the supplied version reaches the threshold
            // version; below it they keep their default null value.
            if (fw >= FirstVersionWithFlowReductionInCompressionScore)
            {
                // [15]
                CompressionFlowFractionScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 15), 0, 255);
                ExcessiveVentilationVolumeScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 16), 0, 255);
                // skipping 17
                PreVentsTooFewScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 18), 0, 255);
                PreVentsTooManyScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 19), 0, 255);
            }
        }

        public override DataSetType DataSetType => DataSetType.DeviceInfo;

        // [9-12] major/minor/build/patch
        public Version FirmwareVersion { get; }

        // [14] battery percentage of Sensor device
        public int BatteryLevel { get; }

        // [13] 0xe = InProgress, 0xf = InActive, else Unknown
        public SensorState SensorState { get; internal set; }

        // null if data is not provided
        public int? CompressionFlowFractionScoreReduction { get; }
        public int? ExcessiveVentilationVolumeScoreReduction { get; }
        public int? PreVentsTooFewScoreReduction { get; }
        public int? PreVentsTooManyScoreReduction { get; }

        /// <summary>
        /// Returns null for any record whose header does not mark it as device info, so callers can
        /// pass a record without checking it first; otherwise bytes 9 to 12 are joined with dots
        /// and parsed, e.g. bytes 2, 1, 0, 5 give version 2.1.0.5.
        /// </summary>
        public static Version DeserializeFirmwareVersion(byte[] scanRecord)
        {
            if (DeserializeDataSetType(scanRecord) != DataSetType.DeviceInfo)
            {
                return null;
            }
            return new Version(
                $"{ByteParserHelper.GetU8(scanRecord, 9)}." +
                $"{ByteParserHelper.GetU8(scanRecord, 10)}." +
                $"{ByteParserHelper.GetU8(scanRecord, 11)}." +
                $"{ByteParserHelper.GetU8(scanRecord, 12)}");
        }

        public override string ToString()
        {
            return base.ToString() + " " +
                   string.Format("{0} {1} {2} {3} ", 
                       FirmwareVersion, SensorState, BatteryLevel, CompressionFlowFractionScoreReduction) +
                   string.Format("{0} {1} {2}", 
                       ExcessiveVentilationVolumeScoreReduction,
                       PreVentsTooFewScoreReduction,
                       PreVentsTooManyScoreReduction);
        }

        public static int DeserializeBatteryLevel(byte[] scanRecord)
        {
            return ByteParserHelper.GetU8(scanRecord, 14);
        }

        /// <summary>
        /// Any byte value other than the two enumerated codes maps to Unknown rather than failing.
        /// </summary>
        private SensorState GetSensorStateFromUint8(byte[] scanRecord)
        {
            ushort stateAsInt = ByteParserHelper.GetU8(scanRecord, 13);
            switch (stateAsInt)
            {
                case (ushort) SensorState.InProgress:
                    return SensorState.InProgress;
                case (ushort) SensorState.InActive:
                    return SensorState.InActive;
                default:
                    return SensorState.Unknown;
            }
        }
    }
}
