/*
 * Splits a stream of samples, each flagged as the learner being active or not, into active runs
 * and break runs, and turns them into one aggregated PerformanceData per recording. AddSample
 * works out a status from the previous and current flags and puts the sample into the open active
 * or break buffer. Closing an active run moves its samples into the activity list and the
 * all-samples list, while closing a break adds it to the all-samples list only when the averaging
 * strategy allows it. StoreRecording closes the open run and aggregates the activity list, and
 * PrepareForNewRecording must run before the next recording.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring.Context;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    public class Recorder
    {
        /// <summary>
        /// Result of the last StoreRecording, or an empty Individual-level record after
        /// PrepareForNewRecording or when the recording had no active sample.
        /// </summary>
        public PerformanceData LatestRecording;
        /// <summary>
        /// Recordings that show activity for their session type, kept until
        /// PrepareForNewASubSession clears them.
        /// </summary>
        public List<PerformanceData> Recordings; 

        #region BreakPeriodTimestampState

        /// <summary>
        /// Set only when the first active sample arrives; from then on inactive samples count as
        /// breaks rather than as the leading Start period.
        /// </summary>
        public bool LearnerHasBeenActiveInRecording { get; private set; }
        private AveragingStrategy _strategy;
        /// <summary>
        /// Flag of the previous sample; GetStatus reads it before AddSample overwrites it, and
        /// StoreRecording uses it to tell which run is still open.
        /// </summary>
        private bool _learnerWasActive;

        private readonly List<PerformanceData> _activePeriod;
        /// <summary>
        /// Every active sample of the recording; only these feed the aggregation.
        /// </summary>
        private readonly List<PerformanceData> _allActivity; 
        private readonly List<PerformanceData> _breakPeriod;
        /// <summary>
        /// Active samples plus the break samples the strategy admits; it holds every element of
        /// _allActivity, so it is never empty when the flow fraction is averaged.
        /// </summary>
        private readonly List<PerformanceData> _all;

        #endregion BreakPeriodTimestampState

       public Recorder(AveragingStrategy strategy)
        {
            _strategy = strategy;
            _all = new List<PerformanceData>();
            _activePeriod = new List<PerformanceData>();
            _breakPeriod = new List<PerformanceData>();
            _allActivity = new List<PerformanceData>();
            Recordings = new List<PerformanceData>();

            // Both calls are needed, since the subsession reset clears only the stored recordings
            // and not the sample buffers.
            PrepareForNewASubSession();
            PrepareForNewRecording();
        }

        public void PrepareForNewASubSession()
        {
            Recordings.Clear();
        }

        public void PrepareForNewRecording()
        {
            _all.Clear();
            _activePeriod.Clear();
            _breakPeriod.Clear();
            _allActivity.Clear();
            
            LatestRecording = GetEmptyRecord();
            LearnerHasBeenActiveInRecording = false;
            _learnerWasActive = false;
        }

        /// <summary>
        /// Example with EachPackage and flags off, on, on, off, on: the first sample waits as Start
        /// and moves to _all at BecameActive, samples two and three close into _allActivity at
        /// BreakStart, the fourth joins _all at BreakEnd, and StoreRecording closes the fifth,
        /// giving three active and five total samples.
        /// </summary>
        public void AddSample(PerformanceData sample, bool learnerIsActive)
        {
            RecordingStatus status = GetStatus(learnerIsActive);

            switch (status)
            {
                case RecordingStatus.Start: //Learner is starting without being active
                    _breakPeriod.Add(sample);
                    break;
                case RecordingStatus.BecameActive: //Learner became active for the first time
                    FinishBreakPeriod(status);
                    _activePeriod.Add(sample);
                    LearnerHasBeenActiveInRecording = true;
                    break;
                case RecordingStatus.Active: //Learner has been and continues being active
                    _activePeriod.Add(sample);
                    break;
                case RecordingStatus.BreakStart: //Learner became inactive
                    FinishActivePeriod();
                    _breakPeriod.Add(sample);
                    break;
                case RecordingStatus.Break: //Learner has been and continues being inactive
                    _breakPeriod.Add(sample);
                    break;
                case RecordingStatus.BreakEnd:
                    FinishBreakPeriod(status);
                    _activePeriod.Add(sample);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Updated last so the next call's GetStatus sees this sample's flag as the previous
            // one.
            _learnerWasActive = learnerIsActive;
        }

        public void StoreRecording(PerformanceData offset, SessionType sessionType)
        {
            // A trailing break is closed with End, which keeps it only under EachPackage.
            if (_learnerWasActive)
            {
                FinishActivePeriod();
            }
            else
            {
                FinishBreakPeriod(RecordingStatus.End);
            }

            // With no active sample there is nothing to aggregate, and returning here also keeps
            // the empty record out of Recordings.
            if (!_allActivity.Any())
            {
                LatestRecording = GetEmptyRecord();
                return;
            }

            LatestRecording = Aggregation.AggregateSamples(_allActivity, offset);

            // Under the other strategies the flow-fraction reduction is averaged over the admitted
            // break samples as well, not only over the active samples used by the aggregation.
            if (_strategy != AveragingStrategy.NoBreak)
            {
                OverrideFlowFractionOfRecording();
            }

            // A recording without activity for this session type stays in LatestRecording but is
            // not kept.
            if (LatestRecording.AnyActivity(sessionType))
            {
                Recordings.Add(LatestRecording);
            }
        }

        private void OverrideFlowFractionOfRecording()
        {
            LatestRecording.FlowFractionScoreReduction = _all.Average(s => s.FlowFractionScoreReduction);
        }

        /// <summary>
        /// The buffer is emptied whether or not the break is kept, so rejected break samples are
        /// dropped.
        /// </summary>
        private void FinishBreakPeriod(RecordingStatus status)
        {
            if (ShouldIncludeBreakPeriodAtStatus(status))
            {
                _all.AddRange(_breakPeriod);
            }

            _breakPeriod.Clear();
        }

        /// <summary>
        /// Active samples go into both lists so that _all stays a superset of _allActivity.
        /// </summary>
        private void FinishActivePeriod()
        {
            _allActivity.AddRange(_activePeriod);
            _all.AddRange(_activePeriod);
            _activePeriod.Clear();
        }

        private PerformanceData GetEmptyRecord()
        {
            return new PerformanceData {AggregationLevel = AggregationLevel.Individual};
        }

        /// <summary>
        /// Before the first activity only Start or BecameActive can come out, so break statuses
        /// never describe the leading period.
        /// </summary>
        private RecordingStatus GetStatus(bool learnerIsActive)
        {
            if (LearnerHasBeenActiveInRecording)
            {
                if (learnerIsActive)
                {
                    return !_learnerWasActive ? RecordingStatus.BreakEnd : RecordingStatus.Active;
                }
                else
                {
                    return !_learnerWasActive ? RecordingStatus.Break : RecordingStatus.BreakStart;
                }
            }
            else
            {
                return learnerIsActive ? RecordingStatus.BecameActive : RecordingStatus.Start;
            }
        }

        private bool ShouldIncludeBreakPeriodAtStatus(RecordingStatus status)
        {
            switch (status)
            {
                case RecordingStatus.Start:
                case RecordingStatus.BecameActive:
                case RecordingStatus.End:
                    // Leading and trailing breaks are kept only under EachPackage, while breaks
                    // between active runs are kept under every strategy except NoBreak.
                    return _strategy == AveragingStrategy.EachPackage;
                case RecordingStatus.BreakStart:
                case RecordingStatus.Break:
                case RecordingStatus.BreakEnd:
                    return _strategy != AveragingStrategy.NoBreak;
                default:
                    return true;
            }
        }
    }
}
