/*
 * Transport form of IndividualResult, filled by its map: the stored base figures plus manikin
 * name, group tag, sensor id and the three ranks, copied as they stand on the source.
 */
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records.Dtos
{
    public class IndividualResultDto : RecordBaseDto, IIndividualResult
    {
        public string ManikinName { get; set; }
        public string GroupTag { get; set; }
        public string SensorId { get; set; }
        public int CompressionScoreRank { get; set; }
        public int VentilationScoreRank { get; set; }
        public int CprScoreRank { get; set; }
    }
}
