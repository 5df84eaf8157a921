/*
 * Names the ten score reductions; MatchHintsAndReductions maps each to a hint and a
 * PerformanceData value, and ReductionManager filters them.
 */
namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    public enum Reduction
    {
        CompressionDepth,
        IncompleteCompressionRelease,
        CompressionRateTooHigh,
        CompressionRateTooLow,
        CompressionsPerSet,
        FlowFraction,
        ExcessiveVentilationVolume,
        VentilationsPerSet,
        TooFewPreVentilations,
        TooManyPreVentilations
    }
}
