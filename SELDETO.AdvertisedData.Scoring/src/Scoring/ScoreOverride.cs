/*
 * Replaces the compression, ventilation and CPR scores in a scoring DTO with averages over the
 * qualifying sub-sessions. Each average is weighted by how many compressions or ventilations each
 * part contributed. Each learner summary is matched to that learner's results by sensor id, while
 * the session summary uses each sub-session's own interpretation. In both cases the CPR score is
 * then recomputed from the two new part scores.
 */
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring.BusinessLogic;
using SELDETO.AdvertisedData.Scoring.Records;
using SELDETO.AdvertisedData.Scoring.Records.Dtos;

namespace SELDETO.AdvertisedData.Scoring.Scoring
{
    internal static class ScoreOverride
    {
        public static void OverrideSummaryScoresToMatchWeightedAverageScores(ScoringDataSetDto dataset, List<SubSessionDataSet> qualifyingSubSessions)
        {
            OverrideScoresIndividualSummaries(dataset.IndividualsSummaries, qualifyingSubSessions);

            OverrideScoresSessionSummary(dataset.SessionSummary, qualifyingSubSessions);
        }

        private static void OverrideScoresIndividualSummaries(List<IndividualSummaryDto> summaries, List<SubSessionDataSet> qualifyingSubSessions)
        {
            foreach (var summary in summaries)
            {
                // Gathers this sensor's results from all qualifying sub-sessions; when there are
                // none, the weighted averages below come out as 0.
                var testData = qualifyingSubSessions
                    .SelectMany(s => s.IndividualResults)
                    .Where(s => s.SensorId == summary.SensorId)
                    .Select(r => r.Interpretation).ToList();

                summary.CompressionScore = WeightedAverage(testData, b => b.Compressions, o => o.CompressionScore);
                summary.VentilationScore = WeightedAverage(testData, b => b.Ventilations, o => o.VentilationScore);
                summary.CprScore = CprScoreCalculator.GetNaiveCprScore(summary.CompressionScore, summary.VentilationScore);
            }
        }

        private static void OverrideScoresSessionSummary(SessionSummaryDto summary, IEnumerable<SubSessionDataSet> qualifyingSubSessions)
        {
            var testData = qualifyingSubSessions.Select(q => q.Interpretation).ToList();

            summary.CompressionScore = WeightedAverage(testData, b => b.Compressions, o => o.CompressionScore);
            summary.VentilationScore = WeightedAverage(testData, b => b.Ventilations, o => o.VentilationScore);
            summary.CprScore = CprScoreCalculator.GetNaiveCprScore(summary.CompressionScore, summary.VentilationScore);
        }

        private static float WeightedAverage(List<PerformanceDataInterpretation> data, System.Func<PerformanceDataInterpretation, int> weighBy, System.Func<PerformanceDataInterpretation, float> averageOver)
        {
            // The weights are summed first, and a zero or negative total, including one from an
            // empty list, returns 0 instead of being divided by.
            var total = data.Sum(weighBy);

            if (total <= 0) return 0;

            // Example: 30 compressions scored 80 and 10 scored 40 give (30*80 + 10*40) / 40 = 70.
            return data.Sum(d => weighBy(d) * averageOver(d)) / total;
        }
    }
}
