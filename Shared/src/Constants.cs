/*
 * Shared compile-time strings: the certificate date format and its display hint, a certificate
 * font family, and base addresses for portal, payment, certificate-check and certificate-service
 * endpoints.
 */
namespace Shared
{
    public static class Constants
    {
        /// <summary>
        /// Uppercase MM means month in .NET format strings; lowercase mm would give minutes.
        /// </summary>
        public const string CertificateDateFormat = "yyyy/MM/dd";
        public const string CertificateDateExplication = " (yyyy/mm/dd)";
        public const string CertificationFontFamily = "Helvetica";
        public const string baseUrl = "https://portal.example/";
        public const string payOnlineUrl = "https://portal.example/pay/";
        public const string CheckCertificateUrl = "https://portal.example/Certificates/Check";
        public const string apiUrl = "https://portal.example/api/";
        public const string apiPaymentUrl = "https://portal.example/api/pay/";
        public const string vippsApi = "https://portal.example/api/pay/vipps/";
        public const string seldetoApi = "https://training-service.example/api/certificate";
    }
}
