/*
 * Live and summary context kinds; ReductionHelper.IsLiveTraining tests LiveTraining.
 */
namespace SELDETO.AdvertisedData.Scoring.Context
{
    public enum ScoringContextType
    {
        LiveTraining,
        TrainingSummary,
        LiveTest,
        TestSummary,
        LiveRace,
        RaceSummary,
        SessionSummary
    }
}
