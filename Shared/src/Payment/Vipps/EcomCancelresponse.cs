/*
 * Vipps ecommerce response shapes for cancel, capture and refund, built from public fields;
 * TransactionSummary holds captured, refunded and remaining amounts as integers.
 */
namespace Shared.Payment.Vipps
{
    public class TransactionSummary
    {
        public int capturedAmount;
        public int remainingAmountToCapture;
        public int refundedAmount;
        public int remainingAmountToRefund;
    }
    public class EcomCancelAndCaptureresponse
    {
        public string orderId;
        public TransactionInfo transactionInfo;
        public TransactionSummary transactionSummary;
    }

    public class EcomRefundresponse
    {
        public string orderId;
        /// <summary>
        /// Named transaction here, unlike transactionInfo in the cancel-and-capture response.
        /// </summary>
        public TransactionInfo transaction;
        public TransactionSummary transactionSummary;
    }
}
