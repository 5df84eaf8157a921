using System;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;

namespace SELDETO.AdvertisedData.Scoring.Records.Interfaces
{
    internal interface ISubSessionDataSet
    {
        DateTimeOffset Start { get; set; }

        DateTimeOffset Stop { get; set; }

        int TestDurationSeconds { get; set; }

        /// <summary>
        /// Indicates the sub session type,
        /// it might be possible to re-create the type from the data this way
        /// </summary>
        SessionType Type { get; }

        int Learners { get; }

        /// <summary>
        /// Highest score given over all learners (monitors)
        /// </summary>
        float HighestCprScore { get; }

        /// <summary>
        /// lowest score given over all learners (monitors)
        /// </summary>
        float LowestCprScore { get; }


        HintOfImprovement? Hint1 { get; set; }
        HintOfImprovement? Hint2 { get; set; }

        int RoundedSeldetoScore { get; set; }

        bool AnyActivity { get; }

        string GroupTag { get; set; }
    }
}
