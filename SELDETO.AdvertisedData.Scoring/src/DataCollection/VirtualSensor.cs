/*
 * Tracks one manikin sensor. Raw scan records go to a SampleCollector. Each complete sample is
 * adjusted for the current ScoringContext, compared with an offset and handed to a Recorder, while
 * events announce learner activity and sensor inactivity. A counts reset ends the current
 * recording, and FinishSubsession aggregates the subsession's recordings into SubSessionSummary
 * and saves the final totals as the next offset. For the research profile, interpreted samples are
 * also kept per subsession.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Helpers;
using SELDETO.AdvertisedData.Scoring.Records;
using SELDETO.AdvertisedData.Scoring.BusinessLogic;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    public class VirtualSensor
    {
        /// <summary>
        /// Both events start with an empty handler, so raising them works without subscribers.
        /// </summary>
        public event EventHandler<Sample> OnActiveLearner = (b, d) => { };
        public event EventHandler<string> OnSensorInactive = (b, d) => { };

        private readonly ScoringConfig _config;
        private readonly SampleCollector _sampleCollector;
        private readonly OffsetTracker _offsetTracker;
        private readonly Recorder _recorder;
        public PerformanceData SubSessionSummary { get; private set; }
        private const AggregationLevel _outputAgregationLevel = AggregationLevel.Individual;
        private bool _anySensorActivityInRecording;
        private DateTimeOffset? _firstDataRecievedInRecording;
        /// <summary>
        /// These two fields mark where the current recording began; -1 and null mean not yet, as
        /// set by PrepareForNewRecording.
        /// </summary>
        private int _firstTimeStampInRecording;
        private List<Sample> _samplesInSubSession;
        /// <summary>
        /// Holds one list of research samples for each finished subsession that produced any.
        /// GetLatestSamples returns the last of them.
        /// </summary>
        private readonly List<List<Sample>> _allSamples;

        public VirtualSensor(Guid id, string manikinLabel, ScoringConfig config)
        {
            this._config = config;
            _sampleCollector = new SampleCollector();
            _offsetTracker = new OffsetTracker();
            _recorder = new Recorder(config.FlowFractionScoreReductionCalculationStrategy);
            // Must run after _recorder is created, because it resets the recorder. DeviceName is
            // still null here, so its log line shows no name.
            PrepareForNewASubSession();
            Id = id;
            IdLabel = id.ToString();
            DeviceName = manikinLabel;
            _allSamples = new List<List<Sample>>();
        }

        /// <summary>
        /// Set by the host or by PrepareForNewRace. Complete-sample handling and StoreRecording
        /// read it, so it has to be set before ProcessScanRecord delivers a complete sample.
        /// </summary>
        public ScoringContext ScoringContext { get; set; }
        public Guid Id { get; }
        public string IdLabel { get; }

        public string SensorId { get; set; }
        
        public string Identifier => "DeviceName: " + DeviceName + " - SensorId: " + SensorId;

        public string DeviceName { get; private set; }

        public DateTimeOffset? LastSensorActivity { get; private set; }

        /// <summary>
        /// True when no scan record has arrived yet or the last one is more than 15 seconds old,
        /// measured in UTC.
        /// </summary>
        public bool SensorIsTurnedOff 
        {
             get {
                if (LastSensorActivity == null)
                {
                    return true;
                }
                var now = DateTime.UtcNow;
                var secondsSinceLastActivity = now.Subtract(LastSensorActivity.Value.UtcDateTime).TotalSeconds;
                return secondsSinceLastActivity > 15;
             }
        }
        
        public Version FirmwareVersion
        {
            get { return _sampleCollector.FirmwareVersion; }
        }
        
        public int? BatteryLevel
        {
            get { return _sampleCollector.BatteryLevel; }
        }

        public SensorState SensorState
        {
            get { return _sampleCollector.SensorState; }
        }
        
        private PerformanceData Increment => _sampleCollector.Increment;
        
        public DateTimeOffset? LastLearnerActivity { get; private set; }
        
        public DateTimeOffset? LastCompletePackageRecieved { get; private set; }
        
        public bool AnyLearnerActivityInSubsession { get; private set; }
        
        public bool AnyActivityInRecordingSinceOffset { get; private set; }

        private void UpdateLatestCompleteSample()
        {
            var currentSample = _sampleCollector.LatestCompleteSample.Copy();
            // In a live research context inside the grace period, the flow fraction reduction is
            // zeroed before the sample becomes LatestCompleteSample. The per-set reductions are
            // zeroed likewise when the context says to ignore them.
            if (FlowFractionReductionHelper.RemoveFlowFraction(ScoringContext))
            {
                Log.Info($"Removing FlowFractionScoreReduction: {currentSample.FlowFractionScoreReduction}");
                currentSample.FlowFractionScoreReduction = 0;
            }
            
            if (PerSetReductionHelper.IgnorePerSetReductions(ScoringContext))
            {
                Log.Info($"Removing PerSetCompressionsScoreReduction: {currentSample.PerSetCompressionsScoreReduction}");
                Log.Info($"Removing PerSetVentilationScoreReduction: {currentSample.PerSetVentilationScoreReduction}");
                currentSample.PerSetVentilationScoreReduction = 0;
                currentSample.PerSetCompressionsScoreReduction = 0;
            }
            
            LatestCompleteSample = currentSample;
        }

        public PerformanceData LatestCompleteSample { get; private set; }

        public void Rename(string newName)
        {
            DeviceName = newName;
        }
        
        public HintOfImprovement GetLiveHintOfImprovement(ScoringContext liveFeedbackContext)
        {
            // With BaseLiveHintOnPartialSample the hint uses the collector's in-progress sample,
            // otherwise the last complete one. A sample without activity gives UnKnown.
            var current = new PerformanceDataInterpretation(_config.BaseLiveHintOnPartialSample ? _sampleCollector.GetCurrentSample() : LatestCompleteSample, liveFeedbackContext);
            return current.AnyActivity ? current.HintOrCompliment : HintOfImprovement.UnKnown;
        }

        public void ProcessScanRecord(DataSetType dataSetType, int currentTimeStamp, byte[] scanRecord)
        {
            // Activity is registered before parsing, so duplicate or unknown data still keeps
            // SensorIsTurnedOff false.
            RegisterSensorActivity();
            var currentStatus = _sampleCollector.ProcessScanRecord(dataSetType, currentTimeStamp, scanRecord);
            HandleStatus(currentStatus);
        }
        
        private void RegisterSensorActivity()
        {
            LastSensorActivity = DateTime.UtcNow;
            if (_anySensorActivityInRecording == false)
            {
                _firstDataRecievedInRecording = DateTime.UtcNow;
                // Read before this record is processed, so it holds the collector's previous last
                // timestamp.
                _firstTimeStampInRecording = _sampleCollector.LastTimestamp;
                _anySensorActivityInRecording = true;
            }
        }

        private void HandleStatus(DataStatus currentStatus)
        {
            switch (currentStatus)
            {
                case DataStatus.CompleteSample:
                    HandleCompleteSample();
                    break;
                // A reset reported by the sensor takes the same path as negative increments:
                // finish the recording, then clear offset and collector.
                case DataStatus.SensorReset:
                    OnCountsReset();
                    break;
                case DataStatus.SensorBecameInactive:
                    OnInactivedSensor();
                    break;
                case DataStatus.PartialSample:
                case DataStatus.DuplicateData:
                case DataStatus.Unknown:
                    break;
                // An unhandled status is logged instead of thrown, so processing continues with
                // the next record.
                default:
                {
                    var exception = new NotImplementedException($"Does not support the procession of {nameof(currentStatus)}: {currentStatus}");
                    Log.Error("Something failed during package receive", exception, "VSDST05");
                    break;
                }
            }
        }

        private void HandleCompleteSample()
        {
            // The adjusted sample is stored first so that the offset attempt and the increment
            // check both see it. The offset is tried before activity since the offset is checked.
            UpdateLatestCompleteSample();
            TrySetOffset(LatestCompleteSample);
            var currentStatus = GetIncrementStatus();
            switch (currentStatus)
            {
                case IncrementStatus.NoActivity:
                    // Samples without new activity are still recorded, flagged false.
                    AddSample(false);
                    break;
                case IncrementStatus.LearnerActivity:
                    OnLearnerActivity();
                    AddSample(true);
                    break;
                // A counts reset here finishes the recording without adding this sample to it.
                case IncrementStatus.CountsReset:
                    OnCountsReset();
                    break;
            }
        }

        private void AddSample(bool anyNewActivity)
        {
            _recorder.AddSample(LatestCompleteSample, anyNewActivity);
        }

        private IncrementStatus GetIncrementStatus()
        {
            // A negative compression or ventilation increment is taken to mean the sensor's
            // counters restarted.
            if (Increment.Compressions < 0 || Increment.Ventilations < 0)
            {
                return IncrementStatus.CountsReset;
            }
            
            // New activity counts as learner activity only once the recording has shown activity
            // since the offset; until then the result is NoActivity.
            if (Increment.AnyActivity(ScoringContext.SessionType))
            {
                CheckForActivitySinceOffset();
                if (AnyActivityInRecordingSinceOffset)
                {
                    return IncrementStatus.LearnerActivity;
                }
            }

            return IncrementStatus.NoActivity;
        }

        private void CheckForActivitySinceOffset()
        {
            // Latched: once true it stays so until PrepareForNewRecording clears it.
            if (AnyActivityInRecordingSinceOffset)
            {
                return;
            }
            
            // Compares the current totals with the stored offset, so totals carried in from before
            // it, such as those saved by FinishSubsession, are not mistaken for learner activity.
            var performanceSinceOffset = PerformanceData.Subtract(LatestCompleteSample, _offsetTracker.Offset);
            AnyActivityInRecordingSinceOffset = performanceSinceOffset.AnyActivity(ScoringContext.SessionType);
        }
        
        private void OnLearnerActivity()
        {
            // On the first learner activity in a recording, the start markers move from the first
            // sensor data to this moment.
            if (!_recorder.LearnerHasBeenActiveInRecording)
            {
                Log.Debug(Identifier + " - First Activity in Recording");
                _firstDataRecievedInRecording = DateTime.UtcNow;
                _firstTimeStampInRecording = _sampleCollector.LastTimestamp;
            }
            AnyLearnerActivityInSubsession = true;
            LastLearnerActivity = DateTime.UtcNow;
            var sample = MakeSample(LatestCompleteSample);
            OnActiveLearner?.Invoke(this, sample);
        }

        public void PrepareForNewASubSession()
        {
            Log.Debug("Preparing for new subsession for: " + DeviceName);
            AnyLearnerActivityInSubsession = false;
            LastCompletePackageRecieved = null;
            // A new list is assigned, so a list already added to _allSamples is left unchanged.
            _samplesInSubSession = new List<Sample>();
            _recorder.PrepareForNewASubSession();
            PrepareForNewRecording();
        }
        
        private void PrepareForNewRecording()
        {
            Log.Debug("Preparing for new recording for: " + DeviceName);
            // The recording starts with an empty Individual-level record, which live scores and
            // hints read until a complete sample arrives.
            LatestCompleteSample = GetEmptyRecord();
            _recorder.PrepareForNewRecording();
            AnyActivityInRecordingSinceOffset = false;
            _anySensorActivityInRecording = false;
            _firstDataRecievedInRecording = null;
            _firstTimeStampInRecording = -1;
        }
        
        private void OnInactivedSensor()
        {
            Log.Debug("Sensor state changed to inactive: " + DeviceName);
            OnSensorInactive?.Invoke(this, IdLabel);
        }

        private void OnCountsReset()
        {
            Log.Debug("Sensor reset: " + DeviceName);
            // The recording is stored before the offset and collector are reset, because
            // StoreRecording reads the current offset.
            FinishRecording();
            ResetOffsetAndSampleCollector();
        }

        private void ResetOffsetAndSampleCollector()
        {
            ResetOffset();
            _sampleCollector.Reset();
        }

        private void FinishRecording()
        {
            StoreRecording();
            PrepareForNewRecording();
        }

        private void StoreRecording()
        {
            _recorder.StoreRecording(_offsetTracker.Offset, ScoringContext.SessionType);
            // Only the research profile also keeps an interpreted sample of the finished
            // recording, and only when that sample shows activity.
            if (ScoringContext.Profile == ScoringAndFeedbackProfile.Research)
            {
                StoreSampleForResearch();
            }
        }

        private void StoreSampleForResearch()
        {
            var sampleData = MakeSample(_recorder.LatestRecording);
            if (sampleData.Interpretation.AnyActivity)
            {
                _samplesInSubSession.Add(sampleData);
            }
        }
        
        private Sample MakeSample(PerformanceData data)
        {
            var interpretation = new PerformanceDataInterpretation(data, ScoringContext);
            return new Sample()
            {
                BatteryLevel = BatteryLevel ?? 100,
                Interpretation = interpretation,
                FirmwareVersion = FirmwareVersion,
                FirstDataReceived = _firstDataRecievedInRecording ?? DateTimeOffset.UtcNow,
                ManikinName = DeviceName,
                FirstTimeStamp = _firstTimeStampInRecording,
                LastTimeStamp = _sampleCollector.LastTimestamp,
                SensorState = SensorState,
                SensorId = SensorId,
                AllFlawsDescending = HintResolver.GetHintsOfImprovementDesc(new PerformanceDataInterpretation(data, ScoringContext))
            };
        }

        public void FinishSubsession()
        {
            // Taken before FinishRecording replaces LatestCompleteSample with an empty record. It
            // becomes the offset for the next subsession so these totals are not counted again.
            var offset = LatestCompleteSample.Copy();
            FinishRecording();
            StoreRelevantSamplesForResearch();
            // Aggregates all recordings of the subsession; with none, the summary is an empty
            // record.
            SubSessionSummary = _recorder.Recordings.Any() ? GetSubSessionSummary() : GetEmptyRecord();
            Log.Debug(Identifier +
                      " Subsession " + SubSessionSummary.Compressions + " compressions");
            PrepareForNewASubSession();
            // Runs after PrepareForNewASubSession, which leaves the offset tracker alone, so this
            // offset is kept.
            SetOffset(offset);
            Log.Debug("Finished subsession for: " + Identifier);
        }

        private void TrySetOffset(PerformanceData offset)
        {
            Log.Debug(Identifier + " Try setting offset " + offset.Compressions);
            Log.Debug(Identifier + " Offset was:" + _offsetTracker.Offset.Compressions);
            // The tracker decides whether this sample replaces the offset, whereas SetOffset
            // always saves.
            _offsetTracker.TrySaveOffset(offset);
            Log.Debug(Identifier + " Offset is:" + _offsetTracker.Offset.Compressions);
        }

        private void SetOffset(PerformanceData offset)
        {
            Log.Debug(Identifier + " Setting Offset");
            Log.Debug(Identifier + " Offset was:" + _offsetTracker.Offset.Compressions);
            _offsetTracker.SaveOffset(offset);
            Log.Debug(Identifier + " Offset set to:" + _offsetTracker.Offset.Compressions);
        }

        private void ResetOffset()
        {
            Log.Debug(Identifier + " Resetting Offset");
            Log.Debug(Identifier + " Offset was:" + _offsetTracker.Offset.Compressions);
            _offsetTracker.Reset();
            Log.Debug(Identifier + " Offset reset to:" + _offsetTracker.Offset.Compressions);
        }
        
        private void StoreRelevantSamplesForResearch()
        {
            if (_samplesInSubSession.Any())
            {
                _allSamples.Add(_samplesInSubSession);
            }
        }
        
        internal List<Sample> GetLatestSamples()
        {
            // Null when no subsession has stored research samples.
            return _allSamples.Any() ? _allSamples.Last() : null;
        }
        
        private PerformanceData GetSubSessionSummary()
        {
            return Aggregation.AggregatePerformanceData(_recorder.Recordings);
        }
        
        private PerformanceData GetEmptyRecord()
        {
            return new PerformanceData()
            {
                AggregationLevel = AggregationLevel.Individual
            };
        }
        
        /// <summary>
        /// Only swaps the context; subsession state is cleared later by OnRaceStart.
        /// </summary>
        public void PrepareForNewRace(ScoringContext raceScoringContext)
        {
            Log.Debug(Identifier);
            ScoringContext = raceScoringContext;
        }
        
        public void OnRaceStart()
        {
            Log.Debug(Identifier);
            PrepareForNewASubSession();
        }

        /// <summary>
        /// A player counts as active only while the sensor reports InProgress and the recording has
        /// shown activity since the offset.
        /// </summary>
        public bool PlayerIsActive => SensorState == SensorState.InProgress && AnyActivityInRecordingSinceOffset;

        public int GetLiveRaceScore()
        {
            if (PlayerIsActive)
            {
                var perf = new PerformanceDataInterpretation(LatestCompleteSample, ScoringContext);
                // Rounds half to even, so a score of 72.5 gives 72.
                var result = CustomMath.Rounding.RoundToInt(perf.SeldetoScore);
                Log.Debug($"{Identifier} - Race score: {result}");
                return result;
            }
            Log.Debug(Identifier + " - Default race score");
            // Otherwise the constant default score is returned without interpreting
            // LatestCompleteSample.
            return ScoringConstants.DEFAULT_SCORE;
        }
    }
}
