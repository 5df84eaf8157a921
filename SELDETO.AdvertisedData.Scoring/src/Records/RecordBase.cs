/*
 * Exposes one PerformanceDataInterpretation as the base of samples, individual results, summaries
 * and sub-sessions. Every figure is a read-only property that reads through Interpretation on each
 * access, so nothing is cached and replacing Interpretation changes all values at once. A new
 * object always has an Interpretation, but setting it to null makes every getter throw. Because
 * the figures have public getters, the mapper stores them in RecordBaseDto as plain values.
 */
using SELDETO.AdvertisedData.Scoring.Context;
using SELDETO.AdvertisedData.Scoring.DataCollection;
using SELDETO.AdvertisedData.Scoring.Feedback;
using SELDETO.AdvertisedData.Scoring.Records.Interfaces;

namespace SELDETO.AdvertisedData.Scoring.Records
{
    /// <summary>
    /// A base for all the other types except Scoring Data Set
    /// </summary>
    public class RecordBase : IRecordBase
    {
        /// <summary>
        /// Default built from an empty PerformanceData and the default scoring context, so a record
        /// created without an interpretation reports those figures instead of failing; each
        /// instance builds its own default.
        /// </summary>
        public PerformanceDataInterpretation Interpretation { get; set; } = new PerformanceDataInterpretation(new PerformanceData(), ScoringContextFactory.DefaultScoringContext);

        public int Compressions => Interpretation.Compressions;
        public int CompressionsWithAdequateDepth => Interpretation.CompressionsWithAdequateDepth;
        public int CompressionsWithLeaning => Interpretation.CompressionsWithLeaning;
        public int CompressionDepth => Interpretation.CompressionDepth;
        public int CompressionRate => Interpretation.CompressionRate;
        public int PercentAdequateDepth => Interpretation.PercentAdequateDepth;
        public int PercentCompleteReleased => Interpretation.PercentCompleteReleased;
        public int CompressionsWithCompleteRelease => Interpretation.CompressionsWithCompleteRelease;
        public int Ventilations => Interpretation.Ventilations;
        public int VentilationsTooMuchVolume => Interpretation.VentilationsTooMuchVolume;
        public int VentilationsAdequateVolume => Interpretation.VentilationsAdequateVolume;
        public int PercentAdequateVolume => Interpretation.PercentAdequateVolume;
        public int PercentTooMuchVolume => Interpretation.PercentTooMuchVolume;
        public float CompressionScore => Interpretation.CompressionScore;
        public float VentilationScore => Interpretation.VentilationScore;
        /// <summary>
        /// The same SELDETO score is classified at zero, one and two decimals; the three levels can
        /// differ when the score lies near a level boundary.
        /// </summary>
        public ScoreLevel ScoreLevelZeroDecimals => Interpretation.DetermineSeldetoScoreLevel(0);
        public ScoreLevel ScoreLevelOneDecimal => Interpretation.DetermineSeldetoScoreLevel(1);
        public ScoreLevel ScoreLevelTwoDecimals => Interpretation.DetermineSeldetoScoreLevel(2);
        /// <summary>
        /// CprScore is read from SeldetoScore and Feedback from HintOrCompliment; the DTO keeps
        /// these record-side names.
        /// </summary>
        public float CprScore => Interpretation.SeldetoScore;
        public HintOfImprovement Feedback => Interpretation.HintOrCompliment;
        public HintOfImprovement? BiggestFlaw => Interpretation.BiggestFlaw;
    }
}
