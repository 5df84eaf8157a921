/*
 * Turns the per-manikin results of one sub-session into that sub-session's result record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.CustomMath;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records;
using SELDETO.AdvertisedData.Scoring.Scoring;

namespace SELDETO.AdvertisedData.Scoring
{
    internal static class SubSessionResultGenerator
    {
        public static SubSessionDataSet GetResult(ScoringContext context, DateTimeOffset start, DateTimeOffset stop, List<IndividualResult> statisticsPerManikin)
        {
            // A weighted average of every manikin's facts forms the group data, which is
            // interpreted to give the rounded score and up to two hints.
            var averageData = Aggregation.MakeWeightedAverage(statisticsPerManikin.Select(ispm => ispm.Interpretation.GetFacts()));

            var interpretation = new PerformanceDataInterpretation(averageData, context);

            var hints = HintResolver.GetRelevantHintsOfImprovementDesc(interpretation, 2, true);

            var hint1 = new HintOfImprovement?();
            var hint2 = new HintOfImprovement?();

            // Hint1 and Hint2 stay null when fewer hints come back.
            if (hints.Any())
            {
                hint1 = hints[0];
                if (hints.Count > 1)
                    hint2 = hints[1];
            }

            // Ranks the passed results in place, so their rank fields change for the caller too.
            Ranking.RankIndividuals(statisticsPerManikin);

            // The int cast cuts the duration to whole seconds, e.g. 90.7 s becomes 90.
            return new SubSessionDataSet
            {
                Start = start,
                Stop = stop,
                IndividualResults = statisticsPerManikin,
                TestDurationSeconds = (int)stop.Subtract(start).TotalSeconds,
                RoundedSeldetoScore = Rounding.RoundToInt(interpretation.SeldetoScore),
                Hint1 = hint1,
                Hint2 = hint2,
                Interpretation = new PerformanceDataInterpretation(averageData, context)
            };
        }
    }
}
