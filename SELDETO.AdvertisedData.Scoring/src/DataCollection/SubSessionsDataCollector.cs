/*
 * Collects advertised scan records from sensors into one virtual sensor per Bluetooth id, and
 * turns their accumulated data into sub-session results stored in training, test or race lists.
 * Scan records enter through AddDeviceAndScanrecord, which links a sensor to the feedback cell of
 * the same name. UpdateCellViewModels copies virtual sensor state back onto those cells. Finishing
 * a sub-session builds individual results over the window between the mode start and stop
 * timestamps, then restarts that window. Live and summary scoring contexts are rebuilt from the
 * mode, session types and threshold, and the race flow waits for participants before it raises
 * race scores on a timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Helpers;
using SELDETO.AdvertisedData.Scoring.Records;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    internal class SubSessionsDataCollector
    {
        /// <summary>
        /// Keyed by the sensor's Bluetooth uid; entries are added in MakeVirtualSensor and none are
        /// removed here.
        /// </summary>
        private readonly Dictionary<Guid, VirtualSensor> _virtualSensors;
        private ScoringConfig _config;
        /// <summary>
        /// Taken by the scan, cell-update, finish, race-start polling and race-score paths so they
        /// do not touch the sensor dictionary or cells at the same time.
        /// </summary>
        private readonly object _scanResultLockObject = new object();
        /// <summary>
        /// Stays pointing at the last generated result even when that result had no activity and
        /// was not stored; it is not replaced when training data is discarded.
        /// </summary>
        private SubSessionDataSet _latestSubsessionResult;
        private readonly List<SubSessionDataSet> _races;
        private readonly List<SubSessionDataSet> _tests;
        private readonly List<SubSessionDataSet> _trainings;
        private ScoringAndFeedbackProfile _profile;
        private const SessionMode _defaultSessionMode = SessionMode.Training;
        private ScoringContext _liveFeedbackContext;
        private ScoringContext _subSessionScoringContext;
        /// <summary>
        /// Set in the constructor and after every finish, so it has a value whenever
        /// MakeAndStoreFinishedSubsessionFor reads it.
        /// </summary>
        private DateTimeOffset? _modeStarted;
        private DateTimeOffset? _modeStopped;
        /// <summary>
        /// Null until PrepareForNewRace runs; while null, no virtual sensor counts as a heat
        /// participant.
        /// </summary>
        private IEnumerable<string> _racePlayerIds;

        public SubSessionsDataCollector(ScoringConfig config)
        {
            // ApplyConfig must run before UpdateScoringContexts because the contexts are built
            // from the mode, live session type and threshold it sets. ScoringSessionType is not
            // set here and keeps its default value until PrepareForNewRace or
            // GetResultsAndContinueWithTrainingMode assigns it.
            ApplyConfig(config);
            _trainings = new List<SubSessionDataSet>();
            _tests = new List<SubSessionDataSet>();
            _races = new List<SubSessionDataSet>();
            _virtualSensors = new Dictionary<Guid, VirtualSensor>();
            ResetModeData();
            UpdateScoringContexts();
        }

        /// <summary>
        /// Returns a new list so callers cannot change the stored collection, though the data sets
        /// inside are the same instances.
        /// </summary>
        public List<SubSessionDataSet> Trainings =>
            new List<SubSessionDataSet>(_trainings);

        public List<SubSessionDataSet> Tests =>
            new List<SubSessionDataSet>(_tests);

        public List<SubSessionDataSet> Races =>
            new List<SubSessionDataSet>(_races);

        /// <summary>
        /// Only copies settings into fields; the scoring contexts are not rebuilt here, which the
        /// constructor does afterwards.
        /// </summary>
        private void ApplyConfig(ScoringConfig config)
        {
            _config = config;
            _profile = config.Profile;
            SettingsScoreThreshold = config.DefaultFeedbackScoreThreshold;
            LiveFeedbackSessionType = config.StartSessionType;
            CurrentSessionMode = config.StartSessionMode;
        }

        public SessionMode CurrentSessionMode { get; internal set; }
        public SessionType ScoringSessionType { get; internal set; }
        public SessionType LiveFeedbackSessionType { get; internal set; }
        public int SettingsScoreThreshold { get; internal set; }

        public event EventHandler<IFeedbackCellData> FoundManikinWithOutdatedFirmware;
        public event EventHandler<Sample> OnActiveLearner;
        public event EventHandler<string> OnInactiveLearner;
        public event EventHandler<int> OnRaceScore;

        /// <summary>
        /// Gets the results and Continues with training mode.
        /// For use when process includes a training session type, but storage is configured to be test or race
        /// </summary>
        /// <returns>The results and continue with training mode.</returns>
        public SubSessionDataSet GetResultsAndContinueWithTrainingMode(string groupTag = null)
        {
            // The sub-session is finished under the old mode and contexts, so its result is stored
            // as a test or race before the mode switches. The returned value is the previous
            // result, or null, when training data is excluded and nothing new was generated.
            FinishSubSession(groupTag);

            CurrentSessionMode = SessionMode.Training;
            // From now on summaries in training mode are scored as the configured session type,
            // not the live feedback type.
            ScoringSessionType = _config.ProcessSummariesAs;
            UpdateScoringContexts();
            return _latestSubsessionResult;
        }

        public void FinishSubsession()
        {
            FinishSubSession(null);
        }

        public void FinishSubSession(string groupTag)
        {
            // Finishing reads and ends every involved virtual sensor, so it holds the same lock as
            // the scan and cell-update paths.
            lock (_scanResultLockObject)
            {
                FinishCurrentSubSession(groupTag);
            }
        }

        public void UpdateScoringContexts()
        {
            UpdateLiveScoringContext();
            UpdateSubsessionScoringContext();
        }

        public void UpdateLiveScoringContext()
        {
            // The live context type depends only on the current mode, and it is scored with
            // LiveFeedbackSessionType.
            var liveContext = ScoringContextTypeResolver.ResolveLiveScoringContextType(CurrentSessionMode);
            _liveFeedbackContext = ScoringContextFactory.CreateScoringContextForType(
                _config,
                liveContext,
                LiveFeedbackSessionType,
                SettingsScoreThreshold);
            // Existing sensors get the new context here; sensors created later pick it up in
            // MakeVirtualSensor.
            foreach (var virtualSensor in _virtualSensors.Values) virtualSensor.ScoringContext = _liveFeedbackContext;
        }

        public void UpdateSubsessionScoringContext()
        {
            // Unlike the live context, the summary context uses ScoringSessionType.
            var subsessionContextType = ScoringContextTypeResolver.ResolveSummaryScoringContextType(CurrentSessionMode);
            _subSessionScoringContext = ScoringContextFactory.CreateScoringContextForType(
                _config,
                subsessionContextType,
                ScoringSessionType,
                SettingsScoreThreshold);
        }

        private void FinishCurrentSubSession(string groupTag)
        {
            // Recorded before the mode dispatch so the generated result covers the window from
            // _modeStarted up to this moment.
            _modeStopped = DateTime.UtcNow;
            switch (CurrentSessionMode)
            {
                case SessionMode.Training:
                {
                    // When training data is excluded, every sensor's sub-session is still ended,
                    // but no result is built or stored.
                    if (_config.IncludeTrainingData)
                    {
                        StoreSubSessionForActiveDevices();
                        TagDataWithGroup(_latestSubsessionResult, groupTag);
                    } else
                    {
                        DiscardDataAndStartNewSubsession();
                    }

                    break;
                }
                case SessionMode.Test:
                {
                    // Tests are always stored, but only for sensors with learner activity in the
                    // sub-session.
                    StoreSubSessionForActiveDevices();
                    TagDataWithGroup(_latestSubsessionResult, groupTag);
                    break;
                }
                case SessionMode.Race:
                {
                    // Races take the heat participants regardless of their activity flag;
                    // GetIndividualResults still drops any participant whose interpretation shows
                    // no activity.
                    MakeAndStoreFinishedSubsessionFor(VirtualSensorsThatParticipateInHeat.ToList());
                    TagDataWithGroup(_latestSubsessionResult, groupTag); 
                    break;
                }
            }

            // Starts the next window; _modeStopped keeps the old stop time until the next finish.
            ResetModeData();
        }

        private void TagDataWithGroup(SubSessionDataSet data, string groupTag)
        {
            // A null tag leaves both the data set and its individual results unchanged.
            if (groupTag != null)
            {
                data.GroupTag = groupTag;

                foreach (var individualResult in data.IndividualResults)
                {
                    individualResult.GroupTag = groupTag;
                }
            }
        }

        private void StoreSubSessionForActiveDevices()
        {
            // Materialized once so the same sensors are passed through result generation.
            var activeDevices = GetActiveDevices().ToList();
            MakeAndStoreFinishedSubsessionFor(activeDevices);
        }

        private void ResetModeData()
        {
            _modeStarted = DateTime.UtcNow;
        }

        public void AddDeviceAndScanrecord<T>(ISensor sensor, IList<T> cells) where T : IFeedbackCellData
        {
            lock (_scanResultLockObject)
            {
                // The cell is found by exact name match; when no cell carries this manikin name,
                // the record is dropped and no virtual sensor is created.
                var currentName = sensor.ManikinName;


                var feedbackCellData = cells.FirstOrDefault(x => x.Name.Equals(currentName));
                if (feedbackCellData == null)
                {
                    return;
                }

                var virtualSensor = GetOrMakeVirtualSensor(sensor);

                // On a rename, any cell still holding this uid is unlinked, and the call below
                // links the uid to the matching cell. A sensor renamed from A to B thus moves from
                // cell A to cell B.
                if (virtualSensor.DeviceName != currentName)
                {
                    virtualSensor.Rename(currentName);
                    foreach (var x in cells.Where(x => x.BluetoothDeviceId.Equals(sensor.BluetoothUid)))
                        x.BluetoothDeviceId = null;
                }

                AddDeviceToCellAndNotifyDuplicateDevicesInCell(sensor, feedbackCellData);

                AddNewScanrecord(virtualSensor, sensor.ManufacturerData);
                // Set after the record is processed so that a UID data set in this record is
                // reflected at once.
                feedbackCellData.SensorId = virtualSensor.SensorId;
            }
        }

        private void AddDeviceToCellAndNotifyDuplicateDevicesInCell(ISensor device, IFeedbackCellData feedbackCellData)
        {
            // Only sensors that are not turned off count. For example, with two sensors named A,
            // one of them off, the count is 1 and the flag stays false.
            var numberOfCellsWithSameName = _virtualSensors.Values.Count(vs => vs.DeviceName == feedbackCellData.Name && !vs.SensorIsTurnedOff);
            feedbackCellData.MultipleManikinsWithThisName = numberOfCellsWithSameName > 1;
            feedbackCellData.BluetoothDeviceId = device.BluetoothUid;
        }
        private VirtualSensor GetOrMakeVirtualSensor(ISensor sensor)
        {
            // An unknown uid creates and registers a new virtual sensor, so each uid maps to
            // exactly one instance.
            var virtualSensor = GetVirtualSensorById(sensor.BluetoothUid);
            return virtualSensor ?? MakeVirtualSensor(sensor);
        }

        private VirtualSensor MakeVirtualSensor(ISensor device)
        {
            Log.Debug("DeviceName: " + device.ManikinName);
            // The new sensor gets the current live context so it scores the same way as the
            // existing ones.
            var virtualSensor = new VirtualSensor(device.BluetoothUid, device.ManikinName, _config)
            {
                ScoringContext = _liveFeedbackContext 
            };
            SubscribeToVirtualSensor(virtualSensor);
            _virtualSensors.Add(device.BluetoothUid, virtualSensor);
           Log.Debug($"DeviceName: {device.ManikinName} - VirtualDeviceName:  {virtualSensor.DeviceName}. Id: {device.BluetoothUid} VirtualId: {virtualSensor.Id}");
            return virtualSensor;
        }

        private VirtualSensor GetVirtualSensorById(Guid? id)
        {
            if (!id.HasValue) return null;
            return !_virtualSensors.TryGetValue(id.Value, out var device) ? null : device;
        }

        private void SubscribeToVirtualSensor(VirtualSensor virtualSensor)
        {
            // Forwards the sensor's events with the sender unchanged; these handlers are not
            // removed anywhere in the code shown.
            virtualSensor.OnActiveLearner += (o, sample) => OnActiveLearner?.Invoke(o, sample);
            virtualSensor.OnSensorInactive += (o, e) => OnInactiveLearner?.Invoke(o, e);
        }

        private static void AddNewScanrecord(VirtualSensor virtualSensor, byte[] scanRecord)
        {
            // The timestamp and type are read from the record header before the payload is
            // interpreted.
            var dataTimeStamp = DataSetBase.DeserializeTimeStamp(scanRecord);
            var type = DataSetBase.DeserializeDataSetType(scanRecord);

            // UID data sets only update the sensor id and are not passed on for processing as
            // samples.
            if (type == DataSetType.DataSetUid)
            {
                var udiDataSet = new UdiDataSet(scanRecord);
                virtualSensor.SensorId = udiDataSet.SensorId;
            }
            else
            {
                virtualSensor.ProcessScanRecord(type, dataTimeStamp, scanRecord);
            }
        }
        public void DiscardDataAndStartNewSubsession()
        {
            // Ends the sub-session on each sensor without building a result, so the collected data
            // is not turned into a stored result.
            foreach (var virtualSensor in _virtualSensors.Values)
                virtualSensor.FinishSubsession();
        }

        public void UpdateCellViewModels<T>(IList<T> sessionCells, Version latestFirmwareVersion, bool showDebugData) where T : IFeedbackCellData
        {
            lock (_scanResultLockObject)
            {
                foreach (var cell in sessionCells)
                {
                    // A cell with a null id, or an id with no known sensor, is shown as turned off
                    // and not duplicated.
                    var virtualSensor = GetVirtualSensorById(cell.BluetoothDeviceId);
                    if (virtualSensor == null)
                    {
                        cell.SensorIsTurnedOff = true;
                        cell.MultipleManikinsWithThisName = false;
                    }
                    else
                    {   
                        SetLiveHintOfImprovement(cell, virtualSensor);

                        cell.SensorIsTurnedOff = virtualSensor.SensorIsTurnedOff;
                        cell.SensorState = virtualSensor.SensorState;
                        // The threshold is inclusive: a level of 10 counts as low, 11 does not.
                        cell.LowBattery = virtualSensor.BatteryLevel <= 10;
                        cell.AnyActivity = virtualSensor.AnyLearnerActivityInSubsession;

                        // With an unknown firmware version, the cell keeps its previous
                        // FirmwareUpToDate value.
                        if (virtualSensor.FirmwareVersion != null)
                        {
                            cell.FirmwareUpToDate = virtualSensor.FirmwareVersion >= latestFirmwareVersion;
                        }

                        // Raised on every update pass while the cell stays outdated, and inside
                        // the lock.
                        if (!cell.FirmwareUpToDate)
                            FoundManikinWithOutdatedFirmware?.Invoke(this, cell);

                        if (showDebugData)
                            cell.DebugData = new FeedbackCellDebugData(cell.BluetoothDeviceId, cell.Name,
                                virtualSensor.LatestCompleteSample);
                    }
                }
            }
        }

        private void SetLiveHintOfImprovement(IFeedbackCellData cell, VirtualSensor virtualSensor)
        {
            if (virtualSensor == null)
            {
                cell.HintOfImprovement = null;
                return;
            }

            // A failure while computing the hint is logged, and the cell keeps whatever hint it
            // already had.
            try
            {
                cell.HintOfImprovement = virtualSensor.GetLiveHintOfImprovement(_liveFeedbackContext);
            }
            catch (Exception ex)
            {
                LogLivePerformanceInterpretationErrors(cell, virtualSensor, ex);
            }
        }

        private void LogLivePerformanceInterpretationErrors(IFeedbackCellData cell, VirtualSensor virtualSensor, Exception ex)
        {
            var logData = new Dictionary<string, string>();
            // Serializing the objects can itself throw, so the fallback logs the original
            // exception without data, under a different code.
            try
            {
                logData.Add("cell", Newtonsoft.Json.JsonConvert.SerializeObject(cell));
                logData.Add("virtualSensor", Newtonsoft.Json.JsonConvert.SerializeObject(virtualSensor));
                logData.Add("_liveFeedbackContext", Newtonsoft.Json.JsonConvert.SerializeObject(_liveFeedbackContext));
                Log.Error("Failed to set hint of improvement", ex, "SHOI001", logData);
            }
            catch
            {
                Log.Error("Failed to set hint of improvement", ex, "SHOI002");
            }
        }

        public void PrepareForNewRace(IEnumerable<string> playerIds, SessionMode raceSessionMode, SessionType raceSessionType)
        {
            // Only participants get a race live context, passed to them directly.
            // _liveFeedbackContext and _subSessionScoringContext are not rebuilt here.
            _racePlayerIds = playerIds;
            ScoringSessionType = raceSessionType;
            CurrentSessionMode = raceSessionMode;

            ScoringContext liveRaceContext = ScoringContextFactory.CreateScoringContextForType(
                _config,
                ScoringContextTypeResolver.ResolveLiveScoringContextType(raceSessionMode),
                raceSessionType,
                SettingsScoreThreshold);

            foreach (var virtualSensor in VirtualSensorsThatParticipateInHeat)
                virtualSensor.PrepareForNewRace(liveRaceContext);
        }

        /// <summary>
        /// Evaluated again on each enumeration, so it reflects the current sensors and player ids.
        /// A sensor participates when its IdLabel is among the player ids.
        /// </summary>
        private IEnumerable<VirtualSensor> VirtualSensorsThatParticipateInHeat => _virtualSensors.Values.Where(ParticipatesInCurrentHeat);
        private bool ParticipatesInCurrentHeat(VirtualSensor virtualSensor) => _racePlayerIds != null && _racePlayerIds.Contains(virtualSensor.IdLabel);

        public void StartBroadcastingRaceScore()
        {
            // The score task is not awaited, so this method returns at once while waiting and
            // sending continue in the background.
            foreach (var virtualSensor in VirtualSensorsThatParticipateInHeat) virtualSensor.OnRaceStart();
            StartSendingRaceScore().ConfigureAwait(false);
        }

        async private Task StartSendingRaceScore()
        {
            await AllRacePlayerStartedOrTimeOut();
            Log.Debug("First race scores");

            SendRaceScore();
            KeepSendingScoresWhileRaceIsOngoing();
        }

        async private Task AllRacePlayerStartedOrTimeOut()
        {
            // The token lets the polling loop stop once the timeout wins.
            var source = new CancellationTokenSource();
            CancellationToken token = source.Token;
            var allPlayersStarted = AwaitAllRacePlayersStarted(token);
            // Waits at most 3000 ms. When the delay finishes first, the token is cancelled and
            // scores start anyway.
            if (await Task.WhenAny(allPlayersStarted, Task.Delay(3000)) == allPlayersStarted)
            {
                Log.Debug("All virtual sensors became active before the time out.");
            }
            else
            {
                Log.Debug("Waiting for all learers to start race timed out");
                source.Cancel();
            }
        }

        async private Task AwaitAllRacePlayersStarted(CancellationToken token)
        {
            Log.Debug("Awaiting learner start");
            while (true)
            {
                // Polls every 100 ms under the lock. With no participants, All is true on the
                // empty sequence and the loop returns at once.
                lock (_scanResultLockObject)
                    if (VirtualSensorsThatParticipateInHeat.All(m => m.PlayerIsActive) || token.IsCancellationRequested) return;
                await Task.Delay(100).ConfigureAwait(false);
            }
        }

        private void SendRaceScore()
        {
            Log.Debug("Sending Race scores");
            lock (_scanResultLockObject)
            {
                foreach (var virtualSensor in VirtualSensorsThatParticipateInHeat)
                {
                    // Each participant's score is raised with its IdLabel as the sender.
                    int raceScore = virtualSensor.GetLiveRaceScore();
                    OnRaceScore?.Invoke(virtualSensor.IdLabel, raceScore);
                }
            }
        }

        private void KeepSendingScoresWhileRaceIsOngoing()
        {
            // Fires every 500 ms on a timer thread until the mode leaves Race, for example after
            // GetResultsAndContinueWithTrainingMode sets Training.
            var raceScoreUpdateTimer = new System.Timers.Timer
            {
                AutoReset = true,
                Interval = 500
            };

            raceScoreUpdateTimer.Elapsed += (sender, e) =>
            {
                // The mode is read here without the lock. The timer stops and disposes itself on
                // the first tick after the mode changes.
                if (CurrentSessionMode != SessionMode.Race)
                {
                    Log.Debug("Stopped Sending Race Score Timer");
                    raceScoreUpdateTimer.Stop();
                    raceScoreUpdateTimer.Dispose();
                }
                else
                {
                    SendRaceScore();
                }
            };

            raceScoreUpdateTimer.Start();
        }

        private void MakeAndStoreFinishedSubsessionFor(List<VirtualSensor> virtualSensorOfIntrest)
        {
            var results = GetIndividualResults(virtualSensorOfIntrest);
            // The result is built with the summary context over the recorded window. It is
            // assigned before the activity check, so an inactive result still becomes the latest
            // one.
            _latestSubsessionResult = SubSessionResultGenerator.GetResult(_subSessionScoringContext, _modeStarted.Value, _modeStopped.Value, results);
            if (!_latestSubsessionResult.HasAnyActivity()) return;
            // Low-level samples are attached only when configured, and only to results that will
            // be stored.
            if (_config.StoreLowLevelData) AddSamplesForResearch(_latestSubsessionResult, virtualSensorOfIntrest);
            var context = _latestSubsessionResult.Interpretation.ScoringContext;
            // The target list follows the mode of the result's scoring context rather than
            // CurrentSessionMode.
            var listToStoreSubsessionIn = GetListToStoreSubsessionIn(context.SessionMode);
            listToStoreSubsessionIn.Add(_latestSubsessionResult);
        }

        private List<SubSessionDataSet> GetListToStoreSubsessionIn(SessionMode mode)
        {
            // Any mode other than Race or Test, including Training, is stored with the trainings.
            switch (mode)
            {
                case SessionMode.Race:
                    return _races;
                case SessionMode.Test:
                    return _tests;
                default:
                    return _trainings;
            }
        }

        private List<IndividualResult> GetIndividualResults(List<VirtualSensor> virtualSensorOfIntrest)
        {
            var results = new List<IndividualResult>();
            foreach (var virtualSensor in virtualSensorOfIntrest)
            {
                // Each sensor's sub-session is ended before its SubSessionSummary is read, so the
                // summary covers the ended sub-session. Sensors without activity are ended too but
                // left out of the results.
                virtualSensor.FinishSubsession();

                var result = new IndividualResult
                {
                    ManikinName = virtualSensor.DeviceName,
                    SensorId = virtualSensor.SensorId,
                    Interpretation = new PerformanceDataInterpretation(virtualSensor.SubSessionSummary, _subSessionScoringContext)
                };
                if (result.Interpretation.AnyActivity) results.Add(result);
            }

            return results;
        }

        private static void AddSamplesForResearch(SubSessionDataSet latestSubsessionResult,
            IEnumerable<VirtualSensor> virtualSensorOfIntrest)
        {
            var samples = new List<Sample>();
            foreach (var x in virtualSensorOfIntrest)
            {
                // Sensors returning null or no samples are skipped.
                var latestSamples = x.GetLatestSamples();
                if (latestSamples == null) continue;
                if (!latestSamples.Any()) continue;
                samples.AddRange(latestSamples);
            }

            // Samples are grouped by manikin name. OrderBy is stable, so each sensor's own sample
            // order is kept within its name.
            latestSubsessionResult.Samples = samples.OrderBy(s => s.ManikinName).ToList();
        }

        private IEnumerable<VirtualSensor> GetActiveDevices()
        {
            // Activity is judged by each sensor's flag for the current sub-session.
            return _virtualSensors.Values.Where(x => x != null && x.AnyLearnerActivityInSubsession);
        }
    }
}
