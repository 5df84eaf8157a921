/*
 * Internal outcomes for incoming data, such as partial, duplicate or complete samples.
 */
namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    internal enum DataStatus
    {
        PartialSample,
        DuplicateData,
        CompleteSample,
        SensorBecameInactive,
        SensorReset,
        Unknown
    }
}
