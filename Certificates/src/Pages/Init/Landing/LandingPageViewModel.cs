/*
 * Landing page view model: exposes localized title and start-button text plus a start command that
 * navigates onward in the onboarding sequence.
 */
using System;
using System.Windows.Input;
using Certificates.Services;
using Prism.Navigation;
using Shared.AppResources;
using Xamarin.Forms;

namespace Certificates.Pages.Init.Landing {
    public class LandingPageViewModel : BasePageViewModel
    {
        AppService _appService;
        readonly INavigationService _navigationService;

        public ICommand StartCommand { get; }

        public string AppName { get; }
        public string StartText { get; }

        public LandingPageViewModel(AppService appService, INavigationService navigationService) : base(navigationService)
        {
            _appService = appService;
            _navigationService = navigationService;

            AppName = Localization.appTitle;
            StartText = Localization.start;
            // The target is resolved once, at construction, so every tap of start navigates to the
            // same page; the lookup is keyed on the landing page's type name.
            var nextPage = NavigationServiceExtensions.GetNextOnboardingPage(nameof(LandingPage));
            StartCommand = new Command(async () => await NavigationServiceExtensions.TryNavigateAsync(_navigationService, nextPage));
        }
    }
}
