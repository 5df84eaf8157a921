/*
 * Three possible results of comparing timestamps: Reset, Equal, Newer.
 */
namespace SELDETO.AdvertisedData.Scoring.DataCollection
{
    internal enum TimeStampComparision
    {
        Reset, // before first
        Equal,
        Newer,
    }
}
