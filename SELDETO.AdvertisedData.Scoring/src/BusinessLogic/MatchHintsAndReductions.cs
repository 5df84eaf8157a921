/*
 * Translates between the scoring side's Reduction values and the feedback side's HintOfImprovement
 * values, and picks which per-reduction value to read from PerformanceData. Each method is a
 * switch that throws ArgumentOutOfRangeException for any value it has no case for, so a new enum
 * member needs a case in every method that should accept it. The two mapping methods are not exact
 * inverses: two hints lead to the same reduction, and some hints have no reduction at all.
 */
using System;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using static SELDETO.AdvertisedData.Scoring.BusinessLogic.Reduction;
using static SELDETO.AdvertisedData.Scoring.Feedback.HintOfImprovement;

namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    internal static class MatchHintsAndReductions
    {
        /// <summary>
        /// Covers all ten Reduction members one-to-one; CompressionDepth yields CompressDeeper,
        /// never CompressionTooDeep.
        /// </summary>
        public static HintOfImprovement GetHintForReduction(Reduction reduction)
        {
            switch (reduction)
            {
                case CompressionDepth:
                    return CompressDeeper;
                case IncompleteCompressionRelease:
                    return IncompleteRelease;
                case CompressionRateTooHigh:
                    return TooHighRate;
                case CompressionRateTooLow:
                    return TooLowRate;
                case CompressionsPerSet:
                    return CompressionCycles;
                case ExcessiveVentilationVolume:
                    return VentilationVolume;
                case VentilationsPerSet:
                    return VentilationCycles;
                case TooFewPreVentilations:
                    return PreVentsTooFewScoreReduction;
                case TooManyPreVentilations:
                    return PreVentsTooManyScoreReduction;
                // FlowFraction exists in both statically imported enums, so the bare name would be
                // ambiguous and both sides are qualified.
                case Reduction.FlowFraction:
                    return HintOfImprovement.FlowFraction;
                default:
                    throw new ArgumentOutOfRangeException(nameof(reduction), reduction, null);
            }
        }

        public static Reduction GetReductionForHint(HintOfImprovement hint)
        {
            switch (hint)
            {
                case CompressDeeper:
                    return CompressionDepth;
                case CompressionCycles:
                    return CompressionsPerSet;
                case IncompleteRelease:
                    return IncompleteCompressionRelease;
                case HintOfImprovement.FlowFraction:
                    return Reduction.FlowFraction;
                // Both CompressionTooDeep and CompressDeeper map to CompressionDepth, so going
                // from hint to reduction and back turns CompressionTooDeep into CompressDeeper.
                case CompressionTooDeep:
                    return CompressionDepth;
                case TooHighRate:
                    return CompressionRateTooHigh;
                case TooLowRate:
                    return CompressionRateTooLow;
                case VentilationCycles:
                    return VentilationsPerSet;
                case VentilationVolume:
                    return ExcessiveVentilationVolume;
                case PreVentsTooFewScoreReduction:
                    return TooFewPreVentilations;
                case PreVentsTooManyScoreReduction:
                    return TooManyPreVentilations;
                // Good, VentilationVolumeGood and UnKnown have no reduction and land here, as does
                // any value cast from an int outside the enum.
                default:
                    throw new ArgumentOutOfRangeException(nameof(hint), hint, null);
            }
        }

        /// <summary>
        /// Returns a selector rather than a value, so callers can apply it to many PerformanceData
        /// instances; for example, GetReductorForReduction(CompressionDepth)(p) reads
        /// p.DepthScoreReduction. Its ten cases match those of GetHintForReduction.
        /// </summary>
        public static Func<PerformanceData, float?> GetReductorForReduction(Reduction reduction)
        {
            switch (reduction)
            {
                case CompressionDepth:
                    return p => p.DepthScoreReduction;
                case IncompleteCompressionRelease:
                    return p => p.IncompleteReleaseScoreReduction;
                case CompressionRateTooHigh:
                    return p => p.TooHighCompressionRateScoreReduction;
                case CompressionRateTooLow:
                    return p => p.TooLowCompressionRateScoreReduction;
                case CompressionsPerSet:
                    return p => p.PerSetCompressionsScoreReduction;
                case ExcessiveVentilationVolume:
                    return p => p.ExcessiveVentilationVolumeScoreReduction;
                case VentilationsPerSet:
                    return p => p.PerSetVentilationScoreReduction;
                case TooFewPreVentilations:
                    return p => p.PreVentsTooFewScoreReduction;
                case TooManyPreVentilations:
                    return p => p.PreVentsTooManyScoreReduction;
                case Reduction.FlowFraction:
                    return p => p.FlowFractionScoreReduction;
                default:
                    throw new ArgumentOutOfRangeException(nameof(reduction), reduction, null);
            }
        }
    }
}
