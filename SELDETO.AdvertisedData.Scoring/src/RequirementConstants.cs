namespace SELDETO.AdvertisedData.Scoring
{
    public static class RequirementConstants
    {
        // Definitions:
        // Part of cpr score: the percentage of the total include a specific aspect
        // Full compressions: a compressions including all its aspects (as defined in context)

        /// <summary>
        /// A minimal amount of (shallow and fast) compressions is required (because having no or only a few compressions )
        /// or score 100 on all other aspects is not really a CPR.
        ///
        /// This constant is used to calculate:
        ///  - a maximum score for compression aspects when less than the required amount of compressions are given
        ///  - a maximum score for all other aspects when less than the required amount of full compressions are given
        ///  - if the data represents a CPR (it aggregates enough full compression samples)
        /// </summary>
        public const int MINIMAL_AMOUNT_OF_COMPRESSIONS_REQUIRED_IN_CPR_SCORE = 2;

        /// <summary>
        /// See documentation of `MINIMAL_AMOUNT_OF_COMPRESSIONS_REQUIRED_IN_CPR_SCORE`, but for ventilations.
        /// </summary>
        public const int MINIMAL_AMOUNT_OF_VENTILATIONS_REQUIRED_IN_CPR_SCORE = 2;
    }
}
