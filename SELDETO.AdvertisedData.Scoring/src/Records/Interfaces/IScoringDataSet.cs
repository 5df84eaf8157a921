/*
 * Read-only session identifier and learner count of a scoring data set.
 */
using System;

namespace SELDETO.AdvertisedData.Scoring.Records.Interfaces
{
    internal interface IScoringDataSet
    {
        Guid SessionId { get; }

        int Learners { get; }
    }
}
