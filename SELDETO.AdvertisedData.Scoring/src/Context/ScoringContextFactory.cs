/*
 * Builds ScoringContext instances: a fixed default, and one for each ScoringContextType. That
 * mapping pairs each type with its SessionMode and takes the profile from the config.
 */
using System;

namespace SELDETO.AdvertisedData.Scoring.Context
{
    public static class ScoringContextFactory
    {
	    /// <summary>
	    /// Returns a new instance on every read: neutral profile, Test mode, ThirtyTwo session,
	    /// threshold 99 and a LiveTraining context type. IsLive is therefore true even though the
	    /// mode is Test.
	    /// </summary>
	    public static ScoringContext DefaultScoringContext => new ScoringContext(ScoringAndFeedbackProfile.Neutral, SessionMode.Test, SessionType.ThirtyTwo, 99f, ScoringContextType.LiveTraining);

	    public static ScoringContext CreateScoringContextForType(ScoringConfig config, ScoringContextType scoringContextType, SessionType sessionType, float settingsScoreThreshold)
	    {
		    switch (scoringContextType)
		    {
			    case ScoringContextType.LiveTraining:
				    return new ScoringContext(config.Profile, SessionMode.Training, sessionType, settingsScoreThreshold, scoringContextType);
			    case ScoringContextType.TrainingSummary:
				    // Training summaries take their session type from the config's
				    // ProcessSummariesAs, and the passed sessionType is not used.
				    return new ScoringContext(config.Profile, SessionMode.Training, config.ProcessSummariesAs, settingsScoreThreshold, scoringContextType);
			    case ScoringContextType.LiveTest:
				    return new ScoringContext(config.Profile, SessionMode.Test, sessionType, settingsScoreThreshold, scoringContextType);
			    case ScoringContextType.TestSummary:
				    return new ScoringContext(config.Profile, SessionMode.Test, sessionType, settingsScoreThreshold, scoringContextType);
			    case ScoringContextType.LiveRace:
				    return new ScoringContext(config.Profile, SessionMode.Race, sessionType, settingsScoreThreshold, scoringContextType);
			    case ScoringContextType.RaceSummary:
			        return new ScoringContext(config.Profile, SessionMode.Race, sessionType, settingsScoreThreshold, scoringContextType);
			    case ScoringContextType.SessionSummary:
			        // The session summary is the only context type mapped to the retrospective
			        // mode.
			        return new ScoringContext(config.Profile, SessionMode.RetroSpective, sessionType, settingsScoreThreshold, scoringContextType);
			    default:
				    // Any value outside the seven handled context types throws here rather than
				    // producing a context.
				    throw new NotImplementedException($"Can not create ScoringContext for unknown ScoringContextType: {scoringContextType}");
		    }
	    }
    }
}
