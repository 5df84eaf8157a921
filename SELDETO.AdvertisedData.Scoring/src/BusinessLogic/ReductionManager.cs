/*
 * Selects which reductions apply to a given context and performance data, and hands the per-set
 * and flow fraction decisions to their helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;

namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    public static class ReductionManager
    {
        /// <summary>
        /// Keeps the order of Reductions.AllReduction and evaluates each entry independently.
        /// </summary>
        public static List<Reduction> GetRelevantReductions(ScoringContext context, PerformanceData data) =>
            Reductions.AllReduction.Where(reduction => IncludeReduction(reduction, context, data)).ToList();

        public static bool IncludeReduction(Reduction reduction, ScoringContext context, PerformanceData data)
        {
            // The Neutral profile skips every other rule, so it includes even the pre-ventilation
            // reductions that other profiles always exclude.
            if (context.Profile == ScoringAndFeedbackProfile.Neutral)
            {
                return true;
            }

            switch (reduction)
            {
                case Reduction.CompressionDepth:
                case Reduction.IncompleteCompressionRelease:
                case Reduction.CompressionRateTooHigh:
                case Reduction.CompressionRateTooLow:
                    // All four compression reductions share one relevance flag.
                    return context.CompressionsAreRevelant;
                case Reduction.ExcessiveVentilationVolume:
                    return context.VentilationsAreRelevant;
                case Reduction.TooFewPreVentilations:
                case Reduction.TooManyPreVentilations:
                    return false;
                case Reduction.CompressionsPerSet:
                case Reduction.VentilationsPerSet:
                    return PerSetReductionHelper.DoIncludePerSetReductions(context);
                case Reduction.FlowFraction:
                    return FlowFractionReductionHelper.DoIncludeFlowFraction(context, data);
                // Reached only by values outside the enum, such as an int cast to Reduction, since
                // every declared member has a case above.
                default:
                    throw new ArgumentOutOfRangeException(nameof(reduction), reduction, null);
            }
        }
    }
}
