namespace SELDETO.AdvertisedData.Scoring
{
    public static class ScoringConstants
    {
        public const int DEFAULT_SCORE = 0;
        public const int MAXIMUM_SCORE = 100;
        public const float MARGIN = 0.005f;

        /// <summary>
        /// As floats can not represent decimal numbers faithfully, a margin is used when comparing them to prevent
        /// a floor losing score.
        /// 
        /// `100 - .005 = 99.995`
        /// </summary>
        public const float PERFECT_SCORE_THRESHOLD = MAXIMUM_SCORE - MARGIN;

        public const float DEFAULT_SCORE_THRESHOLD = 99.5f;

        /// <summary> 
        /// To aggregate a CprScore, the score of a sample score, compression and ventilation scores are weighted using these constants.
        ///
        /// Together, the must sum up to 1:
        /// `wc + wv == 1`
        /// </summary>
        public const float COMPRESSION_SCORE_CONTRIBUTION_IN_CPR_SCORE = 1 - VENTILATION_SCORE_CONTRIBUTION_IN_CPR_SCORE; //0.75f
        public const float VENTILATION_SCORE_CONTRIBUTION_IN_CPR_SCORE = 1f / 4; //0.25f
        public const int COMPRESSION_VS_VENTILATION_CONTRIBUTION_PERCENTAGE_IN_CPR_SCORE = 1 * 75; // = 75
        public const int VENTILATION_VS_COMPRESSION_CONTRIBUTION_PERCENTAGE_IN_CPR_SCORE = 1 * 25; // = 25

        /// <summary>
        /// When pairing compressions and ventilations before aggregation, compressions are scaled using the following
        /// factor.
        /// </summary>
        public const int COMPRESSIONS_VS_VENTILATIONS_FOCUS_FACTOR = 100; // = 100

        /// <summary>
        /// To clear out incoming data streams, either one of the following value can be used.
        /// It's determined when the graphs are updated when a new sample is added.
        ///
        /// Under normal use-cases, data with the Bluetooth characteristic supports sample sizes of 0-8 compressions,
        /// wherein 8 compressions are ensured to contain at most 2 ventilations.
        /// </summary>
        public const int MAX_NUMBER_OF_COMPRESSIONS_PER_SAMPLE_USED_IN_SCORING = 8;
        public const int MAX_NUMBER_OF_VENTILATIONS_PER_SAMPLE_USED_IN_SCORING = 2;
        public const int NUMBER_OF_COMPRESSIONS_ROLLOVER_THRESHOLD = 5;
        public const int NUMBER_OF_VENTILATIONS_ROLLOVER_THRESHOLD = 1;

        /// <summary> 
        /// When pairing compressions and ventilations before aggregation, ventilations are scaled using the following
        /// factor.
        /// </summary>
        public const int VENTILATIONS_VS_COMPRESSIONS_FOCUS_FACTOR = 5;

        /// <summary>
        /// To favour learners more, seconds at the start of a session are added no flow fraction by not taking it
        /// into account when determining which scores might be reductions.
        /// </summary>
        public const int INCLUDE_FLOW_FRACTION_SECONDS_AFTER_RACE_START = 10;
        public const int INCLUDE_FLOW_FRACTION_AFTER_SECONDS_NOT_RACE = 15;

        /// <summary>
        /// To favour learners more, seconds at the start of a reset or session are added no per set reductions by not
        /// taking it into account when determining which scores might be reductions.
        ///
        /// Since ventilation sets are large (4), the value is greater than the maximum seconds required to perform
        /// a ventilation cycle (ventilate until a minimal threshold or a percentage of VC is reached + expand and release time
        /// + exhale).
        /// </summary>
        public const int INCLUDE_PER_SET_REDUCTIONS_AFTER_SECONDS = 25;
    }
}
