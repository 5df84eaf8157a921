/*
 * Holds everything scored for one session under a fixed session id: the session summary, the
 * per-learner summaries, the raw samples, and the training, test and race sub-sessions.
 */
using System;
using System.Collections.Generic;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    internal class CompleteScoringDataSet : IScoringDataSet
    {
        /// <summary>
        /// Starts every collection empty so callers can add to it at once; QualifyingSubSessions
        /// and Config are not set here and stay null until assigned.
        /// </summary>
        public CompleteScoringDataSet(Guid sessionId)
        {
            SessionId = sessionId;
            SessionSummary = new SessionSummary();
            Samples = new List<Sample>();
            IndividualsSummaries = new List<IndividualSummary>();
            Trainings = new List<SubSessionDataSet>();
            Tests = new List<SubSessionDataSet>();
            Races = new List<SubSessionDataSet>();
        }

        public SessionSummary SessionSummary { get; set; }

        public List<SubSessionDataSet> Trainings { get; set; }
        public List<SubSessionDataSet> Tests { get; set; }
        public List<SubSessionDataSet> Races { get; set; }

        public List<SubSessionDataSet> QualifyingSubSessions { get; set; }

        public List<IndividualSummary> IndividualsSummaries { get; set; }

        public List<Sample> Samples { get; set; }

        public ScoringConfig Config { get; set; }

        public Guid SessionId { get; }

        /// <summary>
        /// Counts the per-learner summaries, giving 0 when that list has been set to null.
        /// </summary>
        public int Learners => IndividualsSummaries?.Count ?? 0;
    }
}
