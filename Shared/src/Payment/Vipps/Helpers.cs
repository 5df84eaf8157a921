/*
 * Maps a Vipps transaction status string to PaymentStatus. Matching ignores case because the input
 * is upper-cased first, so "reserve" and "RESERVE" both give Reserved.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Security.Cryptography;

namespace Shared.Payment.Vipps
{
    public class Helpers
    {
        /// <summary>
        /// Several Vipps words share one result: CANCEL, CANCELLED, VOID, AUTOCANCEL and REJECTED
        /// give Cancelled, REGISTER and RESERVE give Reserved, SALE counts as Captured, and REFUND
        /// and AUTOREVERSAL as Refunded. FAILED and any unlisted string give Unknown, and a null
        /// string throws on ToUpper.
        /// </summary>
        public static PaymentStatus VippsStatusToPaymentStatus(string vippsStatus)
        {
            switch (vippsStatus.ToUpper())
            {
                case "INITIATE":
                    return PaymentStatus.Initiated;
                case "CANCEL":
                    return PaymentStatus.Cancelled;
                case "CANCELLED":
                    return PaymentStatus.Cancelled;
                case "VOID":
                    return PaymentStatus.Cancelled;
                case "AUTOCANCEL":
                    return PaymentStatus.Cancelled;
                case "REJECTED":
                    return PaymentStatus.Cancelled;
                case "REGISTER":
                    return PaymentStatus.Reserved;
                case "RESERVE":
                    return PaymentStatus.Reserved;
                case "CAPTURED":
                    return PaymentStatus.Captured;
                case "SALE":
                    return PaymentStatus.Captured;
                case "REFUNDED":
                    return PaymentStatus.Refunded;
                case "REFUND":
                    return PaymentStatus.Refunded;
                case "AUTOREVERSAL":
                    return PaymentStatus.Refunded;
                case "FAILED":
                    return PaymentStatus.Unknown;

                default:
                    break;
            }
            return PaymentStatus.Unknown;
        }
    }
}
