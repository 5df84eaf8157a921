/*
 * Green border score thresholds; StarFeedbackConstants derives its one- and two-star thresholds
 * from the default.
 */
namespace SELDETO.AdvertisedData.Scoring.Feedback
{
    public static class GreenBorderConstants
    {
        public const int DEFAULT_GREENBORDER_THRESHOLD = 75;
        public const int BRIBEZO_GREENBORDER_THRESHOLD = 84;
    }
}
