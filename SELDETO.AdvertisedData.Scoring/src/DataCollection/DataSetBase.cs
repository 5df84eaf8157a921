/*
 * Parses the common header of a scan record: the data-set type from the byte at index 4 and a
 * timestamp from bytes 5 to 8. Each instance also records the UTC time at which it was built, so
 * the time the device reported and the time the record arrived are kept apart.
 */
namespace SELDETO.AdvertisedData.Scoring.DataCollection {
    using System;
    using Helpers;

    public abstract class DataSetBase {
        protected readonly Version FirstVersionWithFlowReductionInCompressionScore = new Version("1.4.2.150");

        internal DataSetBase(byte[] scanRecord) {
            this.DataRecieved = DateTimeOffset.UtcNow;
            // GetU32 returns 0 when the record is shorter than 9 bytes, so a truncated record gets
            // TimeStamp 0 rather than an exception.
            this.TimeStamp = DeserializeTimeStamp(scanRecord);
        }

        public abstract DataSetType DataSetType { get; }
        public int TimeStamp { get; }

        public DateTimeOffset DataRecieved { get; }

        public override string ToString() {
            return $"{TimeStamp} {this.DataSetType}";
        }

        public static DataSetType DeserializeDataSetType(byte[] scanRecord) {
            var value = ByteParserHelper.GetU8(scanRecord, 4);
            // Enum.TryParse accepts any numeric string, so IsDefined is what sends undefined byte
            // values to Unknown. GetU8 does not check bounds, so the record needs at least five
            // bytes.
            return Enum.TryParse(value.ToString(), out DataSetType dataSetType) && Enum.IsDefined(typeof(DataSetType), dataSetType) ? dataSetType : DataSetType.Unknown;
        }

        public static int DeserializeTimeStamp(byte[] scanRecord) {
            return (int) ByteParserHelper.GetU32(scanRecord, 5);
        }

        public static int? CheckBoundsUInt8(int x, int min = 0, int max = 255) {
	        // The upper bound is exclusive. With the defaults, 254 is returned but 255 gives null.
	        return x >= min && x < max ? (int?)x : null;
        }
    }
}
