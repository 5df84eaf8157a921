/*
 * Currencies, each named with the unit its amounts are counted in.
 */
namespace Shared.Payment
{
    public enum Currency
    {
        NOK_ore = 0,
        USD_cents = 1,
        JPY = 2
    }
}
