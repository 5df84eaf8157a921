/*
 * Three score levels, Perfect, Good and BelowThreshold, as exposed by IRecordBase.
 */
namespace SELDETO.AdvertisedData.Scoring
{
    public enum ScoreLevel
    {
        Perfect,
        Good,
        BelowThreshold
    }
}
