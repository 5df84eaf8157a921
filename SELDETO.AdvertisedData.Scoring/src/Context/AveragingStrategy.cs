/*
 * Lists six averaging strategies, including Standard, Sum and Max.
 */
namespace SELDETO.AdvertisedData.Scoring.Context
{
    public enum AveragingStrategy
    {
        Standard,
        EachPackage,
        ActivityAndBreaksBetween,
        NoBreak,
        Sum,
        Max
    }
}
