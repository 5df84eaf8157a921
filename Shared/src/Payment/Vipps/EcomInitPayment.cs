/*
 * Builds the body that starts a Vipps ecommerce payment: merchant data from VippsConstants, the
 * customer's mobile number, and a transaction with order id, amount text and description.
 * EcomInitResponse holds the order id and url returned.
 */
using Newtonsoft.Json;

namespace Shared.Payment.Vipps
{
    public class MerchantInfo
    {
        public string merchantSerialNumber { get; set; }
        public string callbackPrefix { get; set; }
        public string fallBack { get; set; }
        public bool isApp { get; set; }
    }
    public class CustomerInfo
    {
        public string mobileNumber { get; set; }
    }
    public class Transaction
    {
        public string orderId { get; set; }
        /// <summary>
        /// The amount is held as a string here, not as a number.
        /// </summary>
        public string amount { get; set; }
        public string transactionText { get; set; }
    }

    public class EcomInitPaymentBody
    {
        public MerchantInfo merchantInfo { get; set; }
        public CustomerInfo customerInfo { get; set; }
        public Transaction transaction { get; set; }

        public EcomInitPaymentBody(string mobileNumber, Transaction trans)
        {
            // The merchant fields are copied from VippsConstants static fields at construction, so
            // a later change to those fields affects only bodies built afterwards.
            merchantInfo = new MerchantInfo
            {
                merchantSerialNumber = VippsConstants.ZALREVEL_MERCHANT_SERIAL_NUMBER,
                callbackPrefix = VippsConstants.CALLBACK_PREFIX,
                fallBack = VippsConstants.FALLBACK,
                isApp = VippsConstants.ISAPP
            };

            customerInfo = new CustomerInfo
            {
                mobileNumber = mobileNumber
            };

            transaction = trans;

        }
    }

    public class EcomInitResponse
    {
        public string orderId;
        public string url;
    }
}
