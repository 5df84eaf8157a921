/*
 * Builds the text for the CPR score page once, in the constructor. It first checks whether the
 * attempt reached the role's minimum compressions and ventilations. Only then does it show the
 * score, hint and encouragement; otherwise the encouragement carries messages naming the missing
 * counts. Two commands go back through the navigation stack, to CprPhoneNextToPage to retry or to
 * JourneyPage when done.
 */
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Certificates.Helpers;
using Certificates.Pages.Cpr.Connect.PhoneOnTop;
using Certificates.Pages.Main;
using Certificates.Provider;
using Certificates.Services;
using Prism.Navigation;
using Shared.AppResources;
using Xamarin.Forms;

namespace Certificates.Pages.Cpr.Results
{
    public class CprScorePageViewModel : BasePageViewModel
    {
        private AppService _appService;

        private readonly INavigationService _navigationService;

        public string ScorePercentage { get; }

        public string Encouragement { get; }

        public string Hint { get; }

        public ICommand RetryCommand { get; }

        public ICommand DoneCommand { get; }

        public bool EnoughData { get; }

        public CprScorePageViewModel(AppService appService, INavigationService navigationService) : base(navigationService)
        {
            // In design mode sample text is set and the constructor returns before the services
            // are stored or any progress is read.
            if (DesignMode.IsDesignModeEnabled)
            {
                ScorePercentage = "74%";
                Encouragement = EncouragementProvider.GetEncouragement(74, 75);
                Hint = HintProvider.GetHintExplanation(SELDETO.AdvertisedData.Scoring.Feedback.HintOfImprovement.CompressDeeper, SELDETO.AdvertisedData.Scoring.Context.SessionType.CompressionsOnly);
                return;
            }

            _appService = appService;
            _navigationService = navigationService;

            var minimalCompressions = appService.CurrentRole.CprMinimalCompressions;
            var actualCompressions = appService.CurrentProgress.CurrentCprNumberOfCompressions;
            // Meeting the minimum exactly counts as enough. For example, a minimum of 30 with 30
            // done gives true, and 29 gives false.
            var compressionsOk = actualCompressions >= minimalCompressions;

            var minimalVentilations = appService.CurrentRole.CprMinimalVentilations;
            var actualVentilations = appService.CurrentProgress.CurrentCprNumberOfVentilations;
            var ventilationsOk = actualVentilations >= minimalVentilations;

            // The score is shown only when both counts reach their minimums.
            var enoughData = compressionsOk && ventilationsOk;

            var passThreshold = _appService.CurrentRole.CprPassThresholdScore;
            var currentScore = _appService.CurrentProgress.CurrentCprScore;

            EnoughData = enoughData;

            if (enoughData)
            {
                ScorePercentage = $"{currentScore}%";
                Hint = HintProvider.GetHintExplanation(_appService.CurrentProgress.CprHintOrCompliment, _appService.GetSessionType());
                Encouragement = EncouragementProvider.GetEncouragement(currentScore, passThreshold);
            }
            else
            {
                // The score and hint become empty strings rather than staying null.
                Hint = "";
                ScorePercentage = "";
                Encouragement = "";
                if (!compressionsOk)
                {
                    // Each format call receives the minimum first and the actual count second, for
                    // example 30 and 12.
                    Encouragement = string.Format(Localization.cprScoreMissingCompressions, minimalCompressions, actualCompressions);
                }
                if (!ventilationsOk)
                {
                    // The += appends to the compressions message. When both counts fall short,
                    // both messages appear in one string.
                    Encouragement += string.Format(Localization.cprScoreMissingVentilations, minimalVentilations, actualVentilations);
                }
            }
            
            // The score is logged even when there was not enough data to display it.
            Log.Debug($"Score: {currentScore}, Minimum: {passThreshold}");
            Log.Debug($"Encouragement: {Encouragement}");
            Log.Debug($"Hint: {Hint}");
            
            // SafeFireAndForget starts the navigation task without awaiting it, so the command's
            // synchronous action returns at once.
            RetryCommand = new Command(() =>
                _navigationService.GoBackToPageOrRoot(nameof(CprPhoneNextToPage)).SafeFireAndForget());

            DoneCommand = new Command(() =>
                _navigationService.GoBackToPageOrRoot(nameof(JourneyPage)).SafeFireAndForget());
        }
    }
}
