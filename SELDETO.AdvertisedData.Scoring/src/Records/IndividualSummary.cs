/*
 * An individual result extended with two settable values, the average score and the strongest
 * hint, which callers fill in rather than compute; internal, so it is created only within this
 * assembly.
 */
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    internal class IndividualSummary : IndividualResult, IIndividualSummary
    {
        public int UnweightedAverageSeldetoScoreOverAllQualifyingSessions { get; set; }
        public HintOfImprovement StrongestHintOverAllQualifyingSessions { get; set; }
    }
}
