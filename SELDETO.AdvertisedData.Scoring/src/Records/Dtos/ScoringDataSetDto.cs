/*
 * Serializable container for a whole session's scoring output. It holds the summary, sub-sessions
 * grouped by kind, per-learner summaries, samples, and the config and profile they were scored
 * with. The lists have no initializers, so each stays null until assigned.
 */
using System;
using System.Collections.Generic;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records.Dtos {
    public class ScoringDataSetDto : IScoringDataSet {
        public SessionSummaryDto SessionSummary { get; set; }
        public List<SubSessionDataSetDto> Trainings { get; set; }
        public List<SubSessionDataSetDto> Tests { get; set; }
        public List<SubSessionDataSetDto> Races { get; set; }
        /// <summary>
        /// QualifyingSubSessions is a separate list of the same element type, and nothing here
        /// links its items to the Trainings, Tests or Races lists.
        /// </summary>
        public List<SubSessionDataSetDto> QualifyingSubSessions { get; set; }
        public List<IndividualSummaryDto> IndividualsSummaries { get; set; }
        public List<SampleDto> Samples { get; set; }
        public ScoringConfig Config { get; set; }
        public ScoringAndFeedbackProfile Profile { get; set; }
        public Guid SessionId { get; set; }
        public int Learners { get; set; }
    }
}
