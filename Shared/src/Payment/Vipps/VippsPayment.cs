/*
 * A Vipps payment record stamped in UTC at creation and starting as Created.
 */
using System;

namespace Shared.Payment.Vipps
{
    public class VippsPayment
    {
        public string ID { get; set; }
        public double Amount { get; set; }
        public string PayFromNumber { get; set; }
        public DateTime TimeStamp { get; }
        public PaymentStatus Status { get; set; }

        public VippsPayment()
        {
            TimeStamp = DateTime.UtcNow;
            Status = PaymentStatus.Created;
        }

        /// <summary>
        /// Returns whole seconds in ISO 8601 form; T and Z are literal text in the pattern, which
        /// fits because TimeStamp is UTC.
        /// </summary>
        public string GetIsoTime()
        {
            return TimeStamp.ToString("yyyy-MM-ddTHH:mm:ssZ");
        }
    }
}
