/*
 * Small predicates over ScoringContext that decide which reductions apply, comparing profile,
 * session mode, context type and elapsed time since session start against the grace-period
 * constants in ScoringConstants.
 */
using System;
using SELDETO.AdvertisedData.Scoring.Context;

namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    internal static class ReductionHelper
    {
        public static bool IsResearchProfile(ScoringContext context) =>
            context.Profile == ScoringAndFeedbackProfile.Research;

        public static bool InTestOrTestSummary(ScoringContext context) =>
            context.SessionMode == SessionMode.Test;

        public static bool IsRetrospective(ScoringContext context) =>
            context.SessionMode == SessionMode.RetroSpective;

        public static bool IsLiveTraining(ScoringContext context) =>
            context.ScoringContextType == ScoringContextType.LiveTraining;

        public static bool InPerSetGracePeriod(ScoringContext context) =>
            context.IsLive &&
            SecondsSinceSessionStart(context) <= ScoringConstants.INCLUDE_PER_SET_REDUCTIONS_AFTER_SECONDS;

        public static bool InFlowFractionGracePeriod(ScoringContext context) =>
            context.IsLive &&
            SecondsSinceSessionStart(context) <= ScoringConstants.INCLUDE_FLOW_FRACTION_AFTER_SECONDS_NOT_RACE;

        public static bool InRaceFlowFractionGracePeriod(ScoringContext context) =>
            context.IsLive &&
            SecondsSinceSessionStart(context) <= ScoringConstants.INCLUDE_FLOW_FRACTION_SECONDS_AFTER_RACE_START;

        /// <summary>
        /// Measures against the current UTC clock, so the grace checks change over time for the
        /// same context. The cast truncates, e.g. 15.9 seconds becomes 15, which still counts as
        /// inside the non-race flow fraction grace period (15 ≤ 15). A start in the future gives a
        /// negative count, which passes every grace check.
        /// </summary>
        private static int SecondsSinceSessionStart(ScoringContext context) =>
            (int) DateTimeOffset.UtcNow.Subtract(context.SessionStart).TotalSeconds;
    }
}
