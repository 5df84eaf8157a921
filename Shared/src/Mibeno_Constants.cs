/*
 * Holds the staging and production base addresses of the volunteer API, each ending in a slash.
 */
namespace Shared
{
    public static class Mibeno_Constants
    {
        #region URLs
        public const string ApiUrlStaging = "https://api-staging.example/api/mibeno/";
        public const string ApiUrlProduction = "https://api.example/api/mibeno/";
        #endregion URLs
    }
}
