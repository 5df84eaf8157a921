namespace SELDETO.AdvertisedData.Scoring.Feedback {
    using Context;

    internal static class ScoreThresHoldResolver {
        public static float GetScoreThresHold(ScoringContext context) {
            if (context.IsLive) {
                return GetLiveScoreThreshold(context);
            }

            if (context.SessionMode == SessionMode.Race) {
                return 99.995F;
            }

            return 99.5F;
        }

        private static float GetLiveScoreThreshold(ScoringContext context) {
            if (context.SessionType == SessionType.VentilationsOnly) {
                return 99.995F;
            }

            return context.SettingsScoreThreshold;
        }
    }
}
