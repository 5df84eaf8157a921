// ReSharper disable CompareOfFloatsByEqualityOperator

namespace SELDETO.AdvertisedData.Scoring.DataCollection {
    using System;
    using Context;

    /// <summary>
    /// Each reduction is nullable, and null means no value was supplied. Subtract treats null as 0,
    /// so a null reduction and a zero reduction give the same difference.
    /// </summary>
    public class ScoreReductions {
        public float? DepthScoreReduction { get; set; }
        public float? IncompleteReleaseScoreReduction { get; set; }
        public float? TooHighCompressionRateScoreReduction { get; set; }
        public float? TooLowCompressionRateScoreReduction { get; set; }
        public float? ExcessiveVentilationVolumeScoreReduction { get; set; }
        public float? PerSetCompressionsScoreReduction { get; set; }
        public float? PerSetVentilationScoreReduction { get; set; }
        public float? PreVentsTooFewScoreReduction { get; set; }
        public float? PreVentsTooManyScoreReduction { get; set; }
        public float? FlowFractionScoreReduction { get; set; }
    }

    /// <summary>
    /// Adds three nullable measurements to the reductions. Like the reductions, they stay null
    /// until set, and Subtract also treats a null measurement as 0.
    /// </summary>
    public class NullablePerformanceData : ScoreReductions {

        public float? CompressionDepth { get; set; }
        public float? CompressionRate { get; set; }
        public float? PercentNoFlowTime { get; set; }
        
    }

    /// <summary>
    /// Counts are non-nullable ints that start at 0. A freshly constructed instance therefore has
    /// every count at zero and every nullable value null. OffsetTracker uses exactly that shape as
    /// its default offset.
    /// </summary>
    public class PerformanceData : NullablePerformanceData {
        public AggregationLevel AggregationLevel { get; set; }
        public int Compressions    { get; set; }
        public int CompressionsWithAdequateDepth { get; set; }
        public int CompressionsWithLeaning { get; set; }
        public int Ventilations    { get; set; }
        public int VentilationsWithAdequateVolume { get; set; }

        /// <summary>
        /// Checks only the two counts, never the float values. The default ThirtyTwo falls into the
        /// default branch, and so does any other session type that is not compressions-only or
        /// ventilations-only. Example: Compressions 0 and Ventilations 3 give false for
        /// CompressionsOnly and true for VentilationsOnly or ThirtyTwo.
        /// </summary>
        public bool AnyActivity(SessionType sessionType = SessionType.ThirtyTwo) {
            var compressions = Compressions > 0;
            var ventilations = Ventilations > 0;
            switch (sessionType) {
                case SessionType.CompressionsOnly:
                    return compressions;
                case SessionType.VentilationsOnly:
                    return ventilations;
                default:
                    return compressions || ventilations;
            }
        }

        /// <summary>
        /// Detects new activity since an earlier snapshot, and last must not be null. Only a
        /// strictly positive increase counts, so a count that dropped is treated as no activity.
        /// Example: Compressions 10 against 10 gives false for compressions, while Ventilations 5
        /// against 4 gives true.
        /// </summary>
        public bool AnyActivityAfter(PerformanceData last, SessionType sessionType) {
            var compressions =    Compressions - last.Compressions > 0;
            var ventilations =    Ventilations - last.Ventilations > 0;
            switch (sessionType) {
                case SessionType.CompressionsOnly:
                    return compressions;
                case SessionType.VentilationsOnly:
                    return ventilations;
                default:
                    return compressions || ventilations;
            }
        }

        /// <summary>
        /// Builds a new instance field by field. Every member holds a value type, so the copy is
        /// independent of the source. OffsetTracker.SaveOffset depends on this, so that later
        /// changes to the live snapshot cannot alter a saved offset.
        /// </summary>
        public PerformanceData Copy() {
            return new PerformanceData {
                AggregationLevel = this.AggregationLevel,
                Compressions = this.Compressions,
                CompressionsWithAdequateDepth = this.CompressionsWithAdequateDepth,
                CompressionsWithLeaning = this.CompressionsWithLeaning,
                Ventilations = this.Ventilations,
                VentilationsWithAdequateVolume = this.VentilationsWithAdequateVolume,
                CompressionDepth = this.CompressionDepth,
                DepthScoreReduction = this.DepthScoreReduction,
                IncompleteReleaseScoreReduction = this.IncompleteReleaseScoreReduction,
                CompressionRate = this.CompressionRate,
                TooHighCompressionRateScoreReduction = this.TooHighCompressionRateScoreReduction,
                TooLowCompressionRateScoreReduction = this.TooLowCompressionRateScoreReduction,
                ExcessiveVentilationVolumeScoreReduction = this.ExcessiveVentilationVolumeScoreReduction,
                PercentNoFlowTime = this.PercentNoFlowTime,
                PerSetCompressionsScoreReduction = this.PerSetCompressionsScoreReduction,
                PerSetVentilationScoreReduction = this.PerSetVentilationScoreReduction,
                PreVentsTooFewScoreReduction = this.PreVentsTooFewScoreReduction,
                PreVentsTooManyScoreReduction = this.PreVentsTooManyScoreReduction,
                FlowFractionScoreReduction = this.FlowFractionScoreReduction,
            };
        }
        /// <summary>
        /// Produces the per-field difference current minus previous, for example to remove a saved
        /// offset from later totals. Example: Compressions 40 minus 30 gives 10.
        /// </summary>
        public static PerformanceData Subtract(PerformanceData current, PerformanceData previous){
            // Counts are subtracted directly, so the result is negative when previous holds more
            // than current.
            int CountDiffBy(Func<PerformanceData, int> selectedProperty) {
                return selectedProperty(current) - selectedProperty(previous);
            }
            // A null on either side becomes 0 before subtracting, so every float in the result is
            // non-null. Example: 2.5 minus null gives 2.5, and null minus null gives 0 rather than
            // null.
            float DiffBy(Func<PerformanceData, float?> selectedProperty) {
                var x = selectedProperty(current) ?? 0;
                var y = selectedProperty(previous) ?? 0;
                return x - y;
            }
            // AggregationLevel is not assigned here, so the result keeps that property's default
            // value, whatever the inputs held.
            return new PerformanceData {
                Compressions = CountDiffBy(p => p.Compressions),
                CompressionsWithAdequateDepth = CountDiffBy(p => p.CompressionsWithAdequateDepth),
                CompressionsWithLeaning = CountDiffBy(p => p.CompressionsWithLeaning),
                Ventilations = CountDiffBy(p => p.Ventilations),
                VentilationsWithAdequateVolume = CountDiffBy(p => p.VentilationsWithAdequateVolume),
                CompressionDepth = DiffBy(p => p.CompressionDepth),
                DepthScoreReduction = DiffBy(p => p.DepthScoreReduction),
                IncompleteReleaseScoreReduction = DiffBy(p => p.IncompleteReleaseScoreReduction),
                CompressionRate = DiffBy(p => p.CompressionRate),
                TooHighCompressionRateScoreReduction = DiffBy(p => p.TooHighCompressionRateScoreReduction),
                TooLowCompressionRateScoreReduction = DiffBy(p => p.TooLowCompressionRateScoreReduction),
                ExcessiveVentilationVolumeScoreReduction = DiffBy(p => p.ExcessiveVentilationVolumeScoreReduction),
                PercentNoFlowTime = DiffBy(p => p.PercentNoFlowTime),
                PerSetCompressionsScoreReduction = DiffBy(p => p.PerSetCompressionsScoreReduction),
                PerSetVentilationScoreReduction = DiffBy(p => p.PerSetVentilationScoreReduction),
                PreVentsTooFewScoreReduction = DiffBy(p => p.PreVentsTooFewScoreReduction),
                PreVentsTooManyScoreReduction = DiffBy(p => p.PreVentsTooManyScoreReduction),
                FlowFractionScoreReduction = DiffBy(p => p.FlowFractionScoreReduction),
            };
        }
    }
}
