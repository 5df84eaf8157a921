/*
 * App install states numbered by position, from Unknown 0 to Updated 4.
 */
namespace Shared.Payment.Vipps
{
    public enum VippsAppStatus
    {
        Unknown,
        NotInstalled,
        OldVersion,
        Updating,
        Updated
    }
}
