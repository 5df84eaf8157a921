/*
 * Three score thresholds: the highest equals ScoringConstants.MAXIMUM_SCORE, and the others are 86
 * and 75.
 */
namespace SELDETO.AdvertisedData.Scoring.Feedback
{
    public static class SessionEndEncourageMent
    {
        public const int PERFECT_TRESHOLD = ScoringConstants.MAXIMUM_SCORE;
        public const int EXCELLENT_TRESHOLD = 86;
        public const int WONDERFUL_TRESHOLD = 75;
    }
}
