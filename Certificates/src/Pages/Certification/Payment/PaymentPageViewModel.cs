/*
 * Runs the certificate payment page. It checks that the user's details and required test results
 * are complete, starts a payment, and then polls the backend until the certificate token is
 * confirmed before navigating to the certificate page. The route is chosen by country: Norway goes
 * through the Vipps app, and other countries open a web payment page. All payment state lives in
 * AppService's CurrentProgress, which these methods read and write. _blockPaymentConfirmationTask
 * keeps this instance from running more than one polling loop at a time.
 */
using Certificates.Models;
using Certificates.Services;
using Prism.Common;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Shared.DTOs;
using Shared.Enums;
using AsyncAwaitBestPractices;

namespace Certificates.Pages.Certification.Payment
{
    public class PaymentPageViewModel : BasePageViewModel
    {
        private readonly AppService _appService;
        private readonly RestService _restService;
        private readonly INavigationService _navigationService;
        private VippsProvider _vippsProvider;

        public string CertificateFee { get; }
        public string PaymentImage { get; }

        private bool _hasCorrectVippsApp;
        /// <summary>
        /// Set to true while DownloadCertificateWhenPaymentConfirmed is polling and cleared when it
        /// ends. Both entry points check it before starting.
        /// </summary>
        private bool _blockPaymentConfirmationTask;

        public bool VippsIsPaymentOption => _appService.CurrentCourse.Currency == Shared.Payment.Currency.NOK_ore;
        public PaymentPageViewModel(
            AppService appService,
            RestService restService,
            VippsProvider vippsProvider,
            INavigationService navigationService)
            : base(navigationService)
        {
            _appService = appService;
            _restService = restService;
            _vippsProvider = vippsProvider;
            _navigationService = navigationService;

            // Adds a ",-" suffix, so a fee of 250 is shown as "250,-".
            CertificateFee = $"{appService.CurrentRole.CertificateFee},-";
            PaymentImage = VippsIsPaymentOption ? "pay_with_vipps_button.png" : "pay_with_stripe_button.png";

            User.PropertyChanged += Propagate_PropertyChanged;
            CurrentProgress.PropertyChanged += Propagate_PropertyChanged;

            // When a certificate can be generated and no payment is pending, the approval and
            // preview steps are reset so the user goes through them again.
            if (CurrentProgress.CanGenerateCertificate && !CurrentProgress.IsWaitingForPaymentConfirmation)
            {
                ResetPreviewState();
            }

            // A new instance always starts with the block flag false, so a saved progress that is
            // still waiting resumes polling in the background without being awaited.
            if (CurrentProgress.IsWaitingForPaymentConfirmation && !_blockPaymentConfirmationTask)
            {
                var _ = Task.Run(async () => await DownloadCertificateWhenPaymentConfirmed());
            }
        }

        public CourseDTO Course => _appService.CurrentCourse;
        public CourseRoleDTO Role => _appService.CurrentRole;
        public Progress CurrentProgress => _appService.CurrentProgress;
        public AppUser User => _appService.CurrentUser;

        public bool HasCorrectVippsApp
        {
            get { return _hasCorrectVippsApp; }
            set
            {
                _hasCorrectVippsApp = value;
                RaisePropertyChanged(nameof(HasCorrectVippsApp));
            }
        }

        /// <summary>
        /// After trimming, each name needs at least two characters: "A " trims to "A" and fails. A
        /// null name makes the lifted comparison false.
        /// </summary>
        public bool UserDetailsAreComplete =>
            User.FirstName?.Trim().Length > 1 &&
            User.LastName?.Trim().Length > 1 &&
            User.BirthDate.HasValue &&
            User.Gender != Shared.Gender.SelectGender;

        /// <summary>
        /// A fee of zero never requires payment.
        /// </summary>
        public bool UserStillNeedsToPay => Role.CertificateFee > 0 && !CurrentProgress.HasPaid;

        /// <summary>
        /// Each test counts only when the current role requires it.
        /// </summary>
        public bool CanProceed => UserDetailsAreComplete && 
            (CurrentProgress.HasPassedCpr || !_appService.CurrentRole.CprIsRequired) &&
            (CurrentProgress.HasPassedTheory || !_appService.CurrentRole.TheoryIsRequired);
        
        private void ResetPreviewState()
        {
            CurrentProgress.HasApprovedUserDetails = false;
            CurrentProgress.HasPreviewedCertificate = false;
            CurrentProgress.HasAcceptedPreview = false;
        }

        /// <summary>
        /// Any change on the user or the progress re-raises all three derived properties, because
        /// each of them reads from one or both sources.
        /// </summary>
        private void Propagate_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(UserDetailsAreComplete));
            RaisePropertyChanged(nameof(CanProceed));
            RaisePropertyChanged(nameof(UserStillNeedsToPay));
        }

        public ICommand PayCommand => new Command(InitCertificatePayment);

        /// <summary>
        /// In Norway the Vipps version check runs synchronously first, and Vipps is launched only
        /// if that check set HasCorrectVippsApp.
        /// </summary>
        void InitCertificatePayment()
        {
            if (_appService.Country != Country.Norway)
            {
                InitStripeCommand.Execute(true);
            }
            else
            {
                UpdateVippsCommand.Execute(null);
                if (HasCorrectVippsApp)
                    InitVippsCommand.Execute(true);
            }
        }

        /// <summary>
        /// Does nothing while a polling loop is already running.
        /// </summary>
        public ICommand CheckOnlinePaymentCommand => new Command(async () =>
        {
            if (!_blockPaymentConfirmationTask)
            {
                await DownloadCertificateWhenPaymentConfirmed();
            }
        });

        private void DateSelected(object dateTime)
        {
            // The cast throws if the command parameter is not a DateTime.
            User.BirthDate = (DateTime) dateTime;
        }
        async void CancelPayment()
        {
            // Only a progress marked as paid is refunded.
            if (!CurrentProgress.HasPaid) return;
            var refunded = await  _vippsProvider.RefundPayment(CurrentProgress.PaymentId, CurrentProgress.PaymentPassword);
            if (refunded)
            {
                // A successful refund returns all payment and certificate state to its pre-payment
                // values, and setting IsWaitingForPaymentConfirmation to false also ends any
                // polling loop still running.
                CurrentProgress.HasPaid = false;
                CurrentProgress.VippsPaymentId =  string.Empty;
                CurrentProgress.CertificatePath = string.Empty;
                CurrentProgress.HasCertificate = false;
                CurrentProgress.HasLocalCertificate = false;
                CurrentProgress.HasApprovedUserDetails = false;
                CurrentProgress.HasPreviewedCertificate = false;
                CurrentProgress.HasAcceptedPreview = false;
                CurrentProgress.CanGenerateCertificate = true;
                CurrentProgress.StillHasToShareCertificate = false;
                CurrentProgress.CanStoreHash = false;
                CurrentProgress.IsWaitingForPaymentConfirmation = false;
                await Application.Current.MainPage.DisplayAlert("Success", "You got your money back", "Ok");
            }
            else
            {
                await Application.Current.MainPage.DisplayAlert("Something went wrong", "Please try again later", "Close");
            }
        }

        public ICommand UpdateVippsCommand => new Command(() => { HasCorrectVippsApp = _vippsProvider.CheckVersion(); });

        public ICommand InitVippsCommand => new Command(async () => { await InitVipps(); });

        async Task InitVipps()
        {
            CurrentProgress.HasPaid = await _vippsProvider.LaunchVipps(CurrentProgress); // Sender en betaling til vipps
            if (!CurrentProgress.HasPaid && !string.IsNullOrEmpty(CurrentProgress.VippsPaymentId)) // Hvis en betaling har startet, men ikke gått gjennom
            {
                // A payment that started but was not reported as paid is checked once more, one
                // second later, against its reservation status.
                await Task.Delay(1000);
                CurrentProgress.HasPaid = await _vippsProvider.DoubleCheckIfReserved(CurrentProgress.PaymentId);
            }
            if (CurrentProgress.HasPaid) 
            {
                // The backend is synced with the Vipps payment before polling for the certificate
                // token.
                await _restService.SyncVippsAndDb(CurrentProgress.PaymentId);
                await DownloadCertificateWhenPaymentConfirmed();
            }
        }

        public ICommand InitStripeCommand => new Command(async () => await InitStripe());

        async Task InitStripe()
        {
            await Launcher.OpenAsync(new Uri($"https://payments.example/pay/{CurrentProgress.PaymentId}"));
            // ContinueWith wraps the polling task, so this await finishes once polling has
            // started, not when it ends.
            await Task.Delay(2000).ContinueWith(ct => DownloadCertificateWhenPaymentConfirmed());
        } 
        public ICommand CancelPaymentCommand => new Command(CancelPayment);

        public ICommand DateSelectedCommand => new Command((object obj) => DateSelected(obj));

        /// <summary>
        /// Initiates background task for requesting certificate token.
        /// </summary>
        async Task<bool> DownloadCertificateWhenPaymentConfirmed()
        {
            // An already confirmed payment returns true without polling again.
            if (CurrentProgress.CanStoreHash)
            {
                return true;
            }

            // If another loop is already running, this returns false at once, even if that loop
            // later succeeds.
            if (_blockPaymentConfirmationTask == true)
            {
                return false;
            }

            CheckOnlinePaymentCommand.CanExecute(false);
            CurrentProgress.IsWaitingForPaymentConfirmation = true;
            _blockPaymentConfirmationTask = true;

            // Polls every five seconds with no limit on attempts. It stops on confirmation, or
            // when IsWaitingForPaymentConfirmation is cleared elsewhere, such as by a refund.
            while (!CurrentProgress.CanStoreHash && CurrentProgress.IsWaitingForPaymentConfirmation)
            {
                // HasPaid and CanStoreHash both take each result, so a false answer also clears
                // HasPaid.
                CurrentProgress.HasPaid = CurrentProgress.CanStoreHash = await _restService.ConfirmCertificateToken(CurrentProgress.PaymentId);
                if (CurrentProgress.CanStoreHash)
                    break;
                await Task.Delay(5000); //Retry after 5 sec
            }

            if (CurrentProgress.CanStoreHash)
            {
                _appService.OnPaidCertificate();
                // Navigation is not awaited, so the flag below is cleared and the method returns
                // without waiting for the page to open.
                _navigationService.TryNavigateAsync("CertificatePage").SafeFireAndForget();
            }

            _blockPaymentConfirmationTask = false;
            return CurrentProgress.CanStoreHash;
        }
    }
}
