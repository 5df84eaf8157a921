namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    internal static class CprScoreCalculator
    {
        public static float GetNaiveCprScore(float compressionScore, float ventilationScore)
        {
            return (0.75f * compressionScore) + (0.25f * ventilationScore);
        }
    }
}
