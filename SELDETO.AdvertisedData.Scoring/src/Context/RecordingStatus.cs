/*
 * Lists seven recording states, covering start, activity, breaks and end.
 */
namespace SELDETO.AdvertisedData.Scoring.Context
{
    public enum RecordingStatus
    {
        Start,
        BecameActive,
        Active,
        BreakStart,
        Break,
        BreakEnd,
        End
    }
}
