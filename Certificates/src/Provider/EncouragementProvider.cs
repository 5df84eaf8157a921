/*
 * Turns a score into a star count from 0 to 3, measured against a pass threshold, and maps that
 * count to a localized encouragement text.
 */
using Shared.AppResources;

namespace Certificates.Provider {
    public static class EncouragementProvider {
        public static string GetEncouragement(int score, int passTreshold) {
            // GetNumberOfStars only returns 0 to 3, so the only value that skips every case here
            // is 0, and it falls through to encouragement0.
            switch (GetNumberOfStars(score, passTreshold)) {
                case 3:
                    return Localization.encouragement3;
                case 2:
                    return Localization.encouragement2;
                case 1:
                    return Localization.encouragement1;
            }
            return Localization.encouragement0;
        }

        public static int GetNumberOfStars(int score, int passTreshold) {
            if (score >= passTreshold) {
                return 3;
            }
            // With threshold 80, integer division gives a half of 40. A score of 80 or more gives
            // 3 stars, 41 to 79 gives 2, 1 to 40 gives 1, and 0 or a negative score gives 0.
            if (score > (passTreshold /2)) {
                return 2;
            }
            if (score > 0) {
                return 1;
            }
            return 0;
        }
    }
}
