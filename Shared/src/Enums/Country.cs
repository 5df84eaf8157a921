/*
 * Five countries, each valued by its ISO 3166-1 numeric country code.
 */
namespace Shared.Enums
{
    public enum Country
    {
        Norway = 578,
        China = 156,
        Korea = 410,
        Japan = 392,
        Singapore = 702
    }
}
