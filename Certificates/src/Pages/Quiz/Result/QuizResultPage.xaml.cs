/*
 * Displays the theory quiz result from the shared AppService progress score and role pass
 * threshold. The page animates stars and the score, and the view model turns the same score into a
 * percentage label and an encouragement text. It also offers retry and done commands. Both classes
 * read these values once, in their constructors.
 */
using Certificates.ViewComponents;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Navigation;
using Certificates.Services;
using Certificates.Provider;
using Xamarin.Essentials;
using AsyncAwaitBestPractices;

namespace Certificates.Pages.Quiz.Result
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuizResultPage : BlockableContentPage
    {
        public QuizResultPage(AppService appService)
        {
            // With the navigation-bar back button hidden, the view model's commands are the page's
            // own exits.
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();

            // In the designer, the score and role are not read, and a fixed two stars is shown
            // with 0 in place of 2000.
            if (DesignMode.IsDesignModeEnabled)
            {
                TheoryExamResultView.AnimateStars(2, 0);
                return;
            }

            int passThresholdScore = appService.CurrentRole.TheoryPassThresholdScore;
            int currentScore = appService.CurrentProgress.CurrentTheoryScore;

            // The star count depends on both the score and the role's threshold, not on the score
            // alone.
            int numStars = EncouragementProvider.GetNumberOfStars(currentScore, passThresholdScore);

            TheoryExamResultView.AnimateStars(numStars, 2000);
            TheoryExamResultView.AnimateScore(currentScore, 1000);
        }
    }

    public class QuizResultPageViewModel : BasePageViewModel
    {
        readonly INavigationService _navigationService;
        public QuizResultPageViewModel(AppService appService, INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
            var score = appService.CurrentProgress.CurrentTheoryScore;
            // For example, a score of 85 becomes "85%".
            ScorePercentage = $"{score}%";
            Encouragement = EncouragementProvider.GetEncouragement(score, appService.CurrentRole.TheoryPassThresholdScore);
        }

        public string ScorePercentage { get; }

        public string Encouragement { get; }

        /// <summary>
        /// Each read builds a new Command, and SafeFireAndForget keeps navigation errors from
        /// reaching the caller.
        /// </summary>
        public Command RetryCommand =>
            new Command(() => _navigationService.GoBackToPageOrRoot("QuizWelcomePage", null).SafeFireAndForget());

        public Command DoneCommand =>
            new Command(() => _navigationService.GoBackToPageOrRoot("JourneyPage", null).SafeFireAndForget());
    }
}
