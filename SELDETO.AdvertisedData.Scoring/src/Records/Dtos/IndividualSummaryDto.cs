/*
 * Transport form of IndividualSummary, filled by its map: the individual result DTO plus the
 * average score and strongest hint, copied as plain values from the source record.
 */
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records.Dtos
{
    public class IndividualSummaryDto : IndividualResultDto, IIndividualSummary
    {
        public int UnweightedAverageSeldetoScoreOverAllQualifyingSessions { get; set; }
        public HintOfImprovement StrongestHintOverAllQualifyingSessions { get; set; }
    }
}
