/*
 * One individual's result: figures are read through the inherited Interpretation, plus manikin,
 * group and sensor identifiers and three ranks that are plain settable values, not computed from
 * any score here.
 */
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    public class IndividualResult : RecordBase, IIndividualResult
    {
        public string ManikinName { get; set; }
        public string GroupTag { get; set; }
        public string SensorId { get; set; }
        public int CompressionScoreRank { get; set; }
        public int VentilationScoreRank { get; set; }
        public int CprScoreRank { get; set; }
    }
}
