/*
 * Payment states with implicit values set by order, from NotFound 0 to Revoked 9.
 */
namespace Shared.Payment
{
    public enum PaymentStatus
    {
        NotFound,
        Unknown,
        Created,
        Initiated,
        Cancelled,
        Reserved,
        Delivered,
        Captured,
        Refunded,
        Revoked
    }
}
