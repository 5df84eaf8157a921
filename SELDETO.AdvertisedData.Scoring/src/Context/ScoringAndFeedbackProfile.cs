/*
 * Three profiles; ReductionManager includes every reduction under Neutral.
 */
namespace SELDETO.AdvertisedData.Scoring.Context
{
    public enum ScoringAndFeedbackProfile
    {
        Neutral, //BRIBEZO
        Research, //RC/RA
        CommunityResponders
    }
}
