/*
 * Token response whose lowercase property names mirror the JSON fields; every value, the expiry
 * times included, is kept as a string.
 */
namespace Shared.Payment.Vipps
{
    public class AccesTokenresponse
    {
        public string token_type { get; set; }
        public string expires_in { get; set; }
        public string ext_expires_in { get; set; }
        public string expires_on { get; set; }
        public string not_before { get; set; }
        public string resource { get; set; }
        public string access_token { get; set; }
    }
}
