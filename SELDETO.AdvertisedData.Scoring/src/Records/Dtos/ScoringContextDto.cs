/*
 * Plain settable carrier for the scoring context fields of IScoringContext. The three relevance
 * flags are stored independently, so setting the two single flags does not change the combined
 * one.
 */
namespace SELDETO.AdvertisedData.Scoring.Records.Dtos
{
    using System;
    using Context;

    public class ScoringContextDto : IScoringContext
    {
        public ScoringContextType ScoringContextType { get; set; }
        public SessionMode SessionMode { get; set; }
        public SessionType SessionType { get; set; }
        public float SettingsScoreThreshold { get; set; }
        public DateTimeOffset SessionStart { get; set; }
        public bool CompressionsAreRevelant { get; set; }
        public bool VentilationsAreRelevant { get; set; }
        public bool BothCompressionsAndVentilationsAreRelevant { get; set; }
    }
}
