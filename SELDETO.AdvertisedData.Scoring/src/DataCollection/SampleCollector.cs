/*
 * Builds complete sensor samples from three kinds of timestamped scan records: scoring, statistics
 * and device info. ProcessScanRecord treats a timestamp lower than the last one seen as a sensor
 * reset, then accepts a record only if it is newer than the last record of its own type and stores
 * its bytes in LatestPackages. Device info records also refresh battery level, firmware version
 * and sensor state. When all three types carry the same timestamp the packages form a complete
 * set, from which the current sample and its increment over the previous complete sample are
 * computed.
 */
using System;
using SELDETO.AdvertisedData.Scoring.Helpers;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    internal class SampleCollector
    {
        //Counters
        public static int DeviceInfoPackages;
        /// <summary>
        /// Static, so shared by every instance and not cleared by Reset; the first three count
        /// accepted records per type and UniqueSets counts complete sets.
        /// </summary>
        public static int ScoringPackages;
        public static int StatisticsPackages;
        public static int UniqueSets;

        //Info about the current / last complete sample
        public PackageCollection LatestPackages { get; private set; }
        public PerformanceData LatestCompleteSample { get; private set; }
        public PerformanceData PreviousSample { get; private set; }
        /// <summary>
        /// Difference between LatestCompleteSample and PreviousSample, computed with
        /// PerformanceData.Subtract at each complete set.
        /// </summary>
        public PerformanceData Increment { get; private set; }
        /// <summary>
        /// Newest timestamp over all record types; starting at int.MinValue means the first record
        /// is never taken as a reset.
        /// </summary>
        public int LastTimestamp { get; private set; }
        public Version FirmwareVersion { get; private set; }
        public int? BatteryLevel { get; private set; }
        public SensorState SensorState { get; private set; }

        //Constants for internal use
        private static PerformanceData EmptyRecord => new PerformanceData();

        //Intermediates about individual packages, based on last scan record
        private DataSetType _currentDataSetType;
        /// <summary>
        /// Type and bytes of the record being handled, set at the start of ProcessScanRecord and
        /// read by the helpers in place of parameters, so the helpers only make sense during that
        /// call.
        /// </summary>
        private byte[] _currentScanRecord;
        //Other intermediates
        private SensorState _previousSensorState;

        //Timestamps about synchronization of the different package types
        private int _timeStampLastDeviceInfoPackage;
        /// <summary>
        /// Timestamp of the last accepted record of each type; a complete set needs all three to be
        /// equal.
        /// </summary>
        private int _timeStampLastScoringPackage;
        private int _timeStampLastStatisticsPackage;

        public SampleCollector()
        {
            Reset();
        }

        public DataStatus ProcessScanRecord(DataSetType dataSetType, int currentTimeStamp,
                                            byte[] scanRecord)
        {
            _currentDataSetType = dataSetType;
            _currentScanRecord = scanRecord;

            //Check reset sensor
            if (CompareTimeStamps(currentTimeStamp, LastTimestamp) == TimeStampComparision.Reset)
            {
                // Returns before LastTimestamp is updated, so each lower timestamp keeps reporting
                // a reset until Reset lowers the stored values.
                return DataStatus.SensorReset;
            }
            // Example: scoring at 10 gives a partial sample; statistics at 10 is equal here but
            // new for its type, giving another partial; device info at 10 makes all three match
            // and completes the set. A second scoring record at 10 is then DuplicateData, and any
            // record at 9 is SensorReset.
            LastTimestamp = currentTimeStamp;

            //Check package is newer than the last one of its type
            if (CompareTimestampForSpecificDataSet() == TimeStampComparision.Newer)
            {
                AddScanRecord();
                //Check inactive
                if (_currentDataSetType == DataSetType.DeviceInfo && SensorState == SensorState.InActive && _previousSensorState != SensorState.InActive)
                {
                    // Returning here skips the complete-set check, so a device info record that
                    // both completes a set and reports the switch to inactive does not update
                    // LatestCompleteSample in this call.
                    return DataStatus.SensorBecameInactive;
                }
                //Check full or partial sample package
                if (CheckIfAllTimeStampsMatch())
                {
                    ProcessCompleteSet();
                    UniqueSets++;
                    return DataStatus.CompleteSample;
                }
                else
                {
                    return DataStatus.PartialSample;
                }
            }
            // An equal timestamp for the type, or an unknown type, ends here without storing
            // anything.
            return DataStatus.DuplicateData;
        }

        private void AddScanRecord()
        {
            switch (_currentDataSetType)
            {
                case DataSetType.DataSetScoring:
                    LatestPackages.SetOrUpdateRawScoringData(_currentScanRecord);
                    _timeStampLastScoringPackage = LastTimestamp;
                    ScoringPackages++;
                    break;
                case DataSetType.DataSetStatistics:
                    LatestPackages.SetOrUpdateRawStatisticsData(_currentScanRecord);
                    _timeStampLastStatisticsPackage = LastTimestamp;
                    StatisticsPackages++;
                    break;
                case DataSetType.DeviceInfo:
                    LatestPackages.SetOrUpdateDeviceInfoData(_currentScanRecord);
                    _timeStampLastDeviceInfoPackage = LastTimestamp;
                    ProcessMetaData();
                    DeviceInfoPackages++;
                    break;
                default:
                    var notImplemented = new NotImplementedException($"Does not support the procession of {nameof(DataSetType)}: {_currentDataSetType}");
                    Log.Error("Something failed during package receive", notImplemented, "VSDST01");
                    break;
            }
        }

        private void ProcessMetaData()
        {
            // Saving the old state before overwriting it lets ProcessScanRecord detect the change
            // between the two latest device info records.
            _previousSensorState = SensorState;
            PackageCollectionMetaInfo meta = LatestPackages.ExtractPackageMetaInfo();
            BatteryLevel = meta.BatteryLevel;
            FirmwareVersion = meta.FirmwareVersion;
            SensorState = meta.SensorState;
        }

        private void ProcessCompleteSet()
        {
            // After construction or Reset, LatestCompleteSample is an empty record, so the first
            // complete set is compared with an empty record.
            PreviousSample = LatestCompleteSample;
            LatestCompleteSample = GetCurrentSample();
            Increment = PerformanceData.Subtract(LatestCompleteSample, PreviousSample);
        }

        public void Reset()
        {
            // Battery level, firmware version, sensor states, PreviousSample, Increment and the
            // static counters keep their values.
            LatestPackages = new PackageCollection();
            LatestCompleteSample = EmptyRecord;
            // With int.MinValue any later timestamp is newer except int.MinValue itself, which
            // compares equal and ends as DuplicateData.
            LastTimestamp = int.MinValue;
            _timeStampLastScoringPackage = int.MinValue;
            _timeStampLastDeviceInfoPackage = int.MinValue;
            _timeStampLastStatisticsPackage = int.MinValue;
        }

        public PerformanceData GetCurrentSample()
        {
            PerformanceData sample;
            // With raw data missing, the sample is estimated from the firmware version of the last
            // device info record, and a fresh empty record replaces a null estimate.
            if (!LatestPackages.HasAllRawData)
            {
                sample = LatestPackages.EstimatePerformanceData(FirmwareVersion);

                if (sample == null)
                {
                    return EmptyRecord;
                }
            } 
            else
            {
                sample = LatestPackages.PerformanceData;
            }
            
            return sample;
        }

        /// <summary>
        /// Equal timestamps count neither as newer nor as a reset.
        /// </summary>
        private static TimeStampComparision CompareTimeStamps(int current, int previous)
        {
            if(current > previous)
            {
                return TimeStampComparision.Newer;
            }
            if(current < previous)
            {
                return TimeStampComparision.Reset;
            }
            return TimeStampComparision.Equal;
        }

        private TimeStampComparision CompareTimestampForSpecificDataSet()
        {
            switch (_currentDataSetType)
            {
                case DataSetType.DataSetScoring:
                    return CompareTimeStamps(LastTimestamp, _timeStampLastScoringPackage);
                case DataSetType.DataSetStatistics:
                    return CompareTimeStamps(LastTimestamp, _timeStampLastStatisticsPackage);
                case DataSetType.DeviceInfo:
                    return CompareTimeStamps(LastTimestamp, _timeStampLastDeviceInfoPackage);
                default:
                    var notImplemented = new NotImplementedException($"Does not support the procession of {nameof(DataSetType)}: {_currentDataSetType}");
                    Log.Error("Something failed during package receive", notImplemented, "VSDST02");
                    // Reporting Reset keeps an unknown type out of AddScanRecord, because only
                    // Newer stores a record, so ProcessScanRecord returns DuplicateData.
                    return TimeStampComparision.Reset;
            }
        }

        /// <summary>
        /// Checked only right after one of these timestamps has been raised, so the shared
        /// int.MinValue start values never count as a match.
        /// </summary>
        private bool CheckIfAllTimeStampsMatch()
        {
            return _timeStampLastScoringPackage == _timeStampLastStatisticsPackage
                   && _timeStampLastStatisticsPackage == _timeStampLastDeviceInfoPackage;
        }
    }
}
