/*
 * Three outcomes for a count change: none, activity, or reset.
 */
namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    public enum IncrementStatus
    {
        NoActivity,
        LearnerActivity,
        CountsReset
    }
}
