/*
 * Session-wide record: base figures come from its Interpretation, plus the average test score,
 * session start and end, and the strongest hint, which stays UnKnown until it is set.
 */
using System;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    internal class SessionSummary : RecordBase, ISessionSummary
    {
        public float UnweightedAverageSeldetoTestScore { get; set; }
        public DateTimeOffset SessionStart { get; set; }
        public DateTimeOffset SessionEnd { get; set; }
        public HintOfImprovement StrongestHintOverAllTests { get; set; } = HintOfImprovement.UnKnown;
    }
}
