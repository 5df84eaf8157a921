using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;
using Shared.AppResources;

namespace Certificates.Provider {
    public static class HintProvider {
        public static string GetHintExplanation(HintOfImprovement hintOfImprovement, SessionType sessionType) {
            switch (hintOfImprovement) {
                case HintOfImprovement.SmallerCompressions:
                    return Localization.EnsureYouCompressDeepEnough;
                case HintOfImprovement.TooFewCompressions:
                    return Localization.AimForCompressionsPerCycle;
                case HintOfImprovement.InterruptionOfCompressions:
                    if (sessionType == SessionType.Adult)
                    {
                        return Localization.MinimizeInterruptionsWhileCompress;
                    }
                    return Localization.MinimizeInterruptions;
                case HintOfImprovement.LargerCompressions:
                    return Localization.EnsureDoNotCompressDeep;
                case HintOfImprovement.ChestnotClosedCompletely:
                case HintOfImprovement.TooFewComprssionsPerCycle:
                    return Localization.AimForACompression;
                case HintOfImprovement.ChestNotRerlesadCompletely:
                    return Localization.EnsureReleaseCompletely;
                case HintOfImprovement.Perfect:
                    return Localization.GoodJob;

                case HintOfImprovement.VentilateTwiceToManyPerCycle:
                    return Localization.VentilateTwoTimesPerCycle;
                case HintOfImprovement.Ventilate:
                    return Localization.VentilateUntilChestRise;
                case HintOfImprovement.StartCompression:
                case HintOfImprovement.StartCompressionChild:
                    return Localization.StartingCPROnAChild;
            }

            return "";
        }
    }
}
