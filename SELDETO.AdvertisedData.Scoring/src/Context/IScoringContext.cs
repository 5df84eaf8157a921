/*
 * Read-only session settings for scoring; the reduction helpers read same-named members on
 * ScoringContext, such as SessionMode, SessionStart and the relevance flags.
 */
using System;
using SELDETO.AdvertisedData.Scoring.BusinessLogic;

namespace SELDETO.AdvertisedData.Scoring.Context
{
    internal interface IScoringContext
    {
        SessionMode SessionMode { get; }
        SessionType SessionType { get; }
        float SettingsScoreThreshold { get; }
        DateTimeOffset SessionStart { get; }
        ScoringContextType ScoringContextType { get; }
        bool CompressionsAreRevelant { get; }
        bool VentilationsAreRelevant { get; }
        bool BothCompressionsAndVentilationsAreRelevant { get; }
    }
}
