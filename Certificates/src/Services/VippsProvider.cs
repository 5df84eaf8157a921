/*
 * Handles payment through the Vipps app. CheckVersion reads the installed Vipps version through
 * the platform ILaunchVipps and opens the app store when the version cannot be parsed or is below
 * the minimum. LaunchVipps asks the backend through RestService to start a payment, stores the
 * order id on the Progress and passes the payment URL to the platform's Pay. The remaining methods
 * forward to RestService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Certificates.Models;
using Certificates.Services.PlatformSpecific;
using Shared.Payment.Vipps;

namespace Certificates.Services {
    public class VippsProvider {
        private readonly RestService _restService;
        private readonly ILaunchVipps _launchVipps;

        public VippsProvider(RestService restService, ILaunchVipps launchVipps) {
            _restService = restService;
            _launchVipps = launchVipps;
        }


        public bool CheckVersion() {
            string currentVippsVersion = _launchVipps.GetVippsVersion(VippsConstants.VIPPS_PACKAGES);
            List<int> integers;
            try {
                // A version such as "3.14.0" becomes [3, 14, 0]. A null version or any non-numeric
                // part throws, lands in the catch and sends the user to the app store.
                var strings = currentVippsVersion.Split('.');
                integers = new List<int>(strings.Length);
                foreach (var s in strings) {
                    integers.Add(int.Parse(s));
                }
            }
            catch (Exception) {
                _launchVipps.LaunchAppStore(VippsConstants.VIPPS_PACKAGES);
                return false;
            }
            if (CheckIfVippsVersionMeetsRequirments(integers, VippsConstants.VIPSS_MINIMAL_PACKAGE))
                return true;
            _launchVipps.LaunchAppStore(VippsConstants.VIPPS_PACKAGES);
            return false;
        }
        /// <summary>
        /// Compares versions part by part from the left, and the first difference decides. Current
        /// [3, 14, 0] against minimum [3, 9] gives 3 equal to 3, then 14 greater than 9, so true.
        /// Equal over the shorter length also counts as met, so [3] meets [3, 9].
        /// </summary>
        private bool CheckIfVippsVersionMeetsRequirments(List<int> currentVersion, List<int> minimalVersion) {
            var minimum = Math.Min(currentVersion.Count, minimalVersion.Count);
            for (var i = 0; i < minimum; i++) {
                var cur = currentVersion[i];
                var min = minimalVersion[i];
                if (cur < min)
                    return false;
                if (cur > min)
                    return true;
            }
            return true;
        }

        public async Task<bool> LaunchVipps(Progress progress) {
            var init = await _restService.InitVippsPayment(progress.PaymentId);
            // With no response or no URL, nothing is launched and the result is false.
            if (init == null || init.url == null)
                return false;
            
            // The order id is stored on the progress before the app opens, so it is available
            // however Pay ends.
            progress.VippsPaymentId = init.orderId;
            return await _launchVipps.Pay(init.url);
        }

        public async Task<bool> DoubleCheckIfReserved(int paymentId) {
            return await _restService.ConfirmCertificateToken(paymentId);
        }

        public async Task<bool> RefundPayment(int paymentId, string password) {
            return await _restService.RefundPayment(paymentId, password);
        }


    }
}
