/*
 * Bundles the settings a score is computed under: profile, mode, session type, threshold and
 * context type, all fixed at construction. Liveness is derived once from the context type, and the
 * relevance flags are recomputed from the session type on each read.
 */
using System;
using SELDETO.AdvertisedData.Scoring.CustomMath;

namespace SELDETO.AdvertisedData.Scoring.Context
{
    public class ScoringContext : IScoringContext
    {
	    public ScoringContext(ScoringAndFeedbackProfile profile, SessionMode sessionMode, SessionType sessionType, float settingScoreThreshold, ScoringContextType scoringContextType, DateTimeOffset? sessionStartOverride = null)
	    {
		    Profile = profile;
		    SessionMode = sessionMode;
		    SessionType = sessionType;
		    SettingsScoreThreshold = settingScoreThreshold;
		    ScoringContextType = scoringContextType;
		    // Fails in the constructor for a context type that ScoringContextTypeResolver does not
		    // list.
		    IsLive = ScoringContextTypeResolver.IsLiveContext(scoringContextType);
		    // Without an override, the session start is the local time at construction, so passing
		    // a value fixes it independently of when the object is built.
		    SessionStart = sessionStartOverride ?? DateTimeOffset.Now;
	    }

	    public ScoringAndFeedbackProfile Profile { get; }

	    public bool IsLive { get; }

	    public SessionMode SessionMode { get; }

	    public SessionType SessionType { get; }

	    public float SettingsScoreThreshold { get; }

	    public DateTimeOffset SessionStart { get; }

	    public ScoringContextType ScoringContextType { get; }

	    /// <summary>
	    /// Each flag turns off only for the opposite single-kind type, so any other type, for
	    /// example ThirtyTwo, makes both kinds relevant.
	    /// </summary>
	    public bool CompressionsAreRevelant => SessionType != SessionType.VentilationsOnly;

	    public bool VentilationsAreRelevant => SessionType != SessionType.CompressionsOnly;

	    public bool BothCompressionsAndVentilationsAreRelevant => CompressionsAreRevelant && VentilationsAreRelevant;
    }
}
