/*
 * Parses a scoring advertisement record into compression and ventilation totals and averages, each
 * read at a fixed offset of the raw scan record. Counts are read as two bytes with GetU16, and the
 * rate and depth averages as single bytes. The firmware version decides whether byte 17 is read as
 * the no-flow percentage; for older firmware PercentNoFlowTime stays null and byte 17 is left
 * unread.
 */
using System;
using SELDETO.AdvertisedData.Scoring.Helpers;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    internal class ScoringDataSet : DataSetBase
    {
        public ScoringDataSet(byte[] scanRecord, Version fw)
            : base(scanRecord)
        {
            // [9-10]
            TotalCompressions = ByteParserHelper.GetU16(scanRecord, 9);
            // [11-12]
            TotalCompressionsWithAdequateDepth = ByteParserHelper.GetU16(scanRecord, 11);
            // [13-14]
            TotalCompressionsWithLeaning = ByteParserHelper.GetU16(scanRecord, 13);
            // [15]
            AverageCompressionRate = ByteParserHelper.GetU8(scanRecord, 15);
            // [16]
            AverageCompressionDepth = ByteParserHelper.GetU8(scanRecord, 16);
            // [18-19]
            TotalVentilations = ByteParserHelper.GetU16(scanRecord, 18);
            // An older version leaves PercentNoFlowTime null, which ToString then prints as an
            // empty field.
            if (fw >= FirstVersionWithFlowReductionInCompressionScore)
            {
                // [17]
                PercentNoFlowTime = CheckBoundsUInt8(ByteParserHelper.GetU8(scanRecord, 17), 0, 255);
            }
        }

        public override DataSetType DataSetType => DataSetType.DataSetScoring;

        public int TotalCompressions { get; }
        public int TotalCompressionsWithAdequateDepth { get; }
        public int TotalCompressionsWithLeaning { get; }
        public int TotalVentilations { get; }
        public int AverageCompressionRate { get; }
        public int AverageCompressionDepth { get; }
        /// <summary>
        /// Nullable because it is read only from the threshold firmware onward.
        /// </summary>
        public int? PercentNoFlowTime { get; }

        public override string ToString()
        {
            return base.ToString() + " " + string.Format("{0} {1} {2} {3} ",
                       TotalCompressions,
                       TotalCompressionsWithAdequateDepth,
                       TotalCompressionsWithLeaning,
                       AverageCompressionRate) +
                   string.Format("{0} {1} {2}",
                       AverageCompressionDepth,
                       TotalVentilations,
                       PercentNoFlowTime);
        }
    }
}
