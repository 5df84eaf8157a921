/*
 * Extends ValidCertificate with the payment password, empty by default.
 */
namespace Shared
{
    public class ValidCertificateWithPaymentPassword : ValidCertificate
    {
        public string PaymentPassword { get; set; } = string.Empty;
    }
}
