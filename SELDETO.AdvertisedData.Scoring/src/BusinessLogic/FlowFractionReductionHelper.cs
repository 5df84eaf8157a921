/*
 * Decides whether the flow fraction reduction takes part in scoring. It is included in race mode
 * once the race grace period is over. It is also included for the research profile in contexts
 * that fit the session type, unless RemoveFlowFraction applies or the case is a test summary with
 * no ventilations. RemoveFlowFraction is also called on its own to zero the reduction on incoming
 * samples.
 */
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;

namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    internal static class FlowFractionReductionHelper
    {
        public static bool DoIncludeFlowFraction(ScoringContext context, PerformanceData data)
        {
            return DoIncludeFlowFractionForResearchSpecifically(context, data) || DoIncludeFlowFractionInRaceScore(context);
        }
        
        public static bool DoIncludeFlowFractionInRaceScore(ScoringContext context)
        {
            return context.SessionMode == SessionMode.Race && !ReductionHelper.InRaceFlowFractionGracePeriod(context);
        }
        
        private static bool DoIncludeFlowFractionForResearchSpecifically(ScoringContext context, PerformanceData data)
        {
            if (!ReductionHelper.IsResearchProfile(context))
            {
                return false;
            }

            // A session where compressions count qualifies in test, test summary or retrospective
            // contexts. A session where both kinds count also qualifies during live training,
            // which the first clause alone does not cover.
            var relevantForConfiguration = (context.CompressionsAreRevelant && (ReductionHelper.InTestOrTestSummary(context) || ReductionHelper.IsRetrospective(context)))
                                || (context.BothCompressionsAndVentilationsAreRelevant && (ReductionHelper.IsLiveTraining(context) || ReductionHelper.InTestOrTestSummary(context) || ReductionHelper.IsRetrospective(context)));
            var notToRemove = !RemoveFlowFraction(context);
            var ignoreSituation = IgnoreFlowFractionAfterCprTestWithoutVentilations(context, data);
            
            return relevantForConfiguration && notToRemove && !ignoreSituation;
        }
        
        public static bool RemoveFlowFraction(ScoringContext context)
        {
            // Only a live research context inside its flow fraction grace period drops the
            // reduction, so summaries in the same period keep it.
            return ReductionHelper.IsResearchProfile(context) && context.IsLive && ReductionHelper.InFlowFractionGracePeriod(context);
        }

        private static bool IgnoreFlowFractionAfterCprTestWithoutVentilations(ScoringContext context, PerformanceData data)
        {
            // A test summary of a session where both kinds count, but which recorded zero (or
            // negative) ventilations, leaves the flow fraction out.
            return context.ScoringContextType == ScoringContextType.TestSummary 
                   && context.BothCompressionsAndVentilationsAreRelevant && data.Ventilations < 1;
            
        }
    }
}
