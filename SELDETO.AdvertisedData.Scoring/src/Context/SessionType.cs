/*
 * Lists session types by the actions they include, or Unknown.
 */
namespace SELDETO.AdvertisedData.Scoring.Context
{
    public enum SessionType
    {
        CompressionsOnly,
        ThirtyTwo,
        VentilationsOnly,
        DetermineBasedOnCompressionAndVentilations,
        Unknown
    }
}
