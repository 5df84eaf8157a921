/*
 * Levels of data aggregation, from Sample up to group aggregates.
 */
namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    public enum AggregationLevel
    {
        Unknown,
        Sample,
        Subsession,
        Individual,
        GroupAverage,
        GroupAggregate
    }
}
