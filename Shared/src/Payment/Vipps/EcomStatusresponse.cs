/*
 * Status response: the order id plus the transaction amount (a float), status text, timestamp and
 * transaction id.
 */
namespace Shared.Payment.Vipps
{
    public class TransactionInfo
    {
        public float amount;
        public string status;
        public string timeStamp;
        public string transactionId;
    }
    public class EcomStatusresponse
    {
        public string orderId;
        public TransactionInfo transactionInfo;
    }
}
