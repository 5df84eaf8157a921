/*
 * Holds one static list of the ten reduction kinds: compression ones first, then flow fraction,
 * then the ventilation ones. Every caller shares this single list instance, so a change made
 * through it is visible to all.
 */
using System.Collections.Generic;

namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    internal static class Reductions
    {
        public static List<Reduction> AllReduction { get; } = new List<Reduction>
        {
            Reduction.CompressionDepth,
            Reduction.IncompleteCompressionRelease,
            Reduction.CompressionRateTooHigh,
            Reduction.CompressionRateTooLow,
            Reduction.CompressionsPerSet,
            Reduction.FlowFraction,
            Reduction.ExcessiveVentilationVolume,
            Reduction.VentilationsPerSet,
            Reduction.TooFewPreVentilations,
            Reduction.TooManyPreVentilations
        };
    }
}
