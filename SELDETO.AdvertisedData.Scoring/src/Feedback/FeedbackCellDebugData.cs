/*
 * Takes a flat, integer-only snapshot of one manikin's PerformanceData for debug display, together
 * with its Bluetooth id and name.
 */
namespace SELDETO.AdvertisedData.Scoring.Feedback {
    using System;
    using DataCollection;

    public class FeedbackCellDebugData {
        public FeedbackCellDebugData(Guid? bluetoothDeviceId, string name, PerformanceData data) {
            this.BluetoothDeviceId = bluetoothDeviceId;
            this.ManikinName = name;
            this.Compressions = data.Compressions;
            this.Ventilations = data.Ventilations;
            this.CompressionsWithAdequateDepth = data.CompressionsWithAdequateDepth;
            this.CompressionsWithLeaning = data.CompressionsWithLeaning;
            this.VentilationsWithAdequateVolume = data.VentilationsWithAdequateVolume;
            // A missing reduction becomes -1. A present one is cast to int, which truncates toward
            // zero, so 12.7 becomes 12 and -0.4 becomes 0.
            this.FlowFractionReduction = (int)(data.FlowFractionScoreReduction ?? -1);
            this.IncompleteReleaseScoreReduction = (int)(data.IncompleteReleaseScoreReduction ?? -1);
            this.DepthScoreReduction = (int)(data.DepthScoreReduction ?? -1);
            this.TooLowCompressionRateScoreReduction = (int)(data.TooLowCompressionRateScoreReduction ?? -1);
            this.TooHighCompressionRateScoreReduction = (int)(data.TooHighCompressionRateScoreReduction ?? -1);
            this.ExcessiveVentilationVolumeScoreReduction = (int)(data.ExcessiveVentilationVolumeScoreReduction ?? -1);
            this.PerSetCompressionsScoreReduction = (int)(data.PerSetCompressionsScoreReduction ?? -1);
            this.PerSetVentilationScoreReduction = (int)(data.PerSetVentilationScoreReduction ?? -1);
            this.PreVentsTooFewScoreReduction = (int)(data.PreVentsTooFewScoreReduction ?? -1);
            this.PreVentsTooManyScoreReduction = (int)(data.PreVentsTooManyScoreReduction ?? -1);
        }

        /// <summary>
        /// The id and four of the reductions are get-only, so they are fixed at construction. The
        /// remaining values are settable and can be changed afterwards.
        /// </summary>
        public Guid? BluetoothDeviceId { get; }

        public string ManikinName { get; set; }
        public int Compressions { get; set; }
        public int Ventilations { get; set; }
        public int FlowFractionReduction { get; set; }
        public int IncompleteReleaseScoreReduction { get; }
        public int DepthScoreReduction { get; }
        public int TooLowCompressionRateScoreReduction { get; }
        public int TooHighCompressionRateScoreReduction { get; }
        public int ExcessiveVentilationVolumeScoreReduction { get; set; }
        public int PerSetCompressionsScoreReduction { get; set; }
        public int PerSetVentilationScoreReduction { get; set; }
        public int PreVentsTooFewScoreReduction { get; set; }
        public int PreVentsTooManyScoreReduction { get; set; }
        public int CompressionsWithAdequateDepth { get; set; }
        public int CompressionsWithLeaning { get; set; }
        public int VentilationsWithAdequateVolume { get; set; }
    }
}
