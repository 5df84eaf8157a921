/*
 * Gathers the three advertisement records that together describe one performance sample (device
 * info, scoring and statistics), keeping each raw byte array alongside its parsed dataset. Device
 * info must be set first: its firmware version is cached and then handed to the scoring dataset,
 * which uses it to decide whether the no-flow field is read. The PerformanceData property produces
 * a result only once all three parsed datasets exist. EstimatePerformanceData instead re-parses
 * whatever raw records are present and fills only the matching fields. The Has* properties expose
 * how complete the collection is.
 */
using System;

namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    internal class PackageCollection
    {
        private DeviceInfoDataSet _deviceInfoDataset;
        private byte[] _deviceInfoRaw;
        /// <summary>
        /// Cached from the device-info record and reused when scoring data arrives; null until a
        /// device-info record has been parsed.
        /// </summary>
        private Version _firmwareVersion;
        private ScoringDataSet _scoringDataset;
        private byte[] _scoringRaw;
        private StatisticsDataSet _statisticsDataset;
        private byte[] _statisticsRaw;

        public SensorState SensorState
        {
            get
            {
                return HasDeviceInfoDataset ? _deviceInfoDataset.SensorState : SensorState.Unknown;
            }
        }


        /// <summary>
        /// Dereferences the device-info dataset without a check, so it is read only behind
        /// HasDeviceInfoDataset, as in ExtractPackageMetaInfo.
        /// </summary>
        private int _batteryLevel => _deviceInfoDataset.BatteryLevel;
        public bool HasRawDeviceInfo => _deviceInfoRaw != null;
        public bool HasRawScoringDataset => _scoringRaw != null;
        public bool HasRawStatistics => _statisticsRaw != null;

        /// <summary>
        /// True only when all three record types have been received as raw bytes, independent of
        /// the parsed-dataset flags below.
        /// </summary>
        public bool HasAllRawData => HasRawDeviceInfo && HasRawScoringDataset && HasRawStatistics;

        public bool HasDeviceInfoDataset => _deviceInfoDataset != null;
        public bool HasScoringDataset => _scoringDataset != null;
        public bool HasStatisticsDataset => _statisticsDataset != null;

        public bool HasProcessedDatasets => HasDeviceInfoDataset && HasScoringDataset && HasStatisticsDataset;

        public PerformanceData PerformanceData
        {
            get
            {
                // Returns null rather than a partial sample when any of the three datasets is
                // missing; EstimatePerformanceData gives a best-effort result instead.
                if (!HasProcessedDatasets)
                {
                    return null;
                }
                else
                {
                    // Each field comes from the dataset that carries it: counts and averages from
                    // scoring, most reductions from statistics, and the ventilation-volume,
                    // pre-ventilation and flow-fraction reductions from device info.
                    return new PerformanceData
                    {
                        AggregationLevel = AggregationLevel.Sample,
                        Compressions = _scoringDataset.TotalCompressions,
                        CompressionsWithAdequateDepth = _scoringDataset.TotalCompressionsWithAdequateDepth,
                        CompressionsWithLeaning = _scoringDataset.TotalCompressionsWithLeaning,
                        CompressionRate = _scoringDataset.AverageCompressionRate,
                        CompressionDepth = _scoringDataset.AverageCompressionDepth,
                        DepthScoreReduction = _statisticsDataset.DepthScoreReduction,
                        IncompleteReleaseScoreReduction = _statisticsDataset.IncompleteReleaseScoreReduction,
                        TooHighCompressionRateScoreReduction = _statisticsDataset.TooHighCompressionRateScoreReduction,
                        TooLowCompressionRateScoreReduction = _statisticsDataset.TooLowCompressionRateScoreReduction,
                        Ventilations = _scoringDataset.TotalVentilations,
                        VentilationsWithAdequateVolume = _statisticsDataset.NumberOfVentilationsWithAdequateVolume,
                        ExcessiveVentilationVolumeScoreReduction = _deviceInfoDataset.ExcessiveVentilationVolumeScoreReduction,
                        PercentNoFlowTime = _scoringDataset.PercentNoFlowTime,
                        PerSetCompressionsScoreReduction = _statisticsDataset.PerSetCompressionsScoreReduction,
                        PerSetVentilationScoreReduction = _statisticsDataset.PerSetVentScoreReduction,
                        PreVentsTooFewScoreReduction = _deviceInfoDataset.PreVentsTooFewScoreReduction,
                        PreVentsTooManyScoreReduction = _deviceInfoDataset.PreVentsTooManyScoreReduction,
                        FlowFractionScoreReduction = _deviceInfoDataset.CompressionFlowFractionScoreReduction
                    };
                }
            }
        }

        /// <summary>
        /// Replaces any earlier device-info record; the firmware version is parsed first because
        /// the DeviceInfoDataSet constructor needs it to decide whether to read the reduction
        /// bytes.
        /// </summary>
        public void SetOrUpdateDeviceInfoData(byte[] scanRecord)
        {
            _deviceInfoRaw = scanRecord;
            _firmwareVersion = DeviceInfoDataSet.DeserializeFirmwareVersion(_deviceInfoRaw);
            _deviceInfoDataset = new DeviceInfoDataSet(_deviceInfoRaw, _firmwareVersion);
        }

        /// <summary>
        /// Uses the firmware version cached by the latest device-info update, so calling this
        /// before SetOrUpdateDeviceInfoData parses with a null version.
        /// </summary>
        public void SetOrUpdateRawScoringData(byte[] scanRecord)
        {
            _scoringRaw = scanRecord;
            _scoringDataset = new ScoringDataSet(_scoringRaw, _firmwareVersion);
        }

        /// <summary>
        /// Statistics parsing does not take a firmware version, so this can be called in any order.
        /// </summary>
        public void SetOrUpdateRawStatisticsData(byte[] scanRecord)
        {
            _statisticsRaw = scanRecord;
            _statisticsDataset = new StatisticsDataSet(_statisticsRaw);
        }

        public PackageCollectionMetaInfo ExtractPackageMetaInfo()
        {
            return (HasDeviceInfoDataset) ? new PackageCollectionMetaInfo(_firmwareVersion, SensorState, _batteryLevel, _deviceInfoDataset.TimeStamp) : null;
        }

        /// <summary>
        /// Returns the datasets as processesd datasets, even if information is missing. </summary>
        public PerformanceData EstimatePerformanceData(Version lastKnownFirmwareVersion = null)
        {
            // Starts from an empty sample so that fields belonging to missing records keep their
            // defaults.
            var result = new PerformanceData {AggregationLevel = AggregationLevel.Sample};
            if (HasRawDeviceInfo)
            {
                _deviceInfoDataset = new DeviceInfoDataSet(_deviceInfoRaw, _firmwareVersion);
                _firmwareVersion = DeviceInfoDataSet.DeserializeFirmwareVersion(_deviceInfoRaw);

            }
            else if (lastKnownFirmwareVersion == null)
            {
                // Without device info and without a caller-supplied fallback version there is no
                // version to parse scoring with, so the empty sample is returned at once.
                return result;
            }

            if (HasRawStatistics)
            {
                _statisticsDataset = new StatisticsDataSet(_statisticsRaw);
            }
            if (HasRawScoringDataset)
            {
                // Prefers the version from this collection's own device info and falls back to the
                // caller's last known version, e.g. when only scoring and statistics records
                // arrived.
                _scoringDataset = new ScoringDataSet(_scoringRaw, _firmwareVersion ?? lastKnownFirmwareVersion);
            }

            // Each block copies fields only from a dataset that exists, so a missing record leaves
            // just its own fields unset.
            if (HasScoringDataset)
            {
                result.Compressions = _scoringDataset.TotalCompressions;
                result.CompressionsWithAdequateDepth = _scoringDataset.TotalCompressionsWithAdequateDepth;
                result.CompressionsWithLeaning = _scoringDataset.TotalCompressionsWithLeaning;
                result.CompressionRate = _scoringDataset.AverageCompressionRate;
                result.CompressionDepth = _scoringDataset.AverageCompressionDepth;
                result.Ventilations = _scoringDataset.TotalVentilations;
                result.PercentNoFlowTime = _scoringDataset.PercentNoFlowTime;
            }
            if (HasStatisticsDataset)
            {
                result.DepthScoreReduction = _statisticsDataset.DepthScoreReduction;
                result.IncompleteReleaseScoreReduction = _statisticsDataset.IncompleteReleaseScoreReduction;
                result.TooHighCompressionRateScoreReduction = _statisticsDataset.TooHighCompressionRateScoreReduction;
                result.TooLowCompressionRateScoreReduction = _statisticsDataset.TooLowCompressionRateScoreReduction;
                result.VentilationsWithAdequateVolume = _statisticsDataset.NumberOfVentilationsWithAdequateVolume;
                result.PerSetCompressionsScoreReduction = _statisticsDataset.PerSetCompressionsScoreReduction;
                result.PerSetVentilationScoreReduction = _statisticsDataset.PerSetVentScoreReduction;
            }
            if (HasDeviceInfoDataset)
            {
                result.ExcessiveVentilationVolumeScoreReduction = _deviceInfoDataset.ExcessiveVentilationVolumeScoreReduction;
                result.PreVentsTooFewScoreReduction = _deviceInfoDataset.PreVentsTooFewScoreReduction;
                result.PreVentsTooManyScoreReduction = _deviceInfoDataset.PreVentsTooManyScoreReduction;
                result.FlowFractionScoreReduction = _deviceInfoDataset.CompressionFlowFractionScoreReduction;
                result.ExcessiveVentilationVolumeScoreReduction = _deviceInfoDataset.ExcessiveVentilationVolumeScoreReduction;
            }
            return result;
        }

        public override string ToString()
        {
            // Reports completeness in three levels: fully parsed, all raw records present, or
            // otherwise a dump of the three datasets, where missing ones format as empty text.
            return (HasProcessedDatasets) ? "Complete and processed" :(HasAllRawData) ? "Complete" :  String.Format("[DeviceInfo={0}, \n\tScoring={1}, \n\tStatistics={2}]", _deviceInfoDataset, _scoringDataset, _statisticsDataset);
        }
    }
}
