/*
 * Session modes; Training excludes per-set reductions in PerSetReductionHelper.
 */
namespace SELDETO.AdvertisedData.Scoring.Context
{
    public enum SessionMode
    {
        Training,
        Test,
        Race,
        RetroSpective
    }
}
