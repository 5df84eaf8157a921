/*
 * Session-level summary record. StrongestHintOverAllTests starts as UnKnown until it is assigned.
 */
namespace SELDETO.AdvertisedData.Scoring.Records.Dtos
{
    using System;
    using Feedback;
    using Interfaces;

    public class SessionSummaryDto : RecordBaseDto, ISessionSummary
    {
        public DateTimeOffset SessionStart { get; set; }
        public DateTimeOffset SessionEnd { get; set; }
        public HintOfImprovement StrongestHintOverAllTests { get; set; } = HintOfImprovement.UnKnown;
        public float UnweightedAverageSeldetoTestScore { get; set; }
    }
}
