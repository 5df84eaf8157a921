/*
 * Per-set reductions count only for the Research profile, outside Training mode, when both
 * compressions and ventilations are relevant, and not inside the live grace period.
 */
using SELDETO.AdvertisedData.Scoring.Context;

namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    internal static class PerSetReductionHelper
    {
        public static bool DoIncludePerSetReductions(ScoringContext context) =>
            ReductionHelper.IsResearchProfile(context) &&
            IncludePerSetReductions(context) &&
            !IgnorePerSetReductions(context);

        private static bool IncludePerSetReductions(ScoringContext context) =>
            context.BothCompressionsAndVentilationsAreRelevant &&
            context.SessionMode != SessionMode.Training;

        /// <summary>
        /// For example, a live research session 20 seconds in is ignored (20 ≤ 25), and at 26
        /// seconds it is not.
        /// </summary>
        public static bool IgnorePerSetReductions(ScoringContext context) =>
            ReductionHelper.IsResearchProfile(context) &&
            context.IsLive &&
            ReductionHelper.InPerSetGracePeriod(context);
    }
}
