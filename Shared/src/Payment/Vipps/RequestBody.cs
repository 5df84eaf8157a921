/*
 * Request body holding merchant info and a transaction, without customer info.
 */
namespace Shared.Payment.Vipps
{
    public class RequestBody
    {
        public MerchantInfo merchantInfo { get; set; }
        public Transaction transaction { get; set; }
    }
}
