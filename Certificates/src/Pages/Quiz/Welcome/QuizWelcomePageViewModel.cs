/*
 * Drives the quiz welcome screen. On construction it starts a background download of new questions
 * and exposes three notifying flags that report loading, success or an empty result. A continue
 * command opens the question page. A formatted text shows the current role's pass threshold, with
 * a fixed value in the designer.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Certificates.Services;
using Prism.Navigation;
using Shared.AppResources;
using Xamarin.Forms;
using AsyncAwaitBestPractices;

namespace Certificates.Pages.Quiz.Welcome
{
	public class QuizWelcomePageViewModel : BasePageViewModel
    {
        private readonly AppService _appService;
        private readonly INavigationService _navigationService;

        private bool _finishedLoadingQuestions;
        private bool _isLoadingQuestions;
        private bool _noQuestionsToDisplay;

        public QuizWelcomePageViewModel(AppService appService, INavigationService navigationService)
            : base(navigationService)
        {
            _appService = appService;
            _navigationService = navigationService;

            // The download runs on a thread-pool thread and is not awaited, so the constructor
            // returns at once and the flag setters raise change notifications from that thread.
            Task.Run(DownloadQuestions);
        }

        private async Task DownloadQuestions()
        {
            FinishedLoadingQuestions = false;
            IsLoadingQuestions = true;

            int totalCount = await _appService.DownloadNewQuestions();

            // Both flags come from the count: 5 gives finished true and no-questions false, while
            // 0 or a negative count gives the reverse.
            FinishedLoadingQuestions = totalCount > 0;
            NoQuestionsToDisplay = totalCount < 1;

            IsLoadingQuestions = false;
        }

        public ICommand ContinueCommand
        {
            get
            {
                // Each read of this property builds a new Command instance.
                return new Command(StartQuiz);
            }
        }

        private void StartQuiz()
        {
            // Navigation is started without being awaited, so the command handler stays
            // synchronous.
            NavigationServiceExtensions.TryNavigateAsync(_navigationService, "QuestionPage", null).SafeFireAndForget();
        }

        public bool FinishedLoadingQuestions
        {
            get { return _finishedLoadingQuestions; }
            set
            {
                _finishedLoadingQuestions = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLoadingQuestions
        {
            get { return _isLoadingQuestions; }
            set
            {
                _isLoadingQuestions = value;
                RaisePropertyChanged();
            }
        }

        public bool NoQuestionsToDisplay
        {
            get { return _noQuestionsToDisplay; }
            set
            {
                _noQuestionsToDisplay = value;
                RaisePropertyChanged();
            }
        }

        public string PercentageToPass
        {
            get
            {
                // In the designer a fixed 75 is used, so the text can be formatted without a
                // loaded role.
                var score = DesignMode.IsDesignModeEnabled ? 75 : _appService.CurrentRole.TheoryPassThresholdScore;
                return string.Format(Localization.quizExplanationTextTwo, score);
            }
        }
    }
}
