/*
 * Stores one payment record with amount, currency, links to role and course, provider ids, status,
 * password and token flags, and formats an amount with its currency code. FormatPrice joins
 * EnumToStringConverter and FormatAmount, and both throw NotSupportedException for a currency they
 * do not list.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Shared.Payment
{
    public class Payment
    {
        [Key]
        public int Id { get; set; }       
        /// <summary>
        /// FormatAmount treats Amount as hundredths for USD_cents and NOK_ore and as whole units
        /// for JPY.
        /// </summary>
        public int Amount { get; set; }

        public Currency CurrencyType { get; set; }
        public string CurrencyString { get; set; }

        public int RoleLink { get; set; }
        public int CourseLink { get; set; }
        public string StripePaymentId { get; set; }
        public string StripeToken { get; set; }
        public string VippsOrderId { get; set; }

        public PaymentStatus Status { get; set; } = PaymentStatus.Unknown;

        /// <summary>
        /// Holds the same 16 as the StringLength limit on Password.
        /// </summary>
        public static int PasswordLength = 16;
        [StringLength(16)]
        public string Password { get; set; }

        public bool CertifcateToken { get; set; }
        public bool HasSpendToken { get; set; }
        public DateTime TimeStamp { get; set; }

      
        /// <summary>
        /// There is no separator between code and number: USD_cents with 1234 gives "USD12.34", and
        /// JPY with 500 gives "JPY500".
        /// </summary>
        public static string FormatPrice(Currency type, int amount)
        {
            string currency = EnumToStringConverter(type);
            string number = FormatAmount(type, amount);
            return currency + number;
        }

        public static string EnumToStringConverter(Currency type)
        {
            switch (type)
            {
                case Currency.NOK_ore:
                    return "NOK";
                case Currency.USD_cents:
                    return "USD";
                case Currency.JPY:
                    return "JPY";

                default:
                    throw new NotSupportedException($"Unknown Currency type: {type}");
            }
        }
        static string FormatAmount(Currency type, int amount)
        {
            switch (type)
            {
                case Currency.USD_cents:
                case Currency.NOK_ore:
                    // Dividing by the decimal 100m keeps the cents, so 1234 becomes 12.34, not 12;
                    // the format uses the current culture's decimal separator.
                    return string.Format("{0:0.00}", amount / 100m);
                case Currency.JPY:
                    return amount.ToString();
                default:
                    throw new NotSupportedException($"Unknown Currency type: {type}");
            }
        }

    }

}
