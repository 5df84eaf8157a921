/*
 * Shows which manikin the phone is connected to and lets the user continue. Tapping the header
 * label more than seven times turns on debug mode. On Next, the view model goes to the training
 * page or the test intro page, depending on the current course.
 */
using AsyncAwaitBestPractices;
using Certificates.Services;
using Prism.Navigation;
using Shared.AppResources;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Certificates.Pages.Cpr.Connect.PhoneOnTop
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CprPhoneNextToPage : BaseContentPage
    {
        private int _numberOfTimesHeadTapped;

        public CprPhoneNextToPage() {
            InitializeComponent();

            headerLabel.GestureRecognizers.Add(new TapGestureRecognizer {
                Command = new Command(_headerTapped)
            });
        }

        private void _headerTapped(object a) {
            // The pre-increment makes the eighth tap the first to enable debug mode. The counter
            // is never reset, so every later tap shows the alert again.
            if (++_numberOfTimesHeadTapped > 7) {
                App.IsInDebugMode = true;
                DisplayAlert("Debug mode", "You are now in debug mode", "Ok");
            }
        }
    }

    public class CprPhoneNextToPageViewModel : BasePageViewModel
    {
        private readonly AppService _appService;
        private readonly INavigationService _navigationService;

        public string ConnectedToManikinNumber { get; }

        public CprPhoneNextToPageViewModel(AppService appService, INavigationService navigationService) : base(navigationService) {
            _appService = appService;
            _navigationService = navigationService;

            // In the designer a fixed name replaces the device lookup, so ClosestManikinDevice is
            // only read at runtime.
            string manikinName = DesignMode.IsDesignModeEnabled ? "23" : appService.ClosestManikinDevice.Name;
            ConnectedToManikinNumber = Localization.connectedTo + " " + manikinName;
        }

        public ICommand NextClickedCommand {
            get {
                return new Command(GoToNextPage);
            }
        }

        private void GoToNextPage() {
            bool doTrainingInCprMode = _appService.CurrentCourse.RequireCprTrainingBeforeTest;
            string nextPage = doTrainingInCprMode ? "CprTrainingPage" : "CprTestIntroPage";

            // Navigation is started without being awaited, so the command returns at once.
            _navigationService.TryNavigateAsync(nextPage).SafeFireAndForget();
        }
    }
}
