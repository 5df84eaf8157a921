/*
 * Holds the four Stripe refund status strings as named static fields.
 */
namespace Shared.Payment.Stripe
{
    public static class Enums
    {
        public static string REFUND_failed = "failed";
        public static string REFUND_canceled = "canceled";
        public static string REFUND_pending = "pending";
        public static string REFUND_succeeded = "succeeded";
    }
}
