/*
 * Read-only base of a scoring record: compression and ventilation counts, depth and rate,
 * percentages, the separate and combined CPR scores, score levels and feedback hints.
 */
using SELDETO.AdvertisedData.Scoring.Feedback;

namespace SELDETO.AdvertisedData.Scoring.Records.Interfaces
{
    internal interface IRecordBase
    {
        int Compressions { get; }
        int CompressionsWithAdequateDepth { get; }
        int CompressionsWithLeaning { get; }
        int CompressionDepth { get; }
        int CompressionRate { get; }

        int PercentAdequateDepth { get; }
        int PercentCompleteReleased { get; }

        int CompressionsWithCompleteRelease { get; }


        float CompressionScore { get; }

        int Ventilations { get; }
        int VentilationsTooMuchVolume { get; }
        int VentilationsAdequateVolume { get; }

        int PercentAdequateVolume { get; }
        int PercentTooMuchVolume { get; }

        float VentilationScore { get; }

        float CprScore { get; }

        /// <summary>
        /// Three score levels, one for each decimal count named in the member.
        /// </summary>
        ScoreLevel ScoreLevelZeroDecimals { get; }
        ScoreLevel ScoreLevelOneDecimal { get; }
        ScoreLevel ScoreLevelTwoDecimals { get; }

        HintOfImprovement Feedback { get; }

        /// <summary>
        /// Nullable, so a record may lack a biggest flaw even though Feedback always has a value.
        /// </summary>
        HintOfImprovement? BiggestFlaw { get; }
    }
}
