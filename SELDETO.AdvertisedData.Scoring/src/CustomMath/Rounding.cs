/*
 * Rounding helpers built on Math.Round's default midpoint-to-even rule, so 2.5 becomes 2 and 3.5
 * becomes 4.
 */
using System;

namespace SELDETO.AdvertisedData.Scoring.CustomMath
{
    public static class Rounding
    {
        public static int RoundToInt(float value)
        {
            return (int) Math.Round(value, 0);
        }

        public static int RoundToInt(double value)
        {
            return (int) Math.Round(value, 0);
        }

        public static float RoundToTwoDigits(double d)
        {
            return (float) Math.Round(d, 2);
        }

        internal static int CustomRoundScore(double value)
        {
            if (value >= ScoringConstants.PERFECT_SCORE_THRESHOLD)
            {
                return 100;
            }
            // A value from 99 up to just below the perfect threshold is held at 99 instead of
            // rounding up to 100, so 100 is returned only at or above that threshold.
            if (value >= 99)
            {
                return 99;
            }
            return (int) Math.Round(value, 0);
        }
    }
}
