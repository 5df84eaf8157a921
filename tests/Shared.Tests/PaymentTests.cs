/*
 * Checks that prices are formatted as a currency code followed by the amount in that currency's
 * main unit, that an unlisted currency is rejected, and how Vipps status strings map onto the
 * shared payment states.
 */
using System;
using System.Globalization;
using Shared.Payment;
using Shared.Payment.Vipps;
using Xunit;

namespace Shared.Tests
{
    public class PaymentTests
    {
        /// <summary>
        /// Amounts are given in minor units where the currency has them: 12345 øre becomes 123.45
        /// and 5 cents becomes 0.05, while JPY 500 stays whole.
        /// </summary>
        [Theory]
        [InlineData(Currency.NOK_ore, 12345, "NOK123.45")]
        [InlineData(Currency.USD_cents, 5, "USD0.05")]
        [InlineData(Currency.JPY, 500, "JPY500")]
        public void FormatPrice_WritesCodeAndAmountInItsUnit(Currency currency, int amount, string expected)
        {
            // The invariant culture fixes the decimal separator as a period so the expected
            // strings match on any machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal(expected, Payment.Payment.FormatPrice(currency, amount));
        }

        [Fact]
        public void FormatPrice_UnknownCurrencyThrows()
        {
            Assert.Throws<NotSupportedException>(() => Payment.Payment.FormatPrice((Currency)99, 100));
        }

        /// <summary>
        /// The lowercase "reserve" case shows that matching ignores case, and FAILED is expected to
        /// map to Unknown just like an unrecognised status.
        /// </summary>
        [Theory]
        [InlineData("INITIATE", PaymentStatus.Initiated)]
        [InlineData("VOID", PaymentStatus.Cancelled)]
        [InlineData("reserve", PaymentStatus.Reserved)]
        [InlineData("SALE", PaymentStatus.Captured)]
        [InlineData("AUTOREVERSAL", PaymentStatus.Refunded)]
        [InlineData("FAILED", PaymentStatus.Unknown)]
        [InlineData("SOMETHING_NEW", PaymentStatus.Unknown)]
        public void VippsStatusToPaymentStatus_MapsVippsStates(string vippsStatus, PaymentStatus expected)
        {
            Assert.Equal(expected, Helpers.VippsStatusToPaymentStatus(vippsStatus));
        }
    }
}
