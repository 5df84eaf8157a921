/*
 * Picks the score threshold for a context. Live sessions use the settings threshold, except
 * ventilation-only live sessions, which require a perfect score. Non-live race sessions also
 * require a perfect score, and everything else uses the default.
 */
namespace SELDETO.AdvertisedData.Scoring.Feedback {
    using Context;

    internal static class ScoreThresHoldResolver {
        public static float GetScoreThresHold(ScoringContext context) {
            if (context.IsLive) {
                return GetLiveScoreThreshold(context);
            }

            if (context.SessionMode == SessionMode.Race) {
                return ScoringConstants.PERFECT_SCORE_THRESHOLD;
            }

            return ScoringConstants.DEFAULT_SCORE_THRESHOLD;
        }

        private static float GetLiveScoreThreshold(ScoringContext context) {
            if (context.SessionType == SessionType.VentilationsOnly) {
                return ScoringConstants.PERFECT_SCORE_THRESHOLD;
            }

            return context.SettingsScoreThreshold;
        }
    }
}
