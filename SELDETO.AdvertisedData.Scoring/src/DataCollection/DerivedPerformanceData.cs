/*
 * Turns the raw counts in a PerformanceData into release and volume counts and whole-number
 * percentages. Each group is computed only when its base count is positive, so a zero count leaves
 * that group's values at 0.
 */
namespace SELDETO.AdvertisedData.Scoring.DataCollection {
    public class DerivedPerformanceData {
        public DerivedPerformanceData(PerformanceData performance) {
            if (performance.Compressions > 0) {
                this.CompressionsWithCompleteRelease = performance.Compressions - performance.CompressionsWithLeaning;
                // Integer division truncates. For example, 7 adequate out of 9 compressions gives
                // 700 / 9 = 77, not 78.
                this.PercentAdequateDepth = 100 * performance.CompressionsWithAdequateDepth / performance.Compressions;
                this.PercentCompleteReleased = 100 * (performance.Compressions - performance.CompressionsWithLeaning) / performance.Compressions;
            }

            if (performance.Ventilations > 0) {
                // Every ventilation that is not counted as adequate is counted as too much volume.
                this.VentilationsTooMuchVolume = performance.Ventilations - performance.VentilationsWithAdequateVolume;
                this.PercentAdequateVolume = 100 * performance.VentilationsWithAdequateVolume / performance.Ventilations;
                this.PercentTooMuchVolume = 100 * (performance.Ventilations - performance.VentilationsWithAdequateVolume) / performance.Ventilations;
            }
        }

        public int CompressionsWithCompleteRelease { get; }
        public int VentilationsTooMuchVolume { get; }

        public int PercentCompleteReleased { get; }

        public int PercentAdequateDepth { get; }

        public int PercentAdequateVolume { get; }

        public int PercentTooMuchVolume { get; }
    }
}
