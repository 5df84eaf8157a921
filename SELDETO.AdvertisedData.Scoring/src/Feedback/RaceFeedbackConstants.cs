namespace SELDETO.AdvertisedData.Scoring.Feedback
{
    public static class RaceFeedbackConstants
    {
        /// <summary>
        /// 'Race complete the race and obtain the maximum score' (every compression and ventilation should be flawless).
        /// </summary>
        public const float RACE_RESULT_COMPLIMENT_LEVEL_Awesome_THRESHOLD = ScoringConstants.PERFECT_SCORE_THRESHOLD;
                                
        public const float RACE_RESULT_COMPLIMENT_LEVEL_Excellent_THRESHOLD = 97f;
        public const float RACE_RESULT_COMPLIMENT_LEVEL_Nice_THRESHOLD = 95f;
        public const float RACE_RESULT_COMPLIMENT_LEVEL_Wonderful_THRESHOLD = 90f;
    }
}
