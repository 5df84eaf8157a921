/*
 * Country picker view model: each of the three tap commands stores its country on the shared app
 * service, then navigates to the onboarding page that follows the country picker.
 */
using System.Windows.Input;
using Certificates.Services;
using Prism.Navigation;
using Shared.Enums;
using Xamarin.Forms;

namespace Certificates.Pages.Init.PickCountry {
    public class CountryPickerPageViewModel : BasePageViewModel
    {
        AppService _appService;
        readonly INavigationService _navigationService;

        public ICommand NorwayTapped { get; }
        public ICommand JapanTapped { get; }
        public ICommand KoreaTapped { get; }

        public CountryPickerPageViewModel(AppService appService, INavigationService navigationService) : base(navigationService)
        {
            _appService = appService;
            _navigationService = navigationService;

            NorwayTapped = new Command(() => SelectCountry(Country.Norway));
            JapanTapped = new Command(() => SelectCountry(Country.Japan));
            KoreaTapped = new Command(() => SelectCountry(Country.Korea));
        }

        /// <summary>
        /// The country is written to the app service before navigation starts, so it is already set
        /// when the next page is reached.
        /// </summary>
        void SelectCountry(Country country)
        {
            _appService.Country = country;
            var nextPage = NavigationServiceExtensions.GetNextOnboardingPage(nameof(CountryPickerPage));
            // The returned task is not awaited, so this method returns before navigation
            // completes.
            _navigationService.TryNavigateAsync(nextPage);
        }
    }
}
