/*
 * Ranks a set of individual results on CPR, compression and ventilation score, and writes each
 * rank back onto the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring.Records;

namespace SELDETO.AdvertisedData.Scoring.Scoring
{
    internal static class Ranking
    {
        public static void RankIndividuals(IEnumerable<IndividualResult> individualResults)
        {
            foreach (var currentIndividual in individualResults)
            {
                // A rank is one plus the number of results scoring strictly higher, so ties share
                // a rank: scores 90, 80, 80, 70 rank 1, 2, 2, 4.
                int Rank(Func<IndividualResult, float> score) => individualResults.Count(i => score(i) > score(currentIndividual)) + 1;

                currentIndividual.CprScoreRank = Rank(i => i.CprScore);
                currentIndividual.CompressionScoreRank = Rank(i => i.CompressionScore);
                currentIndividual.VentilationScoreRank = Rank(i => i.VentilationScore);
            }
        }
    }
}
