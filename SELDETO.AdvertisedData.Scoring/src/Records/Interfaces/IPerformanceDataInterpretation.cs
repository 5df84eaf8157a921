/*
 * Read-only view of one interpretation of performance data: counts of compressions and
 * ventilations, integer score reductions, percentages, compression, ventilation and overall
 * scores, and the hints drawn from them.
 */
using SELDETO.AdvertisedData.Scoring.Feedback;

namespace SELDETO.AdvertisedData.Scoring.Records.Interfaces
{
    internal interface IPerformanceDataInterpretation
    {
        // ** Number of Compressions Values

        int Compressions { get; }

        int CompressionsWithAdequateDepth { get; }

        int CompressionsWithLeaning { get; }


        // ** Number of Ventilations Values

        int Ventilations { get; }

        int VentilationsAdequateVolume { get; }

        // ** Reductions

        int CompressionDepth { get; }
        /// <summary>
        /// The ScoreReduction members here are integers, one per Reduction value, while
        /// MatchHintsAndReductions reads float? values of similarly named members from
        /// PerformanceData.
        /// </summary>
        int DepthScoreReduction { get; }

        int IncompleteReleaseScoreReduction { get; }

        int CompressionRate { get; }
        int TooHighCompressionRateScoreReduction { get; }
        int TooLowCompressionRateScoreReduction { get; }

        int PerSetCompressionsScoreReduction { get; }

        int PerSetVentilationsScoreReduction { get; }

        int PreVentsTooFewScoreReduction { get; }

        int PreVentsTooManyScoreReduction { get; }

        int ExcessiveVentilationVolumeScoreReduction { get; }

        int FlowFractionScoreReduction { get; }

        // ** Additional values for percentages

        int PercentNoFlowTime { get; }

        // ** Scores

        float CompressionScore { get; }
        float VentilationScore { get; }

        int CompressionsWithCompleteRelease { get; }

        int VentilationsTooMuchVolume { get; }

        /// <summary>
        /// The Percent members are integers, so fractional percentages cannot be expressed.
        /// </summary>
        int PercentCompleteReleased { get; }

        int PercentAdequateDepth { get; }

        int PercentAdequateVolume { get; }

        int PercentTooMuchVolume { get; }

        float SeldetoScore { get; }

        // ** Hints

        HintOfImprovement HintOrCompliment { get; }
        /// <summary>
        /// Nullable, unlike HintOrCompliment, so an interpretation may report no biggest flaw while
        /// HintOrCompliment always has a value.
        /// </summary>
        HintOfImprovement? BiggestFlaw { get; }

        bool AnyActivity { get; }
    }
}
