namespace SELDETO.AdvertisedData.Scoring.Feedback
{
    public static class SessionEndEncourageMent
    {
        public const int PERFECT_TRESHOLD = 100;
        public const int EXCELLENT_TRESHOLD = 86;
        public const int WONDERFUL_TRESHOLD = 75;
    }
}
