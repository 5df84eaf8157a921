/*
 * Drives the certificate page. The constructor fills the name and two date strings once, from the
 * app service's current user and role. Four commands lead to navigation, payment, PDF sharing and
 * a return to the journey page. Payment and sharing both write to the app service's current
 * progress. Each command property builds a new Command every time it is read.
 */
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Certificates.Services;
using Certificates.Services.PlatformSpecific;
using Prism.Navigation;
using Xamarin.Forms;

namespace Certificates.Pages.Certification
{
    public class CertificatePageViewModel: BasePageViewModel
    {
        private readonly AppService _appService;
        private readonly IFileShare _fileShare;
        private readonly PdfService _pdfService;
        private readonly INavigationService _navigationService;

        public CertificatePageViewModel(
            AppService appService,
            IFileShare fileShare,
            PdfService pdfService,
            INavigationService navigationService) : base(navigationService)
        {
            _appService = appService;
            _fileShare = fileShare;
            _pdfService = pdfService;
            _navigationService = navigationService;
            Name = appService.CurrentUser.DisplayName;
            // The date comes from the clock when the view model is built, not when the page is
            // shown.
            CertificateDate = $"{System.DateTime.Now.ToString("yyyy/MM/dd")} (yyyy/mm/dd)";
            // The renewal date is today plus the role's month count. AddMonths clamps the day to
            // the last day of a shorter month.
            RenewalDate = $"{System.DateTime.Now.AddMonths(_appService.CurrentRole.CertificateDurationInMonths).ToString("yyyy/MM/dd")} (yyyy/mm/dd)";
        }

        public string Name { get; }
        public string CertificateDate { get; }
        public string RenewalDate { get; }
        public bool HasPaid { get; private set; }

        public ICommand ChangeNameCommand => new Command(OpenPersonalInformationPage);
        public ICommand NextCommand => new Command(LaunchVippsPaymentPage);
        public ICommand ShareCommand => new Command(SharePdfCertificate);
        public ICommand BackCommand => new Command(GoHome);

        private void OpenPersonalInformationPage()
        {
            // SafeFireAndForget starts the navigation without awaiting it, so the command returns
            // at once.
            _navigationService.TryNavigateAsync("PersonalInformationPage").SafeFireAndForget();
        }

        private async void LaunchVippsPaymentPage()
        {
            // The preview flag is set only when initiation reports success, but the payment page
            // is opened either way.
            if (await _appService.InitiatePayment())
            {
                _appService.CurrentProgress.HasAcceptedPreview = true;
            }
            
            await _navigationService.TryNavigateAsync("PaymentPage");
        }

        private async void SharePdfCertificate()
        {
            var pdfFilePath = await _pdfService.CreatePdf(false);
            // A null or empty path means no PDF was made, so progress stays unchanged and nothing
            // is shared.
            if (!string.IsNullOrEmpty(pdfFilePath))
            {
                // Progress records the local file before the share call and the downloaded
                // notification run.
                _appService.CurrentProgress.LocalCertificatePath = pdfFilePath;
                _appService.CurrentProgress.HasLocalCertificate = true;
                _fileShare.Share(pdfFilePath, "application/pdf");
                _appService.OnCertificateDownloaded();
            }
        }

        private void GoHome()
        {
            // This is also fire-and-forget, like the personal information navigation.
            _navigationService.GoBackToPageOrRoot("JourneyPage").SafeFireAndForget();
        }
    }
}
