namespace SELDETO.AdvertisedData.Scoring.Feedback
{
    public static class StarFeedbackConstants
    {
        /// <summary>
        /// Represents a perfect score: the result is just below 100 to account for rounding to a one decimal with one
        /// decimal and some rounding errors.
        /// 
        /// `100 - .005 = 99.995`.
        /// </summary>
        public const double THREE_STAR_THRESHOLD = ScoringConstants.MAXIMUM_SCORE - ScoringConstants.MARGIN;


        /// <summary>
        /// See DEFAULT_GREENBORDER_THRESHOLD.
        /// </summary>
        public const double TWO_STAR_THRESHOLD = GreenBorderConstants.DEFAULT_GREENBORDER_THRESHOLD + 10;
                                                                                                     
        public const double ONE_STAR_THRESHOLD = GreenBorderConstants.DEFAULT_GREENBORDER_THRESHOLD;
    }
}
