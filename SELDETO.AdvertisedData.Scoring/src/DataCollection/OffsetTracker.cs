namespace SELDETO.AdvertisedData.Scoring.DataCollection {

    internal class OffsetTracker {
        public OffsetTracker() {
            this.Reset();
        }

        public PerformanceData Offset { get; private set; }
        public bool IsDefaultOffset { get; private set; }
        public bool HasSavedOffset { get; private set; }
        private static PerformanceData DefaultOffset => new PerformanceData();

        public void TrySaveOffset(PerformanceData offset) {
            if (!this.HasSavedOffset) {
                this.SaveOffset(offset);
            }
        }

        public void SaveOffset(PerformanceData offset) {
            // consider the maximums reached, and save the latest snapshot of csv roll-over. 
            // If someone stops the program after pausing it, then there is no snapshot of 
            // data from multiple manikins at that time, so this is the last best thing we have
            if (Aggregation.HasRollOver(offset)) {
                this.Offset = offset.Copy();
                this.IsDefaultOffset = false;
            }
            else {
                this.Offset = DefaultOffset;
                this.IsDefaultOffset = true;
            }

            this.HasSavedOffset = true;
        }

        public void Reset() {
            this.Offset = DefaultOffset;
            this.IsDefaultOffset = true;
            this.HasSavedOffset = false;
        }
    }
}
