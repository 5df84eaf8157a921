/*
 * Turns raw BLE advertisement packets from the closest manikin into scoring data and live
 * feedback. The constructor points the native provider at that device and builds three scoring
 * contexts and a VirtualSensor. StartTraining or StartTest assigns the matching live context to
 * the sensor, subscribes to packet and sensor events and starts scanning, and EndTraining or
 * EndTest undoes this. For each packet, 20 bytes of manufacturer data are cut out, parsed for
 * dataset type and timestamp, and fed to the sensor under _dataGatheringLock. During training a
 * one-second timer asks the sensor for a hint and raises OnTrainingFeedback, and EndTest
 * summarizes the subsession into an IndividualResult.
 */
using System;
using System.Linq;
using Certificates.Helpers;
using Certificates.Services;
using Certificates.Services.PlatformSpecific;
using Plugin.BLE.Abstractions;
using Plugin.BLE.Abstractions.Contracts;
using SELDETO.AdvertisedData.Scoring;
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records;
using Xamarin.Forms;
using System.Timers;


namespace Certificates.Provider
{
    /// <summary>
    /// Wrapper for scoring and data collection.
    /// </summary>
    public class ScoringDataProvider
    {
        /// <summary>
        /// Each event starts with a no-op handler, so raising it with no subscribers does nothing.
        /// </summary>
        public event EventHandler<HintOfImprovement> OnTrainingFeedback = (a, hintOfImprovement) => { };        
        public event EventHandler<Sample> OnCompleteSample = (a, sample) => { };
        public event EventHandler<String> OnSensorInactive = (a, s) => { };


        private readonly INativeManikinDataProvider _manikinDataProvider;
        private bool _hasStartedTraining;
        private bool _hasStartedTest;
        private ScoringContext _liveTrainingScoringContext;
        private ScoringContext _liveTestScoringContext;
        private ScoringContext _testSummaryScoringContext;
        private IDevice _closestManikinDevice;
        private VirtualSensor _virtualSensor;
        private ScoringConfig _scoringConfig;
        /// <summary>
        /// Serializes packet processing, the timer's hint query and EndTest's summary. The timer's
        /// Elapsed handler runs on a thread-pool thread, so these can overlap.
        /// </summary>
        private readonly object _dataGatheringLock = new object();
        private AppService _appService;
        /// <summary>
        /// A value of -1 means the manufacturer data offset in a scan record is not known yet. It
        /// is found on the next packet and cached until a record turns out too short for it.
        /// </summary>
        private int _manufactureDataOffset = -1;
        /// <summary>
        /// The score threshold passed to both live contexts. The test summary context is built with
        /// 99 instead.
        /// </summary>
        private int _liveFeedbackScoreThreshold;
        Timer _liveFeedbackRefreshTimer;


        public string ManikinName => _virtualSensor?.DeviceName;
        public string SensorId => _virtualSensor?.SensorId;
        
        public ScoringDataProvider(AppService appService, INativeManikinDataProvider manikinDataProvider)
        {
            _appService = appService;
            _manikinDataProvider = manikinDataProvider;
            // The filter is set before any scan starts, and it uses the same ClosestManikinDevice
            // that SetUpDataCollectionContext later reads for the sensor's id and name.
            _manikinDataProvider.SetDeviceFilter(appService.ClosestManikinDevice.NativeDevice);
            SetUpDataCollectionContext();
        }

        /// <summary>
        /// Set up the context of data collection, which profile is in use for certification
        /// as well as the context for data collection on the manikin and summarizing the tutde for scoring.
        /// </summary>

        private void SetUpDataCollectionContext()
        {
            _scoringConfig = new ScoringConfig(ScoringAndFeedbackProfile.Neutral) {ShowDataCollectionInfoInConsole = true}; 
            var sessionType = _appService.GetSessionType();
            _liveFeedbackScoreThreshold = 95;
            // The training context is always created for ThirtyTwo here, whatever the app's
            // session type, until SetTrainingFeedbackType replaces it. Both test contexts use the
            // app's session type.
            _liveTrainingScoringContext = ScoringContextFactory.CreateScoringContextForType(_scoringConfig, ScoringContextType.LiveTraining, SessionType.ThirtyTwo, _liveFeedbackScoreThreshold);
            _liveTestScoringContext = ScoringContextFactory.CreateScoringContextForType(_scoringConfig, ScoringContextType.LiveTest, sessionType, _liveFeedbackScoreThreshold); 
            _testSummaryScoringContext = ScoringContextFactory.CreateScoringContextForType(_scoringConfig, ScoringContextType.TestSummary, sessionType, 99);
            _closestManikinDevice = _appService.ClosestManikinDevice;

            _virtualSensor = new VirtualSensor(_closestManikinDevice.Id, _closestManikinDevice.Name, _scoringConfig);
            // The sensor starts out on the live test context, and StartTraining and StartTest
            // switch it before any packets arrive.
            _virtualSensor.ScoringContext = _liveTestScoringContext;
        }


        public void StartTraining()
        {
            _hasStartedTraining = true;
            // The context is assigned before listeners attach and scanning starts, so the first
            // packet received is already scored in the training context.
            _virtualSensor.ScoringContext = _liveTrainingScoringContext;
            _virtualSensor.PrepareForNewASubSession();
            AttachEventListeners();
            _manikinDataProvider.StartScanning();
            // Only the training path runs the feedback timer, and StartTest never starts it.
            StartFeedbackUpdateTimer();
        }

        public void SetTrainingFeedbackType(SessionType sessionType)
        {
            // Replaces the training context for a new session type. RefreshLiveFeedback reads this
            // field on every tick, so hints switch to the new type from the next second.
            _liveTrainingScoringContext = ScoringContextFactory.CreateScoringContextForType(_scoringConfig, ScoringContextType.LiveTraining, sessionType, _liveFeedbackScoreThreshold);
            _virtualSensor.ScoringContext = _liveTrainingScoringContext;
            _virtualSensor.PrepareForNewASubSession();
        }

        public void EndTraining()
        {
            // Does nothing unless StartTraining has run. The flag is never cleared afterwards.
            if (!_hasStartedTraining)
                return;
            StopFeedbackTimer();
            DetachEventListeners();
            _manikinDataProvider.StopScanning();
        }


        public void StartTest()
        {
            _hasStartedTest = true;
            _virtualSensor.ScoringContext = _liveTestScoringContext;
            // Unlike StartTraining, StartTest calls FinishSubsession on the sensor before
            // attaching listeners.
            _virtualSensor.FinishSubsession();
            AttachEventListeners();
            _manikinDataProvider.StartScanning();
        }

        public IndividualResult EndTest()
        {
            // Returns null when StartTest was never called.
            if (!_hasStartedTest)
                return null;
            // Detaching and stopping the scan first means no new packets arrive. The lock below
            // then waits for any packet handler already running before the summary is taken.
            DetachEventListeners();
            _manikinDataProvider.StopScanning();

            lock (_dataGatheringLock)
            {
                _virtualSensor.FinishSubsession();
                // The summary is interpreted with the test summary context (threshold 99), not the
                // live test context that scored it.
                var result = new IndividualResult()
                {
                    ManikinName = this.ManikinName,
                    SensorId = this.SensorId,
                    Interpretation = new PerformanceDataInterpretation(_virtualSensor.SubSessionSummary, _testSummaryScoringContext)
                };
                return result;
            }
        }

        private void StartFeedbackUpdateTimer()
        {
            // Any earlier timer is stopped and unhooked first, so repeated StartTraining calls do
            // not leave two timers raising feedback.
            StopFeedbackTimer();
           // Setting Enabled to true already starts the timer. An interval of 1000 ms gives one
           // hint per second.
           _liveFeedbackRefreshTimer = new Timer() {Enabled = true, Interval = 1000};
            _liveFeedbackRefreshTimer.Elapsed += RefreshLiveFeedback;
            _liveFeedbackRefreshTimer.Start();
        }

        private void StopFeedbackTimer()
        {
            if (_liveFeedbackRefreshTimer != null)
            {
                _liveFeedbackRefreshTimer.Stop();
                _liveFeedbackRefreshTimer.Elapsed -= RefreshLiveFeedback;
                _liveFeedbackRefreshTimer.Dispose();
            }
        }

        /// <summary>
        /// Runs for every packet the native provider raises while the listeners are attached. The
        /// whole parse runs under the lock so it never overlaps a hint query or EndTest.
        /// </summary>
        void ManikinDataProviderOnPackageReceived(object sender, byte[] scanRecord)
        {
            lock (_dataGatheringLock)
            {
                var manufactureData = GetManufactureDataFromScanRecord(scanRecord);
                if (manufactureData == null)
                    return;
#pragma warning disable 612
                var dataSetType = DataSetBase.DeserializeDataSetType(manufactureData);
#pragma warning restore 612
                var timestamp = DataSetBase.DeserializeTimeStamp(manufactureData);
                Log.Debug($"Timestamp: {timestamp} DatasetType: {dataSetType}");                
                // A UID dataset carries only the sensor id. It is stored once, and it is never
                // passed to ProcessScanRecord.
                if (dataSetType == DataSetType.DataSetUid)
                {
                    //If it's already set, ignore it. (It can happen that the UDI dataset comes before any other, multiple times.)
                    if (!String.IsNullOrEmpty(_virtualSensor.SensorId))
                        return;

                    var dataSet = new UdiDataSet(manufactureData);
                    _virtualSensor.SensorId = dataSet.SensorId;
                    return;
                }
                // Every other dataset type goes to the sensor together with its decoded timestamp.
                _virtualSensor.ProcessScanRecord(dataSetType, timestamp, manufactureData);
            }
        }

        private byte[] GetManufactureDataFromScanRecord(byte[] scanRecord)
        {
            // The offset is one past the first byte equal to the ManufacturerSpecificData record
            // type. For example, a marker at index 4 gives offset 5, and bytes 5 to 24 are
            // returned. When no marker is found, IndexOf gives -1 and the offset becomes 0.
            if (_manufactureDataOffset < 0)
            {
                var index = Array.IndexOf(scanRecord, (byte)AdvertisementRecordType.ManufacturerSpecificData);
                _manufactureDataOffset = index + 1;
            }
                
            // A record shorter than offset plus 20 is dropped, and the offset is reset to -1 so
            // the next packet searches again.
            if(scanRecord.Length < _manufactureDataOffset + 20)
            {
                _manufactureDataOffset = -1;
                return null;
            }
            var data = scanRecord.Skip(_manufactureDataOffset).Take(20).ToArray();
            if (data.Length < 20)
                return null;

            return data;
        }

        private void RefreshLiveFeedback(object sender, ElapsedEventArgs e)
        {
            HintOfImprovement hintOfImprovement;
            lock (_dataGatheringLock)
                hintOfImprovement = _virtualSensor.GetLiveHintOfImprovement(_liveTrainingScoringContext);
            OnTrainingFeedback?.Invoke(this, hintOfImprovement);
        }

        /// <summary>
        /// The same handler methods are used here and in DetachEventListeners, so the -= calls
        /// remove exactly what was added.
        /// </summary>
        private void AttachEventListeners()
        {
            _manikinDataProvider.OnPackageReceived += ManikinDataProviderOnPackageReceived;
            _virtualSensor.OnActiveLearner += VirtualSensor_OnCompleteDataset;
            _virtualSensor.OnSensorInactive += VirtualSensor_OnInactive;
        }

        /// <summary>
        /// Re-raises the sensor's OnActiveLearner samples as OnCompleteSample, keeping the sensor
        /// as the sender.
        /// </summary>
        private void VirtualSensor_OnCompleteDataset(object sender, Sample e)
        {
            OnCompleteSample?.Invoke(sender, e);
        }

        private void VirtualSensor_OnInactive(object sender, string e)
        {
            OnSensorInactive?.Invoke(sender,e);
        }

        private void DetachEventListeners()
        {
            _manikinDataProvider.OnPackageReceived -= ManikinDataProviderOnPackageReceived;
            _virtualSensor.OnActiveLearner -= VirtualSensor_OnCompleteDataset;
            _virtualSensor.OnSensorInactive -= VirtualSensor_OnInactive;
        }
    }
}
