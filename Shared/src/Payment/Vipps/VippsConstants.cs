/*
 * Fixed Vipps settings: API endpoints, names of credential keys, app package data, and the
 * merchant and callback values used in request bodies. The const fields are copied into calling
 * code at compile time, while the static ones are read at run time and can be reassigned.
 */
namespace Shared.Payment.Vipps
{
    using System.Collections.Generic;

    public static class VippsConstants
    {
        public const string VIPPS_BASE_API = "https://api.vipps.no/";
        public const string VIPPS_TOKEN_URL = "https://api.vipps.no/accesstoken/get";

        public const string VIPPS_paymentQueryUrl = "https://api.vipps.no/ecomm/v2/payments?";

        /// <summary>
        /// Each template takes the order id as {0} for use with string.Format.
        /// </summary>
        public const string VIPPS_statusTemplate = "https://api.vipps.no/ecomm/v2/payments/{0}/status";
        public const string VIPPS_cancelTemplate = "https://api.vipps.no/ecomm/v2/payments/{0}/cancel";
        public const string VIPPS_captureTemplate = "https://api.vipps.no/ecomm/v2/payments/{0}/capture";
        public const string VIPPS_refundTemplate = "https://api.vipps.no/ecomm/v2/payments/{0}/refund";

        /// <summary>
        /// These hold key names, each equal to its own identifier, not the credentials themselves.
        /// </summary>
        public const string VIPPS_CLIENT_ID_Key = "VIPPS_CLIENT_ID";
        public const string VIPPS_CLIENT_SECRET_key = "VIPPS_CLIENT_SECRET";
        public const string VIPPS_OCP_APIP_SUBSCRIPTION_KEY_TOKEN = "VIPPS_OCP_APIP_SUBSCRIPTION_KEY_TOKEN";
        public const string VIPPS_OCP_APIM_SUBSCRIPTION_KEY = "VIPPS_OCP_APIM_SUBSCRIPTION_KEY";
        public const string VIPPS_OCP_APIM_KEY_ECOMMERCE_PRODUCT = "VIPPS_OCP_APIM_KEY_ECOMMERCE_PRODUCT";

        public static string VIPPS_PACKAGES = "no.dnb.vipps";
        public static List<int> VIPSS_MINIMAL_PACKAGE = new List<int>() { 1, 8, 0 };
        /// <summary>
        /// FALLBACK, ISAPP, ZALREVEL_MERCHANT_SERIAL_NUMBER and CALLBACK_PREFIX are copied into
        /// MerchantInfo by EcomInitPaymentBody.
        /// </summary>
        public static string FALLBACK = "INTENT";
        public static bool ISAPP = true;

        public static int VIPPS_REQUEST_CODE = 1236;

        public static string ZALREVEL_MERCHANT_SERIAL_NUMBER = "YOUR_MERCHANT_SERIAL_NUMBER";
        public static int MAX_LENGTH_PAYMENT_ID = 23;

        public static string CONTENT_TYPE = "application/json";
        public static string MEDIATYPE_CANCEL = "application/json;charset=UTF-8";
        public static string CALLBACK_PREFIX = "https://api.vipps.no/api/callback";
    }
}
