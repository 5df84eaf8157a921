/*
 * Per-learner summary: an unweighted integer average score and the strongest hint across
 * qualifying sessions.
 */
using SELDETO.AdvertisedData.Scoring.Feedback;

namespace SELDETO.AdvertisedData.Scoring.Records.Interfaces
{
    internal interface IIndividualSummary
    {
        int UnweightedAverageSeldetoScoreOverAllQualifyingSessions { get; set; }

        HintOfImprovement StrongestHintOverAllQualifyingSessions { get; set; }
    }
}
