/*
 * Settable counterpart of RecordBase: the mapper reads each computed RecordBase getter once and
 * stores the result, so a DTO keeps the values from the moment it was mapped and does not follow
 * later changes to the source interpretation. CprScore carries SeldetoScore and Feedback carries
 * HintOrCompliment, under RecordBase's names.
 */
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records.Dtos
{
    /// <summary>
    /// A base for all the other types except Scoring Data Set
    /// </summary>
    public class RecordBaseDto : IRecordBase
    {
        /// <summary>
        /// The nested interpretation is mapped as well, so the same figures appear both at this
        /// level and inside it.
        /// </summary>
        public PerformanceDataInterpretationDto Interpretation { get; set; }

        public int Compressions { get; set; }
        public int CompressionsWithAdequateDepth { get; set; }
        public int CompressionsWithLeaning { get; set; }
        public int CompressionDepth { get; set; }
        public int CompressionRate { get; set; }
        public int PercentAdequateDepth { get; set; }
        public int PercentCompleteReleased { get; set; }
        public int CompressionsWithCompleteRelease { get; set; }
        public int Ventilations { get; set; }
        public int VentilationsTooMuchVolume { get; set; }
        public int VentilationsAdequateVolume { get; set; }
        public int PercentAdequateVolume { get; set; }
        public int PercentTooMuchVolume { get; set; }
        public float VentilationScore { get; set; }
        public float CompressionScore { get; set; }
        public float CprScore { get; set; }
        /// <summary>
        /// Three classifications of one score, at zero, one and two decimals, stored as they were
        /// computed at mapping time.
        /// </summary>
        public ScoreLevel ScoreLevelZeroDecimals { get; set; }
        public ScoreLevel ScoreLevelOneDecimal { get; set; }
        public ScoreLevel ScoreLevelTwoDecimals { get; set; }
        public HintOfImprovement Feedback { get; set; }
        public HintOfImprovement? BiggestFlaw { get; set; }
    }
}
