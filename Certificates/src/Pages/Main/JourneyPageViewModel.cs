/*
 * Drives the course journey screen. It copies the app service's stored progress into bindable
 * flags and offers commands for e-learning, skill learning, the quiz, CPR training, the
 * certificate and a full restart. Actions that change progress write to the shared progress object
 * and then call Update, which copies that object into the flags and raises change notifications.
 * Arriving on the page calls Update too. The message for the CPR gate goes out through the
 * DisplayAlert event rather than through a dialog.
 */
using System;
using System.Windows.Input;
using AsyncAwaitBestPractices;
using Certificates.Services;
using Shared;
using Shared.AppResources;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using DeviceInfo = Xamarin.Essentials.DeviceInfo;
using Certificates.Models;

namespace Certificates.Pages.Main
{
    public class JourneyPageViewModel : BasePageViewModel
    {
        /// <summary>
        /// Raised instead of showing a dialog directly; subscribers decide how to present the
        /// title, the message and the button text.
        /// </summary>
        public event EventHandler<DisplayAlertEventArgs> DisplayAlert;

        private readonly AppService _appService;
        private readonly INavigationService _navigationService;
        public JourneyPageViewModel(AppService appService, INavigationService navigationService) : base(navigationService)
        {
            this._appService = appService;
            this._navigationService = navigationService;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Refreshes the flags each time the page is shown, so results reached on other pages,
            // such as theory or CPR, appear on return.
            Update();
        }


        public Progress CurrentProgress
        {
            get
            {
                return _appService.CurrentProgress;
            }
        }

        public bool IsTheoryRequired { get { return _appService.CurrentRole.TheoryIsRequired; }}
        public bool IsCprRequired { get { return _appService.CurrentRole.CprIsRequired; }}


        public bool IsCertificateApplicable { get; set; }
        public bool HasClickedElearning { get; set; }
        public bool CanDoSkillLearning { get; set; }
        public bool HasOpenedSkillLearning { get; set; }
        public bool HasPassedTheoretical { get; set; }
        public bool HasPassedPractical { get; set; }

        public ICommand StartElearningCommand => new Command(StartElearning);
        public ICommand StartSkillLearningCommand => new Command(OpenSkillLearning);
        public ICommand StartQuizCommand => new Command(StartQuiz);
        public ICommand StartCprTrainingCommand => new Command(StartCprTraining);
        public ICommand LaunchCertifyPageCommand => new Command(LaunchCertificatePreviewPage);
        public ICommand RestartCommand => new Command(RestartAfterConfirmation);

        private void StartElearning()
        {
            // The browser is opened without awaiting. A null or malformed LearningPortalLink makes
            // the Uri constructor throw before the event is uploaded.
            _ = Launcher.OpenAsync(new Uri(this._appService.CurrentCourse.LearningPortalLink));
            this._appService.UploadEvent(EventType.TheoryLearn);
            if (!_appService.CurrentProgress.HasClickedELearning)
            {
                _appService.CurrentProgress.HasClickedELearning = true;
            }
            Update();
        }

        private void StartQuiz()
        {
            this._navigationService.TryNavigateAsync(nameof(PageNames.QuizWelcomePage)).SafeFireAndForget();
        }

        private void OpenSkillLearning()
        {
            // CanDoSkillLearning is false until Update has run, and it stays false when the course
            // has no skill learning link, so the command then does nothing.
            if (!CanDoSkillLearning) { return; }

            _appService.UploadEvent(EventType.SkillLearningOpened);
            if (!_appService.CurrentProgress.HasDoneSkillLearning)
            {
                _appService.CurrentProgress.HasDoneSkillLearning = true;
            }
            Update();

            // Progress is marked and refreshed before leaving, so the flag is already set when the
            // user comes back.
            this._navigationService.TryNavigateAsync(nameof(PageNames.YoutubePage)).SafeFireAndForget();
        }

        private void StartCprTraining()
        {
            // When the course requires theory first and theory is not yet passed, the alert is
            // raised and no navigation happens. If either condition is false, the CPR activation
            // page opens.
            if (_appService.CurrentCourse.RequireTheoryBeforeCPR && !_appService.CurrentProgress.HasPassedTheory)
            {
                DisplayAlert?.Invoke(this, new DisplayAlertEventArgs("First Theory, then Practice", "For this course you will need to pass the Theory Exam before you can join the CPR training", "OK"));
                return;
            }

            this._navigationService.TryNavigateAsync(nameof(PageNames.CprActivatePage)).SafeFireAndForget();
        }

        private void LaunchCertificatePreviewPage()
        {
            this._navigationService.TryNavigateAsync(nameof(PageNames.CertificatePage)).SafeFireAndForget();
        }

        /// <summary>
        /// Static, so every instance shares the guard, and a second tap cannot stack another
        /// confirmation dialog while one is open.
        /// </summary>
        private static bool _confirmationOngoing = false;
        private void RestartAfterConfirmation()
        {
            if (_confirmationOngoing) { return; }

            _confirmationOngoing = true;

            Device.BeginInvokeOnMainThread(async () =>
            {
                // Choosing the accept button wipes all data. Either answer ends by clearing the
                // guard, so the command works again afterwards.
                if (await Application.Current.MainPage.DisplayAlert(Localization.areYouSure, Localization.warningMessageDatalossRestart + Environment.NewLine + Localization.makeSureYouSavedYourCertificates, Localization.agreeToloseAll, Localization.continueWithThisCourse))
                {
                    _appService.ResetAllData();
                    // Pops to the root first. Then the absolute URI, starting with "/", replaces
                    // the navigation stack with the landing page inside a navigation page.
                    await _navigationService.GoBackToRootAsync();
                    _navigationService.TryNavigateAsync($"/{nameof(PageNames.NavigationPage)}/{nameof(PageNames.LandingPage)}").SafeFireAndForget();
                }
                _confirmationOngoing = false;
            });
        }


        public void Update()
        {
            var progress = _appService.CurrentProgress;

            CanDoSkillLearning = !string.IsNullOrEmpty(_appService.CurrentCourse.SkillLearningLink);
            RaisePropertyChanged(nameof(CanDoSkillLearning));

            
            HasClickedElearning = progress.HasClickedELearning;
            RaisePropertyChanged(nameof(HasClickedElearning));


            HasPassedTheoretical = progress.HasPassedTheory;
            RaisePropertyChanged(nameof(HasPassedTheoretical));


            HasOpenedSkillLearning = progress.HasDoneSkillLearning;
            RaisePropertyChanged(nameof(HasOpenedSkillLearning));
            


            HasPassedPractical = progress.HasPassedCpr;
            RaisePropertyChanged(nameof(HasPassedPractical));


            // Derived rather than stored: it is true only when both theory and CPR are passed, so
            // theory passed with CPR not passed gives false.
            IsCertificateApplicable = HasPassedTheoretical && HasPassedPractical;
            RaisePropertyChanged(nameof(IsCertificateApplicable));
        }

        /// <summary>
        /// On Android the font is addressed as file path and family name joined by "#", so
        /// "Fonts/A.ttf" and "A" give "Fonts/A.ttf#A". Other platforms take the name alone.
        /// </summary>
        public string GetFontFamily(string name, string path)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return $"{path}#{name}";
                default:
                    return name;
            }
        }
    }


    /// <summary>
    /// Carries the alert's title, message and single dismiss button text from the view model to
    /// whoever handles DisplayAlert.
    /// </summary>
    public class DisplayAlertEventArgs
    {
        public string Title { get; }
        public string Message { get; }
        public string Cancel { get; }

        public DisplayAlertEventArgs(string title, string message, string cancel)
        {
            Title = title;
            Message = message;
            Cancel = cancel;
        }
    }
}
