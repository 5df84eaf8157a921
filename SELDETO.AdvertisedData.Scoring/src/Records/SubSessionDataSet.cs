using System;
using System.Collections.Generic;
using System.Linq;

using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    /// <summary>
    /// The place for all collected information for a single evaluation period (test, race, training)
    /// </summary>
    public class SubSessionDataSet : RecordBase, ISubSessionDataSet
    {
        /// <summary>
        /// Each sample contains some aggregate performance data for a sensor (manikin)
        /// over the 'TestDurationSeconds' [yet to be implemented], and always ends
        /// with a 'SensorState.Ended'.
        /// </summary>
        public List<Sample> Samples { get; set; }
        public List<IndividualResult> IndividualResults { get; set; }
        public DateTimeOffset Start { get; set; }
        public DateTimeOffset Stop { get; set; }
        public int TestDurationSeconds { get; set; }
        /// <summary>
        ///  reserved for feature usage when running multiple sensors -  an optional group names to merge in findings across differently named sensors (manikins)
        /// </summary>
        public string GroupTag { get; set; }

        /// <summary>
        /// Read from the interpretation's scoring context, so it changes whenever Interpretation is
        /// replaced.
        /// </summary>
        public SessionType Type => Interpretation.ScoringContext.SessionType;

        /// <summary>
        /// How many learners - (or sensors - which is some kind of pun in this context)
        /// </summary>
        public int Learners => IndividualResults?.Count ?? 0;

        /// <summary>
        /// Null or empty yields 0 because Max and Min throw on an empty sequence. As a result, no
        /// learners cannot be told apart from a learner who scored 0.
        /// </summary>
        public float HighestCprScore => IndividualResults == null || !IndividualResults.Any() ? 0 : IndividualResults.Max(i => i.CprScore);
        public float LowestCprScore => IndividualResults == null || !IndividualResults.Any() ? 0 : IndividualResults.Min(i => i.CprScore);

        public HintOfImprovement? Hint1 { get; set; }
        public HintOfImprovement? Hint2 { get; set; }
        public int RoundedSeldetoScore { get; set; }
        /// <summary>
        /// Throws if Interpretation has been set to null.
        /// </summary>
        public bool AnyActivity => Interpretation.AnyActivity;
    }
}
