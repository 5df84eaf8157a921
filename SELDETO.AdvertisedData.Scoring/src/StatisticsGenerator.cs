/*
 * Builds whole-session statistics from the qualifying sub-sessions. Results are grouped per
 * learner, aggregated and interpreted with the retrospective context, then given an unweighted
 * average score and a strongest hint, and ranked against the other learners. The session summary
 * aggregates all results, scales the counts to one learner, and takes the strongest hint and the
 * mean CPR score over the sub-sessions.
 */
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.CustomMath;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records;
using SELDETO.AdvertisedData.Scoring.Scoring;

namespace SELDETO.AdvertisedData.Scoring
{
    internal static class StatisticsGenerator
    {

        public static List<IndividualSummary> GetIndividualSessionSummaries(List<SubSessionDataSet> qualifyingSubsessionsOriginal, ScoringContext retrospectiveContext)
        {
            var allIndividualsList = new List<IndividualSummary>();
            
            var qualifyingSubsessions = new List<SubSessionDataSet>(qualifyingSubsessionsOriginal);

            // Learners are keyed by manikin name joined to group tag, so the same pair seen in
            // several sub-sessions folds into one summary.
            var allIndividuals = qualifyingSubsessions.SelectMany(t => t.IndividualResults)
                .GroupBy(i => i.ManikinName + i.GroupTag);

            foreach (var individualSubSessions in allIndividuals)
            {
                var statistics = MakeIndividualStatisticsForWholeSession(individualSubSessions, retrospectiveContext);

                // Learners whose aggregated data shows no activity are dropped before ranking, so
                // they get no summary and don't push down anyone's rank.
                if (statistics.Interpretation.AnyActivity)
                {
                    // The identity fields come from the group's last result in list order.
                    var originalResult = individualSubSessions.Last();
                    statistics.SensorId = originalResult.SensorId;
                    statistics.ManikinName = originalResult.ManikinName;
                    statistics.GroupTag = originalResult.GroupTag;
                    allIndividualsList.Add(statistics);
                }
            }

            Ranking.RankIndividuals(allIndividualsList);

            return allIndividualsList;
        }

        /// <summary>
        /// Aggregates the relevant data of each of the learner's results into one individual-level
        /// record. Its interpretation is paired with the score and hint taken from the separate
        /// per-sub-session interpretations.
        /// </summary>
        private static IndividualSummary MakeIndividualStatisticsForWholeSession(IEnumerable<IndividualResult> subSessionResults, ScoringContext retrospectiveContext)
        {
            var datas = subSessionResults
                .Select(ss => ss.Interpretation.GetRelevantData(null)).ToList();

            var averagedToData = Aggregation.AggregatePerformanceData(datas);

            averagedToData.AggregationLevel = AggregationLevel.Individual;

            var individualSummary = AssignIndividualScoreAndHint(subSessionResults);
            individualSummary.Interpretation = new PerformanceDataInterpretation(averagedToData, retrospectiveContext);
                
            return individualSummary;
        }

        /// <summary>
        /// Scores are averaged without weighting and rounded, e.g. 80 and 90 give 85, with 0 when
        /// there are no results. Only the first hint in each result's list is kept, and the one
        /// with the highest value wins; with none the hint stays UnKnown.
        /// </summary>
        private static IndividualSummary AssignIndividualScoreAndHint(IEnumerable<IndividualResult> subSessionResults)
        {
            var scores = new List<float>();
            var hints = new List<KeyValuePair<HintOfImprovement, float>>();

            foreach (var interpretation in subSessionResults.Select(r => r.Interpretation))
            {
                scores.Add(interpretation.SeldetoScore);

                var subSessionHints = HintResolver.GetHintsOfImprovementDesc(interpretation);

                if (subSessionHints.Any())
                {
                    hints.Add(subSessionHints.First());
                }
            }

            var summary = new IndividualSummary
            {
                UnweightedAverageSeldetoScoreOverAllQualifyingSessions = scores.Any() ? Rounding.RoundToInt(scores.Average()) : 0,
                StrongestHintOverAllQualifyingSessions = HintOfImprovement.UnKnown,
            };

            if (!hints.Any()) return summary;

            // OrderByDescending is stable, so on equal values the earliest result's hint wins.
            summary.StrongestHintOverAllQualifyingSessions = hints
                .OrderByDescending(kvp => kvp.Value)
                .Select(kvp => kvp.Key)
                .First();

            return summary;
        }

        /// <summary>
        /// Picks the hint the same way as above, but over sub-session interpretations rather than
        /// one learner's results.
        /// </summary>
        private static HintOfImprovement GetStrongestHint(IEnumerable<PerformanceDataInterpretation> datas)
        {
            var hints = new List<KeyValuePair<HintOfImprovement, float>>();

            foreach (var interpretation in datas)
            {
                var subSessionHints = HintResolver.GetHintsOfImprovementDesc(interpretation);

                if (subSessionHints.Any())
                {
                    hints.Add(subSessionHints.First());
                }
            }

            var summaryHint = HintOfImprovement.UnKnown;

            if (hints.Any())
            {
                summaryHint = hints.OrderByDescending(kvp => kvp.Value)
                    .Select(kvp => kvp.Key)
                    .First();
            }

            return summaryHint;
        }

        public static void SetSessionSummary(List<SubSessionDataSet> qualifyingSubSessions, int numberOfLearners, SessionSummary sessionSummary, ScoringContext retrospectiveContext)
        {
            var allTestData = qualifyingSubSessions.SelectMany(t => t.IndividualResults)
                .Select(i => i.Interpretation.GetRelevantData(null)).ToList();

            var averagedOverData = Aggregation.AggregatePerformanceData(allTestData);

            // The aggregated counts are divided by the learner count, e.g. 300 compressions over 3
            // learners become 100; with 0 learners they stay as aggregated.
            if(numberOfLearners > 0) {
                averagedOverData.Compressions /= numberOfLearners;
                averagedOverData.CompressionsWithLeaning /= numberOfLearners;
                averagedOverData.CompressionsWithAdequateDepth /= numberOfLearners;
                averagedOverData.Ventilations /= numberOfLearners;
                averagedOverData.VentilationsWithAdequateVolume /= numberOfLearners;
            }

            sessionSummary.Interpretation = new PerformanceDataInterpretation(averagedOverData, retrospectiveContext);
            sessionSummary.StrongestHintOverAllTests = GetStrongestHint(qualifyingSubSessions.Select(q => q.Interpretation));

            // Only set when there is at least one sub-session, since Average throws on an empty
            // sequence; otherwise the previous value stays.
            if (qualifyingSubSessions.Any())
                sessionSummary.UnweightedAverageSeldetoTestScore = qualifyingSubSessions.Average(q => q.CprScore);
        }
    }
}
