/*
 * Computes a CPR score as the weighted sum of the compression and ventilation scores, weighting
 * each by its contribution constant from ScoringConstants.
 */
namespace SELDETO.AdvertisedData.Scoring.BusinessLogic
{
    internal static class CprScoreCalculator
    {
        public static float GetNaiveCprScore(float compressionScore, float ventilationScore)
        {
            return (ScoringConstants.COMPRESSION_SCORE_CONTRIBUTION_IN_CPR_SCORE * compressionScore) + (ScoringConstants.VENTILATION_SCORE_CONTRIBUTION_IN_CPR_SCORE * ventilationScore);
        }
    }
}
