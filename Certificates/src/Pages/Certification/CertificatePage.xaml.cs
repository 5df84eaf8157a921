/*
 * Shows a certificate page whose controls depend on whether current progress is paid, checked once
 * at construction.
 */
using Certificates.Services;

using Xamarin.Forms;

namespace Certificates.Pages.Certification
{
    public partial class CertificatePage : ContentPage
    {
        public CertificatePage(AppService appService)
        {
            InitializeComponent();

            // Unpaid shows the next-step grid and draft label; paid shows only the download grid.
            if (!appService.CurrentProgress.HasPaid)
            {
                NextButtonGrid.IsVisible = true;
                draftLabel.IsVisible = true;
                DownloadGrid.IsVisible = false;
            }
            else
            {
                NextButtonGrid.IsVisible = false;
                draftLabel.IsVisible = false;
                DownloadGrid.IsVisible = true;
            }
        }
    }
}
