/*
 * Parses a statistics advertisement record into compression and ventilation scores and score
 * reductions, one byte each at offsets 9 to 15 and 19, plus a two-byte count of adequate-volume
 * ventilations at 17 to 18. Unlike the scoring and device-info records, parsing takes no firmware
 * version, so every field is read from every record. Single-byte values pass through
 * CheckBoundsUInt8, and its result is stored in nullable properties, while the count is stored as
 * a plain int. Byte 16 is not read.
 */
using SELDETO.AdvertisedData.Scoring.Helpers;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    internal class StatisticsDataSet : DataSetBase
    {
        public StatisticsDataSet(byte[] scanRecord)
            : base(scanRecord)
        {
            // [9]
            CompressionScore = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 9), 0, 255);
            // [10]
            IncompleteReleaseScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 10), 0, 255);
            // [11]
            DepthScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 11), 0, 255);
            // [12]
            TooLowCompressionRateScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 12), 0, 255);
            // [13]
            TooHighCompressionRateScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 13), 0, 255);
            // [14]
            PerSetCompressionsScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 14), 0, 255);
            // [15]
            VentilationScore = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 15), 0, 255);
            // [17-18]
            NumberOfVentilationsWithAdequateVolume = ByteParserHelper.GetU16(scanRecord, 17);
            // [19]
            PerSetVentScoreReduction = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 19), 0, 255);
        }

        public override DataSetType DataSetType => DataSetType.DataSetStatistics;

        public int? CompressionScore { get; }
        public int? IncompleteReleaseScoreReduction { get; }
        public int? DepthScoreReduction { get; }
        public int? TooLowCompressionRateScoreReduction { get; }
        public int? TooHighCompressionRateScoreReduction { get; }
        public int? VentilationScore { get; }
        /// <summary>
        /// The only non-nullable field here, taken straight from GetU16 without the bounds helper.
        /// </summary>
        public int NumberOfVentilationsWithAdequateVolume { get; }
        public int? PerSetCompressionsScoreReduction { get; }
        public int? PerSetVentScoreReduction { get; }

        /// <summary>
        /// CompressionScore and VentilationScore are parsed and printed here but are not copied
        /// into PerformanceData by PackageCollection.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + " " +string.Format("{0} {1} {2} {3} ",
                       CompressionScore,
                       IncompleteReleaseScoreReduction,
                       DepthScoreReduction,
                       TooLowCompressionRateScoreReduction) +
                   string.Format("{0} {1} {2} {3} {4}", 
                       TooHighCompressionRateScoreReduction,
                       VentilationScore,
                       NumberOfVentilationsWithAdequateVolume,
                       PerSetCompressionsScoreReduction, PerSetVentScoreReduction);
        }
    }
}
