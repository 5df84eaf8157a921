/*
 * Maps a SessionMode to its live or summary ScoringContextType, and tells whether a context type
 * is live. ScoringContext calls IsLiveContext in its constructor, so the set of types listed there
 * limits which contexts can be built.
 */
using System;

namespace SELDETO.AdvertisedData.Scoring.Context
{
    public static class ScoringContextTypeResolver
    {
	    /// <summary>
	    /// RetroSpective mode has no live form, so it throws here while
	    /// ResolveSummaryScoringContextType maps it to SessionSummary.
	    /// </summary>
	    public static ScoringContextType ResolveLiveScoringContextType(SessionMode sessionMode)
	    {
		    switch (sessionMode)
		    {
			    case SessionMode.Training:
				    return ScoringContextType.LiveTraining;
			    case SessionMode.Test:
				    return ScoringContextType.LiveTest;
			    case SessionMode.Race:
				    return ScoringContextType.LiveRace;
			    default:
				    throw new NotImplementedException($"Cant resolve ScoringContextType for SessionMode: {sessionMode}.");
		    }
	    }

	    public static ScoringContextType ResolveSummaryScoringContextType(SessionMode sessionMode)
	    {
		    switch (sessionMode)
		    {
			    case SessionMode.Training:
				    return ScoringContextType.TrainingSummary;
			    case SessionMode.Test:
				    return ScoringContextType.TestSummary;
			    case SessionMode.Race:
				    return ScoringContextType.RaceSummary;
			    case SessionMode.RetroSpective:
			        return ScoringContextType.SessionSummary;
			    default:
				    throw new NotImplementedException($"Cant resolve ScoringContextType for SessionMode: {sessionMode}");
		    }
	    }
	    
	    /// <summary>
	    /// Only the three Live types return true and all four summary types return false. An
	    /// unlisted value throws ArgumentOutOfRangeException.
	    /// </summary>
	    public static bool IsLiveContext(ScoringContextType type)
	    {
		    switch (type)
		    {
			    case ScoringContextType.LiveTraining:
			    case ScoringContextType.LiveTest:
			    case ScoringContextType.LiveRace:
				    return true;
			    case ScoringContextType.TrainingSummary:
			    case ScoringContextType.TestSummary:
			    case ScoringContextType.RaceSummary:
			        return false;
		        case ScoringContextType.SessionSummary:
		            return false;
		        default:
			        throw new ArgumentOutOfRangeException(nameof(type), type, null);
		    }
	    }
    }
}
