/*
 * Settable session summary: start and end times, the unweighted average test score and the
 * strongest hint across all tests.
 */
using System;
using SELDETO.AdvertisedData.Scoring.Feedback;

namespace SELDETO.AdvertisedData.Scoring.Records.Interfaces
{
    internal interface ISessionSummary
    {
        DateTimeOffset SessionStart { get; set; }

        DateTimeOffset SessionEnd { get; set; }

        float UnweightedAverageSeldetoTestScore { get; set; }

        HintOfImprovement StrongestHintOverAllTests { get; set; }
    }
}
