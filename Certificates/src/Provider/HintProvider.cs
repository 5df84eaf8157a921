/*
 * Maps each improvement hint from the scoring library to a localized instruction text. Only the
 * interruption hint looks at the session type, so the thirty-two session type gets its own wording
 * for that hint.
 */
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;
using Shared.AppResources;

namespace Certificates.Provider {
    public static class HintProvider {
        public static string GetHintExplanation(HintOfImprovement hintOfImprovement, SessionType sessionType) {
            switch (hintOfImprovement) {
                case HintOfImprovement.CompressDeeper:
                    return Localization.EnsureYouCompressDeepEnough;
                case HintOfImprovement.CompressionCycles:
                    return Localization.AimForCompressionsPerCycle;
                case HintOfImprovement.FlowFraction:
                    // FlowFraction is the only hint whose text depends on the session type.
                    // ThirtyTwo gets the compression-specific interruption message, and every
                    // other type gets the general one.
                    if (sessionType == SessionType.ThirtyTwo)
                    {
                        return Localization.MinimizeInterruptionsWhileCompress;
                    }
                    return Localization.MinimizeInterruptions;
                case HintOfImprovement.CompressionTooDeep:
                    return Localization.EnsureDoNotCompressDeep;
                // Both rate hints share one message, whether the rate is too high or too low, so
                // the caller cannot tell the two apart from the text alone.
                case HintOfImprovement.TooHighRate:
                case HintOfImprovement.TooLowRate:
                    return Localization.AimForACompression;
                case HintOfImprovement.IncompleteRelease:
                    return Localization.EnsureReleaseCompletely;
                case HintOfImprovement.Good:
                    return Localization.GoodJob;

                // The ventilation hints below sit apart from the compression hints above. Both
                // pre-ventilation hints, too many and too few, map to the same child CPR text.
                case HintOfImprovement.VentilationCycles:
                    return Localization.VentilateTwoTimesPerCycle;
                case HintOfImprovement.VentilationVolume:
                    return Localization.VentilateUntilChestRise;
                case HintOfImprovement.PreVentsTooManyScoreReduction:
                case HintOfImprovement.PreVentsTooFewScoreReduction:
                    return Localization.StartingCPROnAChild;
            }

            // Any hint value not listed above yields an empty string rather than null, so callers
            // can show the result without a null check.
            return "";
        }
    }
}
