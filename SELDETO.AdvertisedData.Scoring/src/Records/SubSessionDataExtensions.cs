/*
 * Treats a null sub-session as having no activity; otherwise returns its interpretation's
 * AnyActivity flag.
 */
namespace SELDETO.AdvertisedData.Scoring.Records
{
    internal static class SubSessionDataExtensions
    {
        public static bool HasAnyActivity(
            this SubSessionDataSet data)
        {
            return data != null && data.Interpretation.AnyActivity;
        }
    }
}
