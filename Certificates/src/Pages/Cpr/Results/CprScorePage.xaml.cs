/*
 * Code-behind for the CPR score page that drives the result view's star and score animations. In
 * the designer it animates fixed values; at run time it animates the current progress's CPR score
 * and a star count derived from that score and the role's pass threshold.
 */
using Certificates.Helpers;
using Certificates.Provider;
using Certificates.Services;
using Xamarin.Forms;

namespace Certificates.Pages.Cpr.Results
{
    public partial class CprScorePage : BaseContentPage
    {

        private readonly AppService _appService;

        public CprScorePage(AppService appService)
        {
            _appService = appService;

            // InitializeComponent creates resultView from the XAML, so it must run before either
            // animation call below.
            InitializeComponent();

            if (DesignMode.IsDesignModeEnabled)
            {
                resultView.AnimateStars(2, 2000);
                resultView.AnimateScore(78, 1000);
            }
            else
            {
                // The star count is worked out from the score relative to the role's pass
                // threshold. The raw score is animated on the next lines.
                var stars = EncouragementProvider.GetNumberOfStars(_appService.CurrentProgress.CurrentCprScore, _appService.CurrentRole.CprPassThresholdScore);
                Log.Debug($"Stars: {stars}");
                resultView.AnimateStars(stars, 2000);
                resultView.AnimateScore(_appService.CurrentProgress.CurrentCprScore, 1000);
            }
        }
    }
}
