/*
 * Turns a scoring and feedback profile into the switches used during scoring. Every switch has a
 * public setter, so it can still be changed after construction.
 */
using SELDETO.AdvertisedData.Scoring.Context;

namespace SELDETO.AdvertisedData.Scoring
{
    public class ScoringConfig
    {
        public ScoringConfig(ScoringAndFeedbackProfile profile)
        {
            Profile = profile;

            // Research additionally stores low-level data and processes summaries as ThirtyTwo.
            // CommunityResponders alone drops training data, stops basing the live hint on a
            // partial sample, and uses Sum rather than Max for the flow-fraction score reduction.
            var researchMode = (profile == ScoringAndFeedbackProfile.Research);
            var communityResponder = (profile == ScoringAndFeedbackProfile.CommunityResponders);

            IncludeTrainingData = !communityResponder;

            BaseLiveHintOnPartialSample = !communityResponder;

            StoreLowLevelData = researchMode;

            ProcessSummariesAs = researchMode ? SessionType.ThirtyTwo : SessionType.DetermineBasedOnCompressionAndVentilations;

            FlowFractionScoreReductionCalculationStrategy = communityResponder ? AveragingStrategy.Sum : AveragingStrategy.Max;
        }

        public ScoringAndFeedbackProfile Profile { get; }
        
        public bool ShowDataCollectionInfoInConsole { get; set; }

        public SessionMode StartSessionMode { get; set; }

        public SessionType StartSessionType { get; set; }

        public AveragingStrategy FlowFractionScoreReductionCalculationStrategy { get; set; }

        /// <summary>
        /// Sets whether the training period data will be included in the session summary or not.
        /// </summary>
        public bool IncludeTrainingData { get; set; }

        /// <summary>
        /// Starts at 75 whatever the profile.
        /// </summary>
        public int DefaultFeedbackScoreThreshold { get; set; } = 75;
        
        public SessionType ProcessSummariesAs { get; set; }

        public bool StoreLowLevelData { get; set; }

        public bool BaseLiveHintOnPartialSample { get; set; }
    }
}
