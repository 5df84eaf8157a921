/*
 * Flat, settable copy of a PerformanceDataInterpretation, produced when the mapper matches public
 * property names, with the scoring context converted to ScoringContextDto. It carries the raw
 * counts, each separate score reduction, the derived percentages, the compression, ventilation and
 * SELDETO scores, and the chosen hints, so a consumer can read a whole interpretation without the
 * scoring types.
 */
using Newtonsoft.Json;

using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records.Dtos
{
    public class PerformanceDataInterpretationDto : IPerformanceDataInterpretation
    {
        /// <summary>
        /// Converted through the ScoringContext to ScoringContextDto map, which is why
        /// MappingProfile registers the context type alongside the records.
        /// </summary>
        public ScoringContextDto ScoringContext { get; set; }
        public int Compressions { get; set; }
        public int CompressionsWithAdequateDepth { get; set; }
        public int CompressionsWithLeaning { get; set; }
        public int Ventilations { get; set; }
        public int VentilationsAdequateVolume { get; set; }
        public int CompressionDepth { get; set; }
        public int DepthScoreReduction { get; set; }
        public int IncompleteReleaseScoreReduction { get; set; }
        public int CompressionRate { get; set; }
        public int TooHighCompressionRateScoreReduction { get; set; }
        public int TooLowCompressionRateScoreReduction { get; set; }
        public int PerSetCompressionsScoreReduction { get; set; }
        public int PerSetVentilationsScoreReduction { get; set; }
        public int PreVentsTooFewScoreReduction { get; set; }
        public int PreVentsTooManyScoreReduction { get; set; }
        public int ExcessiveVentilationVolumeScoreReduction { get; set; }
        public int FlowFractionScoreReduction { get; set; }
        /// <summary>
        /// Percentages are whole numbers, while CompressionScore, VentilationScore and SeldetoScore
        /// keep their fractional part.
        /// </summary>
        public int PercentNoFlowTime { get; set; }
        public float CompressionScore { get; set; }
        public float VentilationScore { get; set; }
        public int CompressionsWithCompleteRelease { get; set; }
        public int VentilationsTooMuchVolume { get; set; }
        public int PercentCompleteReleased { get; set; }
        public int PercentAdequateDepth { get; set; }
        public int PercentAdequateVolume { get; set; }
        public int PercentTooMuchVolume { get; set; }
        public float SeldetoScore { get; set; }
        public HintOfImprovement HintOrCompliment { get; set; }
        /// <summary>
        /// Nullable, unlike HintOrCompliment, so an interpretation without a flaw maps to null here
        /// instead of to some hint value.
        /// </summary>
        public HintOfImprovement? BiggestFlaw { get; set; }
        /// <summary>
        /// On the record side, SubSessionDataExtensions.HasAnyActivity reads the same flag from the
        /// interpretation itself.
        /// </summary>
        public bool AnyActivity { get; set; }
    }
}
