/*
 * Serializable record for one sub-session: its time span, type, learner results, score range, and
 * up to two hints. Hint1 and Hint2 are nullable, so null stands for no hint, and the lists are
 * null until assigned.
 */
namespace SELDETO.AdvertisedData.Scoring.Records.Dtos
{
    using System;
    using System.Collections.Generic;
    using Context;
    using Feedback;
    using Interfaces;

    public class SubSessionDataSetDto : RecordBaseDto, ISubSessionDataSet
    {
        public List<SampleDto> Samples { get; set; }
        public List<IndividualResultDto> IndividualResults { get; set; }
        public DateTimeOffset Start { get; set; }
        public DateTimeOffset Stop { get; set; }
        /// <summary>
        /// This is stored separately from Start and Stop, and nothing here derives it from them.
        /// </summary>
        public int TestDurationSeconds { get; set; }
        public SessionType Type { get; set; }
        public int Learners { get; set; }
        public float HighestCprScore { get; set; }
        public float LowestCprScore { get; set; }
        public HintOfImprovement? Hint1 { get; set; }
        public HintOfImprovement? Hint2 { get; set; }
        public int RoundedSeldetoScore { get; set; }
        public bool AnyActivity { get; set; }
        public string GroupTag { get; set; }
    }
}
