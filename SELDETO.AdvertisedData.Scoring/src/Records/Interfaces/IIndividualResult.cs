/*
 * Settable result per learner: manikin and sensor identity, ranks for compression, ventilation and
 * CPR scores, and a group tag.
 */
namespace SELDETO.AdvertisedData.Scoring.Records.Interfaces
{
    internal interface IIndividualResult
    {
        string ManikinName { get; set; }

        string SensorId { get; set; }

        int CompressionScoreRank { get; set; }

        int VentilationScoreRank { get; set; }

        int CprScoreRank { get; set; }

        string GroupTag { get; set; }
    }
}
