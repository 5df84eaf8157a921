/*
 * Bootstraps the Prism and Xamarin.Forms app. RegisterTypes fills the container with singleton
 * services, a scoring provider and navigation pages, and is skipped when the XAML designer runs.
 * OnInitialized then resolves AppService, initializes it, navigates to the start page that
 * AppService names inside a NavigationPage, and subscribes to connectivity changes. Each
 * connectivity change is sent on the main thread to MessagingCenter listeners and shows or removes
 * a modal OfflinePage. OnSleep forwards to the same AppService instance.
 */
using Certificates.Pages.Certification;
using Certificates.Pages.Certification.Payment;
using Certificates.Pages.Cpr.Connect.Discover;
using Certificates.Pages.Cpr.Connect.PhoneOnTop;
using Certificates.Pages.Cpr.Results;
using Certificates.Pages.Cpr.Test;
using Certificates.Pages.Cpr.Test.Intro;
using Certificates.Pages.Cpr.Training;
using Certificates.Pages.Init.InputPersonalInfo;
using Certificates.Pages.Init.Landing;
using Certificates.Pages.Init.PickCountry;
using Certificates.Pages.Init.PickCourse;
using Certificates.Pages.Init.Privacy;
using Certificates.Pages.Init.PickRole;
using Certificates.Pages.Init.Video;
using Certificates.Pages.Main;
using Certificates.Pages.Offline;
using Certificates.Pages.Quiz.Questions;
using Certificates.Pages.Quiz.Result;
using Certificates.Pages.Quiz.Welcome;
using Prism.Ioc;
using Prism.Unity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Certificates.Pages.Cpr.Connect.Activate;
using Certificates.Provider;
using Certificates.Services;
using AsyncAwaitBestPractices;
using Certificates.Helpers;
using Xamarin.Essentials;
using Prism.Navigation;
using System.Linq;

namespace Certificates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Assigned in OnInitialized and used again by OnSleep, so both work with the one container
        /// singleton.
        /// </summary>
        private AppService _appService;

        /// <summary>
        /// Screen values
        /// </summary>
        public static int ScreenHeight { get; set; }
        public static int ScreenWidth { get; set; }
        public static bool IsInDebugMode { get; set; }

        /// <summary>
        /// The optional platform initializer is passed to Prism so each platform project can add
        /// its own registrations to the container.
        /// </summary>
        public App(IPlatformInitializer platformInitializer = null) : base(platformInitializer) { }

        /// <summary>
        /// Behaves the same as passing a null platform initializer.
        /// </summary>
        public App() : base(null) { }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // In the designer previewer nothing is registered, so no service or page can be
            // resolved there.
            if (DesignMode.IsDesignModeEnabled)
            {
                return;
            }
            RegisterServices(containerRegistry);
            RegisterProviders(containerRegistry);
            RegisterPages(containerRegistry);
        }

        private void RegisterServices(IContainerRegistry containerRegistry)
        {
            // Each singleton type gets one shared instance per container, created the first time
            // it is resolved.
            containerRegistry.RegisterSingleton<AppService>();
            containerRegistry.RegisterSingleton<RestService>();
            containerRegistry.RegisterSingleton<CrossConnectivityService>();
            containerRegistry.RegisterSingleton<VippsProvider>();
            containerRegistry.RegisterSingleton<ManikinDiscoveryService>();
            containerRegistry.RegisterSingleton<CalenderService>();
            containerRegistry.RegisterSingleton<CodeScannerService>();
            containerRegistry.RegisterSingleton<CrossConnectivityService>();
            containerRegistry.RegisterSingleton<ManikinDiscoveryService>();
            containerRegistry.RegisterSingleton<PdfService>();
        }

        private void RegisterProviders(IContainerRegistry containerRegistry)
        {
            // ScoringDataProvider is also a singleton, so every page that resolves it shares one
            // instance.
            containerRegistry.RegisterSingleton<ScoringDataProvider>();
        }

        private static void RegisterPages(IContainerRegistry containerRegistry)
        {
            // Navigation Page
            containerRegistry.RegisterForNavigation<NavigationPage>();
            // Init 
            containerRegistry.RegisterForNavigation<LandingPage>();
            containerRegistry.RegisterForNavigation<CountryPickerPage>();
            containerRegistry.RegisterForNavigation<CoursePage>();
            containerRegistry.RegisterForNavigation<RolePage>();
            containerRegistry.RegisterForNavigation<PrivacyPage>();
            containerRegistry.RegisterForNavigation<PersonalInformationPage>();
            containerRegistry.RegisterForNavigation<YoutubePage>();
            // Main 
            containerRegistry.RegisterForNavigation<JourneyPage>();
            containerRegistry.RegisterForNavigation<OfflinePage>();
            // Quiz
            containerRegistry.RegisterForNavigation<QuizWelcomePage>();
            containerRegistry.RegisterForNavigation<QuestionPage>();
            containerRegistry.RegisterForNavigation<QuizResultPage>();
            // Cpr
            containerRegistry.RegisterForNavigation<CprActivatePage>();
            containerRegistry.RegisterForNavigation<CprPhoneOnTopPage>();
            containerRegistry.RegisterForNavigation<CprPhoneNextToPage>();
            containerRegistry.RegisterForNavigation<CprDiscoverPage>();
            containerRegistry.RegisterForNavigation<CprTrainingPage>();// CprTrainingPage
            containerRegistry.RegisterForNavigation<CprTestIntroPage>(); // test-intro
            containerRegistry.RegisterForNavigation<CprTestPage>();  // test
            containerRegistry.RegisterForNavigation<CprScorePage>(); // score

            // Certification
            containerRegistry.RegisterForNavigation<CertificatePage>();
            containerRegistry.RegisterForNavigation<PaymentPage>();
        }

        protected override void OnInitialized()
        {
            // Loads the resources declared in App.xaml before any page is created.
            InitializeComponent();
            // Any exception from a task started with SafeFireAndForget, including the navigation
            // below, is logged here instead of being lost. The handler must be set before that
            // navigation starts.
            AsyncAwaitBestPractices.SafeFireAndForgetExtensions.SetDefaultExceptionHandling(ex =>
            {
                Log.Error("fire_and_forget_failed", ex, "iCPR001");
            });
            _appService = Container.Resolve<AppService>();
            _appService.Initialize();
            // Read only after Initialize, so AppService has its state when it chooses the page.
            // For a name "X" the URI becomes "NavigationPage/X".
            var startPage = _appService.GetStartPageName();
            // Not awaited, so OnInitialized returns at once, and a failure is passed to the
            // handler set above.
            NavigationService.TryNavigateAsync("NavigationPage/" + startPage).SafeFireAndForget();
            Container.Resolve<CrossConnectivityService>().Current.ConnectivityChanged += OnConnectivityChanged;
        }

        /// <summary>
        /// Tells the pages that listen whether the phone is online, and shows the offline page while it is not.
        /// </summary>
        private void OnConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            // Navigation and MessagingCenter subscribers that touch the UI must run on the main
            // thread, so all of this work is queued there.
            Device.BeginInvokeOnMainThread(async () =>
            {
                MessagingCenter.Send(this, "IsOnline", e.IsConnected);
                // Only the top of the modal stack is checked. If MainPage is still null, this
                // yields false.
                var offlinePageShown = MainPage?.Navigation.ModalStack.LastOrDefault() is OfflinePage;
                // Pushing only when the offline page is not already on top means two disconnects
                // in a row show a single OfflinePage. Popping only when it is on top means a
                // reconnect never removes some other modal page.
                if (!e.IsConnected && !offlinePageShown)
                    await NavigationService.TryNavigateModallyAsync(nameof(OfflinePage));
                else if (e.IsConnected && offlinePageShown)
                    await MainPage.Navigation.PopModalAsync();
            });
        }

        protected override void OnSleep()
        {
            // Uses the same designer guard as RegisterTypes, so the app does not call into
            // AppService when running in the designer.
            if (!DesignMode.IsDesignModeEnabled) _appService.OnSleep();
        }
    }
}
